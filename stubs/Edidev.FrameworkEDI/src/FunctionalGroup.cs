// Stand-in for the Edidev FREDI SEF framework (commercial, not served): one functional group (GS..GE)
// of a loaded document, its transaction sets and the envelope errors found on it (for AK9).
using System.Collections.Generic;

namespace Edidev.FrameworkEDI
{
    internal class FunctionalGroup
    {
        internal FunctionalGroup(ediDataSegment gs)
        {
            Gs = gs;
        }

        internal ediDataSegment Gs { get; }

        /// <summary>
        /// GE01 as received; null while no GE has been read.
        /// </summary>
        internal string TrailerCount { get; set; }

        internal List<TransactionSet> Sets { get; } = new List<TransactionSet>();

        internal List<ediWarning> Errors { get; } = new List<ediWarning>();
    }
}
