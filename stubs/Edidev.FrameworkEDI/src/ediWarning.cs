// Stand-in for the Edidev FREDI SEF framework (commercial, not served): one warning of a document.
// Severity is 1 (note), 2 (warning) or 3 (error); SegmentIndex is the segment's line (1-based).
// AckCode is the code the acknowledgment reports for it (IK5/AK5, AK9 or TA1 note code).
namespace Edidev.FrameworkEDI
{
    public class ediWarning
    {
        internal ediWarning(EventIDConstants eventId, int code, string ackCode, string description, ediDataSegment segment, int elementPosition)
        {
            EventId = eventId;
            Code = code;
            AckCode = ackCode;
            Description = description;
            Severity = 3;
            SegmentIndex = segment?.SegmentLineCount ?? 0;
            BadSegmentValue = segment?.Text ?? "";
            LoopId = segment?.LoopID ?? "";
            ElementPosition = elementPosition;
        }

        internal EventIDConstants EventId { get; }

        internal string AckCode { get; }

        public static void Set(ref ediWarning target, ediWarning value)
        {
            target = value;
        }

        public int Code { get; }

        public string Description { get; }

        public int Severity { get; }

        public int SegmentIndex { get; }

        public string BadSegmentValue { get; }

        public int ElementPosition { get; }

        public int SubElementPosition
        {
            get { return 0; }
        }

        public string LoopId { get; }
    }
}
