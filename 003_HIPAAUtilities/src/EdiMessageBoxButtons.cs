/*
 * Button sets for EdiMessageBox.Show; YesNoAbort is also its fallback.
 */
namespace HIPAAUtilities
{
    public enum EdiMessageBoxButtons
    {
        YesNoAbort,
        YesLater,
        ContinueAbort
    }
}
