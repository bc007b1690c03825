// Stand-in for the Edidev FREDI SEF framework (commercial, not served): what a progress notice is about.
namespace Edidev.FrameworkEDI
{
    public enum ProgressTypeConstants
    {
        ProgressTypeImportSingleSEF = 1,
        ProgressTypeLoadingCode = 2,
        ProgressTypeLoadingEDI = 3,
        ProgressTypeSavingEDI = 4
    }
}
