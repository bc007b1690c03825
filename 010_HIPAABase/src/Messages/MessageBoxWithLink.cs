using System.Windows.Forms;

namespace HIPAABase.Messages
{
    /// <summary>
    /// A message with one link under it.
    /// </summary>
    public static class MessageBoxWithLink
    {
        public static DialogResult ShowDialog(string text, string caption, string link)
        {
            return HIPAAMessageBox.ShowDialog(text, caption, new[] { link }, HIPAAMessageIcons.Information);
        }
    }
}
