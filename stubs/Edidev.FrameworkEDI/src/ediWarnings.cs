// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the warnings a document
// has collected so far (1-based), read live from the document.
namespace Edidev.FrameworkEDI
{
    public class ediWarnings
    {
        private readonly ediDocument _document;

        internal ediWarnings(ediDocument document)
        {
            _document = document;
        }

        public static void Set(ref ediWarnings target, ediWarnings value)
        {
            target = value;
        }

        public int Count
        {
            get { return _document.Warnings.Count; }
        }

        public ediWarning get_Warning(int index)
        {
            if (index < 1 || index > _document.Warnings.Count)
                throw new ediException("Warning index " + index + " is out of range");
            return _document.Warnings[index - 1];
        }

        /// <summary>
        /// From now on the document neither collects nor raises nor acknowledges errors of this code;
        /// warnings already collected stay.
        /// </summary>
        public void DisableEdiError(int code)
        {
            _document.DisabledCodes.Add(code);
        }
    }
}
