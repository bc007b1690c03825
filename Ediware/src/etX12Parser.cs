using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ediware.Classes;
using Ediware.ParserBase;

namespace Ediware
{
    /// <summary>
    /// Event-driven X12 parser. For each segment it raises one envelope event per element (ISA/IEA,
    /// GS/GE and ST/SE only), then OnSegmentReadArray, then OnRawDataRead. Handlers run on the
    /// caller's thread in the order they were added; an exception from a handler leaves Parse as it
    /// is, and Configuration.Stop ends the run after the current segment.
    /// </summary>
    public class etX12Parser : IDisposable
    {
        private const int UnrecognizedSegmentId = 1;
        private const int UnexpectedSegment = 2;
        private const int RequiredSegmentMissing = 3;
        private static readonly Regex SegmentId = new Regex("^[A-Z][A-Z0-9]{1,2}$");
        private static readonly string[] Heads = { "ISA", "GS", "ST" };
        private static readonly string[] Tails = { "IEA", "GE", "SE" };

        /// <summary>0 outside an interchange, 1 inside ISA, 2 inside GS, 3 inside ST.</summary>
        private int _level;

        public etX12ParserConfiguration Configuration { get; } = new etX12ParserConfiguration();

        public int PercentDone { get; private set; }

        public event EventHandler<InterchangeHeadReadEventArgs> OnInterchangeHeadRead;
        public event EventHandler<InterchangeTailReadEventArgs> OnInterchangeTailRead;
        public event EventHandler<GroupHeadReadEventArgs> OnGroupHeadRead;
        public event EventHandler<GroupTailReadEventArgs> OnGroupTailRead;
        public event EventHandler<TransactionHeadReadEventArgs> OnTransactionHeadRead;
        public event EventHandler<TransactionTailReadEventArgs> OnTransactionTailRead;
        public event EventHandler<SegmentReadArrayEventArgs> OnSegmentReadArray;
        public event EventHandler<RawDataReadEventArgs> OnRawDataRead;
        public event EventHandler<X12ErrorEventArgs> OnX12Error;

        /// <summary>Parses the file named by Configuration.FileName.</summary>
        public void Parse()
        {
            ParseString(File.ReadAllText(Configuration.FileName));
        }

        public void ParseString(string text)
        {
            Configuration.Stop = false;
            Configuration.DetectSeparators = false;
            _level = 0;
            PercentDone = 0;
            var position = 0;
            while (!Configuration.Stop)
            {
                // Line breaks and blanks between segments are skipped.
                while (position < text.Length && char.IsWhiteSpace(text[position])) position++;
                PercentDone = position >= text.Length ? 100 : (int)(100L * position / text.Length);
                // A text without any segment reaches the missing-ISA error below.
                if (position >= text.Length && Configuration.DetectSeparators) break;
                // Every interchange brings its own separators.
                if (string.CompareOrdinal(text, position, "ISA", 0, 3) == 0) DetectSeparators(text, position);
                if (!Configuration.DetectSeparators)
                {
                    OnX12Error?.Invoke(this, new X12ErrorEventArgs("ISA", RequiredSegmentMissing));
                    break;
                }

                var end = text.IndexOf((char)Configuration.SegmentSeparator, position);
                if (end < 0) end = text.Length;
                var segment = text.Substring(position, end - position);
                position = end + 1;
                ReadSegment(segment);
            }
        }

        /// <summary>
        /// The element separator follows "ISA"; the sub-element separator is ISA16 and the segment
        /// terminator the character after it; ISA11 is the repetition separator when it is not a
        /// letter or digit.
        /// </summary>
        private void DetectSeparators(string text, int position)
        {
            Configuration.DetectSeparators = false;
            if (position + 3 >= text.Length) return;
            var element = text[position + 3];
            var separators = new List<int>();
            for (var index = position + 3; index >= 0 && separators.Count < 16; index = text.IndexOf(element, index + 1))
                separators.Add(index);
            if (separators.Count < 16 || separators[15] + 2 >= text.Length) return;

            var isa11 = text.Substring(separators[10] + 1, separators[11] - separators[10] - 1);
            Configuration.ElementSeparator = element;
            Configuration.SubElementSeparator = text[separators[15] + 1];
            Configuration.SegmentSeparator = text[separators[15] + 2];
            Configuration.RepetitionSeparator = isa11.Length == 1 && !char.IsLetterOrDigit(isa11[0]) ? isa11[0] : 0;
            Configuration.DetectSeparators = true;
        }

        private void ReadSegment(string segment)
        {
            var values = segment.Split((char)Configuration.ElementSeparator);
            var id = values[0];
            if (!SegmentId.IsMatch(id))
            {
                OnX12Error?.Invoke(this, new X12ErrorEventArgs(id, UnrecognizedSegmentId));
                return;
            }

            // A header opens the next level and a trailer closes its own; TA1 stands at interchange
            // level and every other segment inside a transaction set.
            var head = Array.IndexOf(Heads, id);
            var tail = Array.IndexOf(Tails, id);
            if (_level != (head >= 0 ? head : tail >= 0 ? tail + 1 : id == "TA1" ? 1 : 3))
                OnX12Error?.Invoke(this, new X12ErrorEventArgs(id, UnexpectedSegment));
            if (head >= 0) _level = head + 1;
            else if (tail >= 0) _level = tail;

            switch (id)
            {
                case "ISA":
                    RaiseElements(OnInterchangeHeadRead, values, (n, v) => new InterchangeHeadReadEventArgs(n, v));
                    break;
                case "IEA":
                    RaiseElements(OnInterchangeTailRead, values, (n, v) => new InterchangeTailReadEventArgs(n, v));
                    break;
                case "GS":
                    RaiseElements(OnGroupHeadRead, values, (n, v) => new GroupHeadReadEventArgs(n, v));
                    break;
                case "GE":
                    RaiseElements(OnGroupTailRead, values, (n, v) => new GroupTailReadEventArgs(n, v));
                    break;
                case "ST":
                    RaiseElements(OnTransactionHeadRead, values, (n, v) => new TransactionHeadReadEventArgs(n, v));
                    break;
                case "SE":
                    RaiseElements(OnTransactionTailRead, values, (n, v) => new TransactionTailReadEventArgs(n, v));
                    break;
            }

            OnSegmentReadArray?.Invoke(this,
                new SegmentReadArrayEventArgs(id, values.Skip(1).Select(v => new etElement(v)).ToList()));
            OnRawDataRead?.Invoke(this,
                new RawDataReadEventArgs(id, values.Length > 1 ? segment.Substring(id.Length + 1) : ""));
        }

        private void RaiseElements<T>(EventHandler<T> handler, string[] values, Func<int, string, T> create)
        {
            for (var n = 1; n < values.Length; n++)
                handler?.Invoke(this, create(n, values[n]));
        }

        public void Dispose()
        {
        }
    }
}
