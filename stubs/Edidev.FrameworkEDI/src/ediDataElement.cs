// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the value of one data
// element of a segment, as written in the document ("" when the segment has no such element).
namespace Edidev.FrameworkEDI
{
    public class ediDataElement
    {
        internal ediDataElement(string value)
        {
            Value = value ?? "";
        }

        public string Value { get; }
    }
}
