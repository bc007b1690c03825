using System.Windows.Forms;

namespace HIPAAUtilities
{
    /// <summary>
    /// Asks whether to run an update now: Yes to update, Ignore to be asked again at the next start,
    /// Cancel to not update.
    /// </summary>
    public static class UpdateMessageBox
    {
        public static DialogResult ShowDialog(string text)
        {
            return EdiMessageBox.Show(text, "Update", ("Update now", DialogResult.Yes), ("Ask me later", DialogResult.Ignore),
                ("Don't update", DialogResult.Cancel));
        }
    }
}
