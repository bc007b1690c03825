/*
 * Lists icon choices for HIPAAMessageBox; ProgramLicense passes None for its unvalidated-license
 * notice.
 */
using System.Windows.Forms;
using System.Media;

namespace HIPAABase.Messages
{
    public enum HIPAAMessageIcons
    {
        OK,
        Error,
        None,
        NoConnection,
        RevokedKey,
        Information,
        Question,
        Warning,
        Exclamation
    }
}
