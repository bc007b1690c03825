namespace Ediware.Classes
{
    /// <summary>
    /// Settings of one etX12Parser, and the separators it detected from the last ISA read. The
    /// separators are character codes, 0 until known; RepetitionSeparator stays 0 when ISA11 is a
    /// standards identifier (such as "U") rather than a separator.
    /// </summary>
    public class etX12ParserConfiguration
    {
        public string FileName { get; set; }

        /// <summary>Set from a handler to end the run after the current segment.</summary>
        public bool Stop { get; set; }

        public bool AllowIllegalF { get; set; }

        public bool AllowIllegalN { get; set; }

        public bool AllowIllegalR { get; set; }

        public bool AllowIllegalT { get; set; }

        /// <summary>True once the separators have been read from an ISA.</summary>
        public bool DetectSeparators { get; internal set; }

        public int ElementSeparator { get; internal set; }

        public int SubElementSeparator { get; internal set; }

        public int SegmentSeparator { get; internal set; }

        public int RepetitionSeparator { get; internal set; }
    }
}
