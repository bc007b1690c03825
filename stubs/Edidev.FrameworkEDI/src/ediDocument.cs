// Stand-in for the Edidev FREDI SEF framework (commercial, not served): an X12 document read from a
// file or string. It splits the segments and elements with the separators of the first ISA (element
// separator = ISA character 4, sub-element separator = ISA16, segment terminator = the character
// after ISA16; CR/LF around segments are skipped), checks the envelopes (SE01 segment count,
// ST02/SE02, GE01 set count, GS06/GE02, IEA01 group count, ISA13/IEA02, missing trailers) and lets
// the caller walk the segments. No SEF rule is applied to the document.
// As the cursor reaches a segment it raises the envelope events (ISA, GS, ST, IEA) and adds the
// errors found on that segment to the warnings, so warnings appear as the walk goes on.
// Warning codes are the acknowledgment's own code with a level in front: 1xxx interchange (TA105),
// 2xxx group (AK905), 3xxx transaction set (IK502/AK502); 1 = the document could not be read.
using System;
using System.Collections.Generic;
using System.IO;

namespace Edidev.FrameworkEDI
{
    public class ediDocument : IDisposable
    {
        private readonly Dictionary<DocumentOptionIDConstants, int> _options = new Dictionary<DocumentOptionIDConstants, int>();
        private readonly List<ediDataSegment> _segments = new List<ediDataSegment>();
        private readonly Dictionary<int, List<ediWarning>> _findings = new Dictionary<int, List<ediWarning>>();
        private ediSchemas _schemas;
        private ediAcknowledgment _acknowledgment;
        private int _reached = -1;

        public event EventNotifyEventHandler EventNotify;

        public event ProgressNotifyEventHandler ProgressNotify;

        public static void Set(ref ediDocument target, ediDocument value)
        {
            target = value;
        }

        public DocumentCursorTypeConstants CursorType { get; set; }

        internal List<ediWarning> Warnings { get; } = new List<ediWarning>();

        internal HashSet<int> DisabledCodes { get; } = new HashSet<int>();

        internal List<Interchange> Interchanges { get; } = new List<Interchange>();

        internal char SubElementSeparator { get; private set; }

        /// <summary>
        /// Counts the loads, so the acknowledgment knows when to build its segments again.
        /// </summary>
        internal int LoadCount { get; private set; }

        public void set_Option(DocumentOptionIDConstants option, int value)
        {
            _options[option] = value;
        }

        public ediSchemas GetSchemas()
        {
            return _schemas ?? (_schemas = new ediSchemas(this));
        }

        /// <summary>
        /// Adds a schema under the given name; its SEF text comes from the file of that name when
        /// there is one, or from PutSchemaString.
        /// </summary>
        public ediSchema LoadSchema(string schemaName, SchemaTypeIDConstants schemaType)
        {
            var schema = new ediSchema(schemaName);
            GetSchemas().Loaded.Add(schema);
            return schema;
        }

        /// <summary>
        /// The document has one acknowledgment; every call returns it.
        /// </summary>
        public ediAcknowledgment GetAcknowledgment()
        {
            return _acknowledgment ?? (_acknowledgment = new ediAcknowledgment(this));
        }

        /// <summary>
        /// 1 when the file was read as X12, 0 otherwise (the reason is in the warnings).
        /// </summary>
        public int LoadEdi(string fileName)
        {
            string text;
            try
            {
                text = File.ReadAllText(fileName);
            }
            catch (Exception ex)
            {
                Clear();
                return Fail("The file " + fileName + " could not be read: " + ex.Message);
            }
            return Load(text);
        }

        public int LoadEdiString(string ediText)
        {
            return Load(ediText);
        }

        public ediDataSegment FirstDataSegment
        {
            get { return MoveTo(0); }
        }

        public ediWarnings GetWarnings()
        {
            return new ediWarnings(this);
        }

        public void Dispose()
        {
            Clear();
            EventNotify = null;
            ProgressNotify = null;
        }

        internal void RaiseProgress(ProgressTypeConstants progressType, int percent)
        {
            ProgressNotify?.Invoke(new ediProgressNotify(progressType, percent));
        }

        /// <summary>
        /// Moves the cursor to a segment; the first time a segment is reached, its events are raised
        /// and its errors are added to the warnings. Null past the last segment.
        /// </summary>
        internal ediDataSegment MoveTo(int index)
        {
            if (index < 0 || index >= _segments.Count)
                return null;
            while (_reached < index)
            {
                _reached++;
                Reach(_segments[_reached]);
            }
            return _segments[index];
        }

