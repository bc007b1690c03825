using System;
using System.Collections.Generic;
using Ediware.ParserBase;

namespace Ediware
{
    /// <summary>
    /// A whole segment: its id and its elements, element 01 first, blanks kept.
    /// </summary>
    public class SegmentReadArrayEventArgs : EventArgs
    {
        public SegmentReadArrayEventArgs(string segment, List<etElement> elements)
        {
            Segment = segment;
            Elements = elements;
        }

        public string Segment { get; }

        public List<etElement> Elements { get; }
    }
}
