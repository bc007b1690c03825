/*
 * Holds one acknowledged transaction set: its identifier and control number, its status and error
 * codes, and its segment errors.
 */
using System.Collections.Generic;

namespace HIPAA999Master.Classes
  {
  class AK2
    {
    public string OriginalTransactionID;
    public string OriginalTransactionControlNo;
    public string ImplConventionReference;
    public string AckCode;
    public List<IK3> SegmentErrors = new List<IK3>();
    public List<string> ErrorCodes = new List<string>();
    }
  }
