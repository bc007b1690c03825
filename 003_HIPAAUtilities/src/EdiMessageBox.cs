/*
 * Builds a small modal form with a wrapped label and a row of buttons, and returns the
 * DialogResult of the button pressed. The public Show turns an EdiMessageBoxButtons value into
 * label and result pairs. The internal Show lays those buttons out left to right in the order
 * given.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    /// <summary>
    /// A message box with the button sets that EDI processing asks with. "Later" gives No and
    /// "Continue" gives OK.
    /// </summary>
    public static class EdiMessageBox
    {
        public static DialogResult Show(string text, string caption, EdiMessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case EdiMessageBoxButtons.YesLater:
                    return Show(text, caption, ("Yes", DialogResult.Yes), ("Later", DialogResult.No));
                case EdiMessageBoxButtons.ContinueAbort:
                    return Show(text, caption, ("Continue", DialogResult.OK), ("Abort", DialogResult.Abort));
                // YesNoAbort, and any value outside the enum, fall to Yes, No and Abort.
                default:
                    return Show(text, caption, ("Yes", DialogResult.Yes), ("No", DialogResult.No), ("Abort", DialogResult.Abort));
            }
        }

        /// <summary>
        /// The last button is also the one that closing the box gives.
        /// </summary>
        internal static DialogResult Show(string text, string caption, params (string Text, DialogResult Result)[] buttons)
        {
            using (var form = new Form())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                var layout = new TableLayoutPanel { ColumnCount = 1, AutoSize = true, Padding = new Padding(12) };
                // Text wider than 520 pixels wraps onto more lines, and the form grows to fit.
                layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(520, 0) });
                var buttonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
                // The panel flows right to left, so adding the buttons in reverse leaves them in
                // array order on screen.
                for (int i = buttons.Length - 1; i >= 0; i--)
                {
                    buttonPanel.Controls.Add(new Button { Text = buttons[i].Text, DialogResult = buttons[i].Result, AutoSize = true });
                }
                layout.Controls.Add(buttonPanel);
                form.Controls.Add(layout);
                // Controls[Count - 1] is the first button given and Controls[0] the last, so Enter
                // presses the first and Esc the last; for YesLater, Enter gives Yes and Esc gives
                // No.
                form.AcceptButton = (Button)buttonPanel.Controls[buttonPanel.Controls.Count - 1];
                form.CancelButton = (Button)buttonPanel.Controls[0];
                return form.ShowDialog();
            }
        }
    }
}
