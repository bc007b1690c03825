/*
 * An error dialog built entirely in code, with no designer. A two-column table holds the error
 * icon, the message label beside it, a read-only detail box below and the OK button under that.
 * The form sizes itself to this content, growing and shrinking with it. Text arrives only through
 * the write-only ErrorMessage and ErrorDetail properties.
 */
using System.Drawing;
using System.Windows.Forms;
using HIPAABase.Properties;

namespace HIPAABase.Messages
{
    /// <summary>
    /// An error message beside the error icon, with its details in a read-only box under it.
    /// </summary>
    public class HIPAAErrorMessage : Form
    {
        /// <summary>
        /// A maximum width of 520 with height 0 wraps long messages at 520 pixels and lets the
        /// label grow downward without limit.
        /// </summary>
        private readonly Label _message = new Label { AutoSize = true, MaximumSize = new Size(520, 0) };
        /// <summary>
        /// Fixed size, so long details scroll in the box instead of enlarging the form.
        /// </summary>
        private readonly TextBox _detail = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Size = new Size(520, 160) };

        public HIPAAErrorMessage()
        {
            Text = "Error";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(12) };
            layout.Controls.Add(new PictureBox { Image = Resources.error, SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
            layout.Controls.Add(_message, 1, 0);
            layout.Controls.Add(_detail, 1, 1);
            // It is both AcceptButton and CancelButton, so Enter, Escape and a click all close the
            // form with DialogResult.OK.
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
            layout.Controls.Add(okButton, 1, 2);
            Controls.Add(layout);
            AcceptButton = okButton;
            CancelButton = okButton;
        }

        public string ErrorMessage
        {
            set { _message.Text = value; }
        }

        public string ErrorDetail
        {
            set { _detail.Text = value; }
        }
    }
}
