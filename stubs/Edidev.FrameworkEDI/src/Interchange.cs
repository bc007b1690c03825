// Stand-in for the Edidev FREDI SEF framework (commercial, not served): one interchange (ISA..IEA)
// of a loaded document, its groups and the envelope errors found on it (for the TA1).
using System.Collections.Generic;

namespace Edidev.FrameworkEDI
{
    internal class Interchange
    {
        internal Interchange(ediDataSegment isa)
        {
            Isa = isa;
        }

        internal ediDataSegment Isa { get; }

        internal List<FunctionalGroup> Groups { get; } = new List<FunctionalGroup>();

        internal List<ediWarning> Errors { get; } = new List<ediWarning>();
    }
}
