// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the acknowledgment of a
// loaded document, built from the document's own envelopes. Per received interchange: a TA1
// interchange (when EnableInterchangeAcknowledgment), then a 999 (EnableImplementationAcknowledgment)
// or 997 (EnableFunctionalAcknowledgment) interchange with one FA group and one set per received
// group: AK1 from the GS, AK2 and IK5/AK5 per transaction set, AK9. Sender and receiver are swapped
// (ISA05/06 <-> ISA07/08, GS02 <-> GS03); ISA13 is 000000001, GS06 counts the groups from 1 and ST02 is
// 0001, left for the caller to renumber. Written with '*' and '~' and no line breaks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Edidev.FrameworkEDI
{
    /// <summary>
    /// Builds acknowledgment text from the envelopes and errors that ediDocument found when
    /// loading. TA1 interchanges are built on first use after each load and kept, keyed on the
    /// document's LoadCount, so edits made through GetFirstTA1DataSegment stay until the next load.
    /// The 997/999 interchanges are built again on every GetEdiString call, stamped with the
    /// current time, and only for received interchanges that hold at least one group. Save writes
    /// that text and reports 100 percent saving progress only when the write succeeds.
    /// </summary>
    public class ediAcknowledgment : IDisposable
    {
        private static readonly string[] IsaReferenceIds = { "I01", "I02", "I03", "I04", "I05", "I06", "I05", "I07", "I08", "I09", "I65", "I11", "I12", "I13", "I14", "I15" };
        private static readonly int[] IsaWidths = { 2, 10, 2, 10, 2, 15, 2, 15, 6, 4, 1, 5, 9, 1, 1, 1 };

        private readonly ediDocument _document;
        private readonly List<List<ediDataSegment>> _ta1Interchanges = new List<List<ediDataSegment>>();
        private int _builtFor = -1;

        internal ediAcknowledgment(ediDocument document)
        {
            _document = document;
        }

        public static void Set(ref ediAcknowledgment target, ediAcknowledgment value)
        {
            target = value;
        }

        public bool EnableInterchangeAcknowledgment { get; set; }

        public bool EnableFunctionalAcknowledgment { get; set; }

        public bool EnableImplementationAcknowledgment { get; set; }

        public bool AcceptGroupWithErrors { get; set; }

        public bool AcceptSetWithErrors { get; set; }

        public bool AcceptTA1withErrors { get; set; }

        /// <summary>
        /// The ISA of the first TA1 interchange; values set on it stay in the text written later.
        /// </summary>
        public ediDataSegment GetFirstTA1DataSegment()
        {
            List<List<ediDataSegment>> interchanges = TA1Interchanges();
            return interchanges.Count > 0 ? interchanges[0][0] : null;
        }

        public string GetEdiString()
        {
            var text = new StringBuilder();
            if (EnableInterchangeAcknowledgment)
            {
                foreach (List<ediDataSegment> interchange in TA1Interchanges())
                    foreach (ediDataSegment segment in interchange)
                        text.Append(segment.Text).Append('~');
            }
            if (EnableImplementationAcknowledgment || EnableFunctionalAcknowledgment)
            {
                foreach (Interchange interchange in _document.Interchanges)
                {
                    if (interchange.Groups.Count > 0)
                        AppendGroupAcknowledgments(text, interchange);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Writes the acknowledgment text to the file; 1 when written, 0 otherwise.
        /// </summary>
        public int Save(string fileName)
        {
            try
            {
                File.WriteAllText(fileName, GetEdiString());
            }
            catch
            {
                return 0;
            }
            _document.RaiseProgress(ProgressTypeConstants.ProgressTypeSavingEDI, 100);
            return 1;
        }

        public void Dispose()
        {
            _ta1Interchanges.Clear();
        }

        private List<List<ediDataSegment>> TA1Interchanges()
        {
            if (_builtFor == _document.LoadCount)
                return _ta1Interchanges;
            _builtFor = _document.LoadCount;
            _ta1Interchanges.Clear();
            foreach (Interchange interchange in _document.Interchanges)
            {
                List<string> codes = AckCodes(interchange.Errors);
                string status = codes.Count == 0 ? "A" : AcceptTA1withErrors ? "E" : "R";
                ediDataSegment isa = interchange.Isa;
                _ta1Interchanges.Add(new List<ediDataSegment>
                {
                    Isa(isa),
                    Segment("TA1", isa.Value(13), isa.Value(9), isa.Value(10), status, codes.Count == 0 ? "000" : codes[0]),
                    Segment("IEA", "0", "000000001")
                });
            }
            return _ta1Interchanges;
        }

        private void AppendGroupAcknowledgments(StringBuilder text, Interchange interchange)
        {
            bool implementation = EnableImplementationAcknowledgment;
            string setId = implementation ? "999" : "997";
            DateTime now = DateTime.Now;
            Append(text, Isa(interchange.Isa));
            int groupNumber = 0;
            foreach (FunctionalGroup group in interchange.Groups)
            {
                groupNumber++;
                ediDataSegment gs = group.Gs;
                string version = (implementation ? _document.GetSchemas().VersionOf(setId) : null) ?? gs.Value(8);
                Append(text, Segment("GS", "FA", gs.Value(3), gs.Value(2), now.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                    now.ToString("HHmm", CultureInfo.InvariantCulture), groupNumber.ToString(), "X", version));

                var body = new List<ediDataSegment>();
                body.Add(implementation ? Segment("ST", setId, "0001", version) : Segment("ST", setId, "0001"));
                body.Add(implementation ? Segment("AK1", gs.Value(1), gs.Value(6), gs.Value(8)) : Segment("AK1", gs.Value(1), gs.Value(6)));
                int accepted = 0;
                bool anyErrors = false;
                foreach (TransactionSet set in group.Sets)
                {
                    ediDataSegment st = set.St;
                    body.Add(implementation && st.Value(3) != "" ? Segment("AK2", st.Value(1), st.Value(2), st.Value(3)) : Segment("AK2", st.Value(1), st.Value(2)));
                    List<string> setCodes = AckCodes(set.Errors);
                    string status = setCodes.Count == 0 ? "A" : AcceptSetWithErrors ? "E" : "R";
                    anyErrors |= setCodes.Count > 0;
                    if (status != "R")
                        accepted++;
                    setCodes.Insert(0, status);
                    body.Add(Segment(implementation ? "IK5" : "AK5", setCodes.ToArray()));
                }

                List<string> groupCodes = AckCodes(group.Errors);
                int received = group.Sets.Count;
                string groupStatus;
                if (!AcceptGroupWithErrors && (anyErrors || groupCodes.Count > 0) || received > 0 && accepted == 0)
                    groupStatus = "R";
                else if (accepted < received)
                    groupStatus = "P";
                else
                    groupStatus = anyErrors || groupCodes.Count > 0 ? "E" : "A";
                var ak9 = new List<string> { groupStatus, group.TrailerCount ?? received.ToString(), received.ToString(),
                    (groupStatus == "R" ? 0 : accepted).ToString() };
                ak9.AddRange(groupCodes);
                body.Add(Segment("AK9", ak9.ToArray()));
                body.Add(Segment("SE", (body.Count + 1).ToString(), "0001"));

                foreach (ediDataSegment segment in body)
                    Append(text, segment);
                Append(text, Segment("GE", "1", groupNumber.ToString()));
            }
            Append(text, Segment("IEA", groupNumber.ToString(), "000000001"));
        }

        /// <summary>
        /// The acknowledgment codes of the errors whose codes are not disabled, at most five.
        /// </summary>
        private List<string> AckCodes(List<ediWarning> errors)
        {
            var codes = new List<string>();
            foreach (ediWarning error in errors)
            {
                if (!_document.DisabledCodes.Contains(error.Code) && !codes.Contains(error.AckCode) && codes.Count < 5)
                    codes.Add(error.AckCode);
            }
            return codes;
        }

        private ediDataSegment Isa(ediDataSegment received)
        {
            DateTime now = DateTime.Now;
            char subElementSeparator = _document.SubElementSeparator == '*' || _document.SubElementSeparator == '~' ? ':' : _document.SubElementSeparator;
            var values = new List<string>
            {
                "00", "", "00", "", received.Value(7), received.Value(8), received.Value(5), received.Value(6),
                now.ToString("yyMMdd", CultureInfo.InvariantCulture), now.ToString("HHmm", CultureInfo.InvariantCulture),
                received.Value(11), received.Value(12), "000000001", "0", received.Value(15), subElementSeparator.ToString()
            };
            for (int i = 0; i < values.Count; i++)
                values[i] = values[i].PadRight(IsaWidths[i]);
            return new ediDataSegment("ISA", values, IsaReferenceIds, IsaWidths);
        }

        private static ediDataSegment Segment(string id, params string[] values)
        {
            return new ediDataSegment(id, new List<string>(values), null, null);
        }

        private static void Append(StringBuilder text, ediDataSegment segment)
        {
            text.Append(segment.Text).Append('~');
        }
    }
}
