/*
 * Holds one element error: its positions, reference number, error code, a copy of the bad value,
 * and context entries.
 */
using System.Collections.Generic;

namespace HIPAA999Master.Classes
  {
  class IK4
    {
    public int ElementPosition;
    public int ComponentDataElementPosition;
    public int RepeatingDataElementPosition;
    public string ElementReferenceNumber;
    public string ErrorCode;
    public string CopyOfElement;
    public List<CTX> ListCTX = new List<CTX>(10);
    }
  }