        private void Reach(ediDataSegment segment)
        {
            switch (segment.ID)
            {
                case "ISA":
                    Raise(EventIDConstants.EV_InterchangeHeader, 0, "");
                    break;
                case "GS":
                    Raise(EventIDConstants.EV_FunctionalHeader, 0, "");
                    break;
                case "ST":
                    Raise(EventIDConstants.EV_TransactionHeader, 0, "");
                    break;
            }
            if (_findings.TryGetValue(segment.SegmentLineCount - 1, out var found))
            {
                foreach (ediWarning warning in found)
                {
                    if (DisabledCodes.Contains(warning.Code))
                        continue;
                    Warnings.Add(warning);
                    Raise(warning.EventId, warning.Code, warning.Description);
                }
            }
            if (segment.ID == "IEA")
                Raise(EventIDConstants.EV_ACK_TA1End, 0, "");
        }

        private void Raise(EventIDConstants eventId, int code, string description)
        {
            EventNotify?.Invoke(new ediEventNotify(eventId, code, description));
        }

        private void Clear()
        {
            LoadCount++;
            Warnings.Clear();
            _segments.Clear();
            _findings.Clear();
            Interchanges.Clear();
            _reached = -1;
        }

        private int Fail(string description)
        {
            var warning = new ediWarning(EventIDConstants.EV_DocumentError, 1, "", description, null, 0);
            Warnings.Add(warning);
            Raise(warning.EventId, warning.Code, description);
            return 0;
        }

        private int Load(string text)
        {
            Clear();
            text = (text ?? "").TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
            if (!text.StartsWith("ISA") || text.Length < 106)
                return Fail("The document does not begin with an ISA segment");

            char elementSeparator = text[3];
            int position = 3;
            for (int count = 1; count < 16 && position >= 0; count++)
                position = text.IndexOf(elementSeparator, position + 1);
            if (position < 0 || position + 2 >= text.Length)
                return Fail("The ISA segment is not complete");
            SubElementSeparator = text[position + 1];
            char segmentTerminator = text[position + 2];

            string setId = "";
            string loopId = "";
            foreach (string part in text.Split(segmentTerminator))
            {
                string segmentText = part.Trim('\r', '\n');
                if (segmentText.Length == 0)
                    continue;
                var values = new List<string>(segmentText.Split(elementSeparator));
                string id = values[0];
                values.RemoveAt(0);
                if (id == "ST")
                    setId = values.Count > 0 ? values[0] : "";
                loopId = id == "ST" ? "" : FindLoopId(setId, id, values, loopId);
                _segments.Add(new ediDataSegment(this, _segments.Count, id, values, elementSeparator, loopId));
            }
            CheckEnvelopes();
            RaiseProgress(ProgressTypeConstants.ProgressTypeLoadingEDI, 100);
            return 1;
        }

        /// <summary>
        /// The HIPAA loops the callers look at: 835 header number (2000, LX), claim payment (2100,
        /// CLP) and service payment (2110, SVC); 837 billing provider name (2010AA, NM1*85), which
        /// ends at the next NM1, HL, CLM or LX. A segment stays in the loop of the segment before it;
        /// other transaction sets have no loop ids here.
        /// </summary>
        private static string FindLoopId(string setId, string id, List<string> values, string current)
        {
            switch (setId)
            {
                case "835":
                    if (id == "LX") return "2000";
                    if (id == "CLP") return "2100";
                    if (id == "SVC") return "2110";
                    return id == "PLB" || id == "SE" ? "" : current;
                case "837":
                    if (id == "NM1") return values.Count > 0 && values[0] == "85" ? "2010AA" : "";
                    return id == "HL" || id == "CLM" || id == "LX" || id == "SE" ? "" : current;
            }
            return "";
        }

