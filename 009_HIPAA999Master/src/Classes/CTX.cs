/*
 * Holds one context entry: a name and reference, the segment and loop it points to, and positions
 * within that segment.
 */
namespace HIPAA999Master.Classes
  {
  class CTX
    {
    public string ContextName;
    public string ContextReference;
    public string SegmentID;
    public int SegmentPosition;
    public string LoopID;
    public int ElementPosition;
    public int ComponentDataElementPosition;
    public int RepeatingDataElementPosition;
    public string ElementReference1;
    public string ElementReference2;
    }
  }
