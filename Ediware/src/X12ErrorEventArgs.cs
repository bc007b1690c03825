using System;

namespace Ediware
{
    /// <summary>
    /// A syntax error: the segment id and the X12 segment syntax error code (1 unrecognized segment
    /// id, 2 unexpected segment, 3 required segment missing).
    /// </summary>
    public class X12ErrorEventArgs : EventArgs
    {
        public X12ErrorEventArgs(string segment, int errorCode)
        {
            Segment = segment;
            ErrorCode = errorCode;
        }

        public string Segment { get; }

        public int ErrorCode { get; }
    }
}
