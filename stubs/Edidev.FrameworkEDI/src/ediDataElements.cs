// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the data elements of one
// segment, numbered from 1 as in the X12 reference (element 1 is the first after the segment id).
using System.Collections.Generic;

namespace Edidev.FrameworkEDI
{
    public class ediDataElements
    {
        private readonly List<string> _values;

        internal ediDataElements(List<string> values)
        {
            _values = values;
        }

        /// <summary>
        /// The number of elements written in the segment, trailing empty ones included.
        /// </summary>
        public int Count
        {
            get { return _values.Count; }
        }

        /// <summary>
        /// A position past the last element gives an empty value; a position below 1 throws.
        /// </summary>
        public ediDataElement get_DataElement(int position)
        {
            if (position < 1)
                throw new ediException("Data element position " + position + " is out of range");
            return new ediDataElement(position <= _values.Count ? _values[position - 1] : "");
        }
    }
}
