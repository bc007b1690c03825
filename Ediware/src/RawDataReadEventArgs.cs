using System;

namespace Ediware
{
    /// <summary>
    /// A segment as text: the id, and what follows the first element separator up to the terminator.
    /// </summary>
    public class RawDataReadEventArgs : EventArgs
    {
        public RawDataReadEventArgs(string segment, string rawData)
        {
            Segment = segment;
            RawData = rawData;
        }

        public string Segment { get; }

        public string RawData { get; }
    }
}
