// Stand-in for the Edidev FREDI SEF framework (commercial, not served): one transaction set (ST..SE)
// of a loaded document and the envelope errors found on it (for IK5/AK5).
using System.Collections.Generic;

namespace Edidev.FrameworkEDI
{
    internal class TransactionSet
    {
        internal TransactionSet(ediDataSegment st)
        {
            St = st;
        }

        internal ediDataSegment St { get; }

        internal List<ediWarning> Errors { get; } = new List<ediWarning>();
    }
}
