// Stand-in for the Edidev FREDI SEF framework (commercial, not served): one progress notice of a
// document (which stage, how far in percent).
namespace Edidev.FrameworkEDI
{
    public class ediProgressNotify
    {
        internal ediProgressNotify(ProgressTypeConstants progressType, int percent)
        {
            ProgressType = progressType;
            Percent = percent;
        }

        public ProgressTypeConstants ProgressType { get; }

        public int Percent { get; }
    }
}
