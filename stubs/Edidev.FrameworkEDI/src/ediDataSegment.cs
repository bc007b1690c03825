// Stand-in for the Edidev FREDI SEF framework (commercial, not served): one segment of a loaded
// document (or of an acknowledgment being built). The loop id is the HIPAA loop the document
// reader found the segment in, for the loops it tracks (see ediDocument.FindLoopId).
using System.Collections.Generic;

namespace Edidev.FrameworkEDI
{
    public class ediDataSegment : System.IDisposable
    {
        private readonly ediDocument _document;
        private readonly int _index;
        private readonly List<string> _values;
        private readonly char _separator;
        private readonly string[] _referenceIds;
        private readonly int[] _widths;

        internal ediDataSegment(ediDocument document, int index, string id, List<string> values, char separator, string loopId)
        {
            _document = document;
            _index = index;
            ID = id;
            _values = values;
            _separator = separator;
            LoopID = loopId ?? "";
        }

        /// <summary>
        /// A segment of an acknowledgment: its elements are also found by their reference ids, and a
        /// value set by reference id is padded to the element's fixed width.
        /// </summary>
        internal ediDataSegment(string id, List<string> values, string[] referenceIds, int[] widths)
            : this(null, 0, id, values, '*', "")
        {
            _referenceIds = referenceIds;
            _widths = widths;
        }

        public static void Set(ref ediDataSegment target, ediDataSegment value)
        {
            target = value;
        }

        public string ID { get; }

        public string LoopID { get; }

        /// <summary>
        /// The segment's line in the document, counting segments from 1 (the ISA).
        /// </summary>
        public int SegmentLineCount
        {
            get { return _index + 1; }
        }

        public ediDataElements DataElements
        {
            get { return new ediDataElements(_values); }
        }

        internal string Text
        {
            get { return ID + (_values.Count > 0 ? _separator + string.Join(_separator.ToString(), _values) : ""); }
        }

        public ediDataElement get_DataElement(int position)
        {
            return DataElements.get_DataElement(position);
        }

        internal string Value(int position)
        {
            return DataElements.get_DataElement(position).Value;
        }

        /// <summary>
        /// Moves the document's cursor on; null after the last segment.
        /// </summary>
        public ediDataSegment Next()
        {
            return _document?.MoveTo(_index + 1);
        }

        /// <summary>
        /// Sets the first element whose reference id is the given one (e.g. "I06" = ISA06).
        /// </summary>
        public void set_DataElementValue(string referenceId, string value)
        {
            int position = _referenceIds == null ? -1 : System.Array.IndexOf(_referenceIds, referenceId);
            if (position < 0)
                throw new ediException("Segment " + ID + " has no data element " + referenceId);
            _values[position] = (value ?? "").PadRight(_widths[position]);
        }

        public void Dispose()
        {
        }
    }
}
