/*
 * Every public method ends in ShowBox, which builds a new modal form on each call and disposes it
 * when ShowDialog returns. The form holds the image chosen by IconImage, the text, one LinkLabel
 * per link and a button row built from Results. The result is the DialogResult of the button used
 * to close it. The void helpers discard it, and the methods without links pass an empty array. A
 * link click goes to OpenLink, which reports its own errors.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using HIPAABase.Properties;

namespace HIPAABase.Messages
{
    /// <summary>
    /// The suite's message box: the message beside an icon from the resources, optional links
    /// under it, and a row of buttons. Returns the button pressed.
    /// </summary>
    public static class HIPAAMessageBox
    {
        public static DialogResult Show(string text, string caption, HIPAAMessageIcons icon)
        {
            // The empty array means no link labels are added.
            return ShowBox(text, caption, icon, MessageBoxButtons.OK, new string[0]);
        }

        public static DialogResult ShowDialog(string text, string caption, string[] links, HIPAAMessageIcons icon)
        {
            return ShowBox(text, caption, icon, MessageBoxButtons.OK, links);
        }

        /// <summary>
        /// Like the other void helpers, it drops the result because only OK can be pressed.
        /// </summary>
        public static void ShowError(string text, string caption = "Error")
        {
            Show(text, caption, HIPAAMessageIcons.Error);
        }

        public static void ShowWarning(string text, string caption = "Warning")
        {
            Show(text, caption, HIPAAMessageIcons.Warning);
        }

        public static void ShowInformation(string text, string caption = "Information")
        {
            Show(text, caption, HIPAAMessageIcons.Information);
        }

        public static void ShowSuccess(string text, string caption)
        {
            Show(text, caption, HIPAAMessageIcons.OK);
        }

        /// <summary>
        /// The default YesNo makes Yes the Enter key and No the Escape key, as traced at the
        /// AcceptButton assignment below.
        /// </summary>
        public static DialogResult ShowConfirmation(string text, string caption = "Confirmation", MessageBoxButtons buttons = MessageBoxButtons.YesNo)
        {
            return ShowBox(text, caption, HIPAAMessageIcons.Question, buttons, new string[0]);
        }

        private static DialogResult ShowBox(string text, string caption, HIPAAMessageIcons icon, MessageBoxButtons buttons, string[] links)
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

                var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(12) };
                var image = IconImage(icon);
                // When IconImage returns null, no PictureBox is added at all.
                if (image != null)
                    layout.Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.AutoSize }, 0, 0);
                layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(520, 0) }, 1, 0);

                foreach (var link in links)
                {
                    var linkLabel = new LinkLabel { Text = link, AutoSize = true };
                    // The lambda captures the loop variable; foreach gives each iteration its own
                    // copy, so each label opens its own link.
                    linkLabel.LinkClicked += (sender, e) => OpenLink(link);
                    layout.Controls.Add(linkLabel, 1, layout.RowCount++);
                }

                var buttonPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
                var results = Results(buttons);
                // Buttons are added last result first into a right-to-left flow, so they read left
                // to right in Results order: for YesNoCancel, Yes No Cancel.
                for (var i = results.Length - 1; i >= 0; i--)
                    buttonPanel.Controls.Add(new Button { Text = results[i].ToString(), DialogResult = results[i] });
                layout.Controls.Add(buttonPanel, 1, layout.RowCount++);

                form.Controls.Add(layout);
                // Controls[Count - 1] is the first result and Controls[0] the last: YesNo gives
                // Enter Yes and Escape No, YesNoCancel gives Enter Yes and Escape Cancel, and
                // plain OK makes both OK.
                form.AcceptButton = (Button)buttonPanel.Controls[buttonPanel.Controls.Count - 1];
                form.CancelButton = (Button)buttonPanel.Controls[0];
                // Returns the pressed button's DialogResult.
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// Only OKCancel, YesNo and YesNoCancel are mapped; any other value, such as RetryCancel or
        /// AbortRetryIgnore, falls back to a single OK button.
        /// </summary>
        private static DialogResult[] Results(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                default:
                    return new[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// Warning and Exclamation share one image; a value not listed returns null.
        /// </summary>
        private static Image IconImage(HIPAAMessageIcons icon)
        {
            switch (icon)
            {
                case HIPAAMessageIcons.OK:
                    return Resources.Yes;
                case HIPAAMessageIcons.Error:
                    return Resources.error;
                case HIPAAMessageIcons.NoConnection:
                    return Resources.NoConnection;
                case HIPAAMessageIcons.RevokedKey:
                    return Resources.Revoked;
                case HIPAAMessageIcons.Information:
                    return Resources.information;
                case HIPAAMessageIcons.Question:
                    return Resources.question;
                case HIPAAMessageIcons.Warning:
                case HIPAAMessageIcons.Exclamation:
                    return Resources.warning;
                default:
                    return null;
            }
        }

        private static void OpenLink(string link)
        {
            try
            {
                // Every emailto: in the string becomes mailto: before Process.Start gets it.
                Process.Start(link.Replace("emailto:", "mailto:"));
            }
            catch (Exception ex)
            {
                // Uses the standard MessageBox, because the failure belongs to this class's own
                // dialog.
                MessageBox.Show(ex.Message, ex.GetType().ToString());
            }
        }
    }
}
