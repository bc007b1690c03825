namespace Ediware.ParserBase
{
    /// <summary>
    /// One element of a segment as it stands in the text: composites and repetitions are not split.
    /// </summary>
    public class etElement
    {
        public etElement(string data)
        {
            DataAsString = data;
        }

        public string DataAsString { get; }

        public char[] Data => DataAsString.ToCharArray();
    }
}
