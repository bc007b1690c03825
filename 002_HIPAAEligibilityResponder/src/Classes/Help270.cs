/*
 * Points the shared help path at the responder's help file under the application's Help folder.
 */
using HIPAABase;
using System.Windows.Forms;

namespace HIPAAEligibilityResponder.Classes
{
    class Help270 : HelpBase
    {
        public static void SetHelp()
        {
            _helpPath = Application.StartupPath + "\\Help\\HIPAAEligibilityResponder.chm";
        }
    }
}
