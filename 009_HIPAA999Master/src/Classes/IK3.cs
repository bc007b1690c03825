/*
 * Holds one segment error of a transaction set, with its element errors and attached context
 * entries.
 */
using System.Collections.Generic;

namespace HIPAA999Master.Classes
  {
  class IK3
    {
    public string SegmentID;
    public int SegmentPosition;
    public string LoopID;
    public string ErrorCode;

    public List<IK4> ElementErrors = new List<IK4>();
    public List<CTX> ListCTX = new List<CTX>(10);
    }
  }