        private void CheckEnvelopes()
        {
            Interchange interchange = null;
            FunctionalGroup group = null;
            TransactionSet set = null;
            int setSegments = 0;
            for (int index = 0; index < _segments.Count; index++)
            {
                ediDataSegment segment = _segments[index];
                if (set != null)
                    setSegments++;
                switch (segment.ID)
                {
                    case "ISA":
                        CloseInterchange(index - 1, ref interchange, ref group, ref set);
                        interchange = new Interchange(segment);
                        Interchanges.Add(interchange);
                        break;
                    case "GS":
                        if (interchange == null)
                            break;
                        CloseGroup(index - 1, ref group, ref set);
                        group = new FunctionalGroup(segment);
                        interchange.Groups.Add(group);
                        break;
                    case "ST":
                        if (group == null)
                            break;
                        CloseSet(index - 1, ref set);
                        set = new TransactionSet(segment);
                        group.Sets.Add(set);
                        setSegments = 1;
                        break;
                    case "SE":
                        if (set == null)
                            break;
                        string control = set.St.Value(2);
                        if (!SameNumber(segment.Value(1), setSegments.ToString()))
                            AddError(set.Errors, index, 3004, "4", 1, "SE01 (" + segment.Value(1) + ") is not the number of segments (" +
                                setSegments + ") of transaction set " + control);
                        if (segment.Value(2) != control)
                            AddError(set.Errors, index, 3003, "3", 2, "SE02 (" + segment.Value(2) + ") does not match ST02 (" + control + ")");
                        set = null;
                        break;
                    case "GE":
                        if (group == null)
                            break;
                        CloseSet(index - 1, ref set);
                        group.TrailerCount = segment.Value(1);
                        if (!SameNumber(segment.Value(1), group.Sets.Count.ToString()))
                            AddError(group.Errors, index, 2005, "5", 1, "GE01 (" + segment.Value(1) + ") is not the number of transaction sets (" +
                                group.Sets.Count + ") of group " + group.Gs.Value(6));
                        if (!SameNumber(segment.Value(2), group.Gs.Value(6)))
                            AddError(group.Errors, index, 2004, "4", 2, "GE02 (" + segment.Value(2) + ") does not match GS06 (" + group.Gs.Value(6) + ")");
                        group = null;
                        break;
                    case "IEA":
                        if (interchange == null)
                            break;
                        CloseGroup(index - 1, ref group, ref set);
                        if (!SameNumber(segment.Value(1), interchange.Groups.Count.ToString()))
                            AddError(interchange.Errors, index, 1021, "021", 1, "IEA01 (" + segment.Value(1) + ") is not the number of functional groups (" +
                                interchange.Groups.Count + ") of interchange " + interchange.Isa.Value(13));
                        if (!SameNumber(segment.Value(2), interchange.Isa.Value(13)))
                            AddError(interchange.Errors, index, 1001, "001", 2, "IEA02 (" + segment.Value(2) + ") does not match ISA13 (" + interchange.Isa.Value(13) + ")");
                        interchange = null;
                        break;
                }
            }
            CloseInterchange(_segments.Count - 1, ref interchange, ref group, ref set);
        }

        private void CloseSet(int lastIndex, ref TransactionSet set)
        {
            if (set != null)
                AddError(set.Errors, lastIndex, 3002, "2", 0, "Transaction set " + set.St.Value(2) + " has no SE trailer", EventIDConstants.EV_DocumentError);
            set = null;
        }

        private void CloseGroup(int lastIndex, ref FunctionalGroup group, ref TransactionSet set)
        {
            CloseSet(lastIndex, ref set);
            if (group != null)
                AddError(group.Errors, lastIndex, 2003, "3", 0, "Functional group " + group.Gs.Value(6) + " has no GE trailer", EventIDConstants.EV_DocumentError);
            group = null;
        }

        private void CloseInterchange(int lastIndex, ref Interchange interchange, ref FunctionalGroup group, ref TransactionSet set)
        {
            CloseGroup(lastIndex, ref group, ref set);
            if (interchange != null)
                AddError(interchange.Errors, lastIndex, 1023, "023", 0, "Interchange " + interchange.Isa.Value(13) + " has no IEA trailer", EventIDConstants.EV_DocumentError);
            interchange = null;
        }

        private void AddError(List<ediWarning> errors, int index, int code, string ackCode, int elementPosition, string description,
            EventIDConstants eventId = EventIDConstants.EV_DataSegmentError)
        {
            var warning = new ediWarning(eventId, code, ackCode, description, _segments[index], elementPosition);
            errors.Add(warning);
            if (!_findings.ContainsKey(index))
                _findings[index] = new List<ediWarning>();
            _findings[index].Add(warning);
        }

        /// <summary>
        /// Counts and control numbers match when they are the same number ("0001" = "1").
        /// </summary>
        private static bool SameNumber(string value, string expected)
        {
            return long.TryParse(value, out long number) && long.TryParse(expected, out long other)
                ? number == other
                : value == expected;
        }
    }
}
