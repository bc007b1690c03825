/*
 * Draws text over progress bars, resets input controls inside a container, checks whether a
 * container holds user input, and turns row adding in a grid on or off by row count.
 * ClearContainer walks child controls recursively, going into tab pages, group boxes, panels and
 * any control that has children, while ContainerCntrlHasNoInfo looks only at direct children. The
 * methods are static and keep no shared state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HIPAABase.Messages;
using HipaaCustomControls;

namespace HIPAAUtilities
{
    public class ControlUtil
    {
        /// <summary>
        /// Draws once on a temporary Graphics from the hosted control, so the text lasts only until
        /// the bar repaints and must be drawn again after each update. A location of 1 puts the
        /// text 5 pixels from the left edge. Any other value centres it horizontally, for example a
        /// width of 200 and a text width of 40 gives x = 100 - 20 = 80. Vertical placement is
        /// always centred.
        /// </summary>
        public static void SetToolStripProgressBarText(ToolStripProgressBar toolStripProgressBar,
            string text, int location, Color textColor, Font textFont)
        {
            if (toolStripProgressBar == null)
            {
                throw new ArgumentException("Null Target");
            }

            // The share is truncated to an int. Example: Minimum 0, Maximum 200, Value 50 gives
            // 50/200*100 = "25%", and Value 1 of Maximum 3 gives 33.3, shown as "33%".
            if (string.IsNullOrEmpty(text))
            {
                //Show percentage.
                text = (int) ((double) (toolStripProgressBar.Value - toolStripProgressBar.Minimum)/
                              (toolStripProgressBar.Maximum - toolStripProgressBar.Minimum)*100) + "%";
            }
            //Draw text into the middle of the target progress bar.
            using (var g = toolStripProgressBar.Control.CreateGraphics())
                g.DrawString(text, textFont,
                    new SolidBrush(textColor),
                    new PointF(location == 1
                        ? 5
                        : (toolStripProgressBar.Width/2f) - g.MeasureString(text, textFont).Width/2,
                        (toolStripProgressBar.Height/2f) - g.MeasureString(text, textFont).Height/2));
        }

        /// <summary>
        /// Works the same way as SetToolStripProgressBarText, but draws on the ProgressBar itself
        /// rather than on a hosted control.
        /// </summary>
        public static void SetProgressBarText(ProgressBar progressBar,
            string text, int location, Color textColor, Font textFont)
        {
            if (progressBar == null)
            {
                throw new ArgumentException("Null Target");
            }

            if (string.IsNullOrEmpty(text))
            {
                //Show percentage.
                text = (int) ((double) (progressBar.Value - progressBar.Minimum)/
                              (progressBar.Maximum - progressBar.Minimum)*100) + "%";
            }
            //Draw text into the middle of the target progress bar.
            using (var g = progressBar.CreateGraphics())
                g.DrawString(text, textFont,
                    new SolidBrush(textColor),
                    new PointF(location == 1
                        ? 5
                        : (progressBar.Width/2f) - g.MeasureString(text, textFont).Width/2,
                        (progressBar.Height/2f) - g.MeasureString(text, textFont).Height/2));
        }

        /// <summary>
        /// Text boxes and masked inputs are emptied, check boxes unchecked and combo selections
        /// removed. Grid rows and list items are removed rather than blanked.
        /// </summary>
        public static void ClearContainer(Control grp)
        {
            try
            {
                foreach (Control control in grp.Controls)
                {
                    if (control is TextBox)
                    {
                        var box = (TextBox)control;
                        // A read-only text box keeps its text unless its Tag's string form is
                        // exactly "Clear".
                        if (!box.ReadOnly || (box.Tag != null && box.Tag.ToString() == "Clear"))
                            control.Text = "";
                        continue;
                    }
                    if (control is CheckBox)
                    {
                        var check = (CheckBox)control;
                        check.Checked = false;
                        continue;
                    }
                    if (control is ComboBox)
                    {
                        var combo = (ComboBox)control;
                        combo.SelectedIndex = -1;
                        continue;
                    }
                    if (control is DataGridView)
                    {
                        var dgv = (DataGridView)control;
                        dgv.Rows.Clear();
                        continue;
                    }
                    if (control is ListView)
                    {
                        var lv = (ListView)control;
                        lv.Items.Clear();
                        continue;
                    }
                    if (control is TabControl)
                    {
                        TabControl tc = (TabControl)control;
                        // Each tab page is cleared as its own container, so every page is reset,
                        // not only the visible one.
                        foreach (TabPage page in tc.TabPages)
                            ClearContainer(page);
                        continue;
                    }
                    // These checks compare exact types, so a subclass of MaskedTextBox or GroupBox
                    // goes to the children check instead.
                    if (control.GetType() == typeof(MaskedTextBox) || control.GetType() == typeof(DatePickerWithNull))
                        control.Text = "";
                    else if (control.GetType() == typeof(GroupBox) || control.GetType() == typeof(Panel))
                        ClearContainer(control);
                    else if (control.Controls.Count > 0)
                        ClearContainer(control);
                }
            }
            catch (Exception e)
            {
                // An exception ends the loop for this container level, and controls cleared before
                // it stay cleared. A nested call reports its own error under the nested control's
                // name.
                HIPAAMessageBox.ShowError(e.Message, "Clear form " + grp.Name);
            }
        }

        /// <summary>
        /// Returns true only when no direct child holds input. Children nested in panels or group
        /// boxes are not inspected. Read-only boxes and check boxes are ignored.
        /// </summary>
        public static bool ContainerCntrlHasNoInfo(Control grp)
        {
            foreach (Control control in grp.Controls)
            {
                if (control is TextBox)
                {
                    TextBox box = (TextBox)control;
                    if (!box.ReadOnly && !string.IsNullOrEmpty(box.Text))
                        return false;
                    continue;
                }
                if (control is MaskedTextBox)
                {
                    MaskedTextBox box = (MaskedTextBox)control;
                    if (!box.ReadOnly && !string.IsNullOrEmpty(box.Text))
                        return false;
                    continue;
                }
                // The date picker counts as filled whenever its Text is non-empty, whatever its
                // read-only state.
                if (control.GetType() == typeof (DatePickerWithNull))
                    if (!string.IsNullOrEmpty(control.Text))
                        return false;
                     else
                        continue;
                // Any selected item, even one that looks blank, counts as input.
                if (control is ComboBox)
                {
                    ComboBox combo = (ComboBox)control;
                    if (combo.SelectedIndex != -1)
                        return false;
                }
            }
            return true;
        }

        public static void AllowEditInDataGridView(DataGridView dgv, int maxLinesCount)
        {
            // Rows.Count includes the new-row placeholder while AllowUserToAddRows is on, so the
            // placeholder is left out of the count. Example: maxLinesCount 3 with 3 data rows plus
            // the placeholder gives 3 data rows, which turns adding off. With adding off, there are
            // still 3 data rows, so it stays off.
            dgv.AllowUserToAddRows = dgv.Rows.Count - (dgv.NewRowIndex >= 0 ? 1 : 0) < maxLinesCount;
        }
    }
}
