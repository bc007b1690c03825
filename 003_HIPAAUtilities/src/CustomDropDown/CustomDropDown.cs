/*
 * Opens a multiline text box in a drop-down under a DataGridView cell and writes its text back
 * into the cell when the drop-down closes. The text box starts with the text being edited, or else
 * the cell's value. The caller creates it, calls Show and disposes it; closing the drop-down is
 * what commits the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HIPAAUtilities.CustomDropDown
{
    /// <summary>
    /// A larger text box that drops down under a grid cell for editing long values; the text goes
    /// back into the cell when the drop-down closes.
    /// </summary>
    public class CustomDropDown : IDisposable
    {
        private readonly DataGridViewCell _cell;
        private readonly ToolStripDropDown _dropDown;
        private readonly TextBox _textBox;

        public CustomDropDown(DataGridViewCell cell, int maxLength)
        {
            _cell = cell;
            // The box is at least 300 pixels wide and 120 high; a null cell value gives an empty
            // string.
            _textBox = new TextBox
            {
                Multiline = true,
                ScrollBars = ScrollBars.Vertical,
                Size = new Size(Math.Max(cell.OwningColumn.Width, 300), 120),
                Text = Convert.ToString(cell.DataGridView.EditingControl?.Text ?? cell.Value)
            };
            // MaxLength is -1 for a column without a limit.
            if (maxLength > 0)
            {
                _textBox.MaxLength = maxLength;
            }
            _dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            // AutoSize is off so the host takes the text box size.
            _dropDown.Items.Add(new ToolStripControlHost(_textBox) { Padding = Padding.Empty, AutoSize = false, Size = _textBox.Size });
            _dropDown.Closed += DropDown_Closed;
        }

        public void Show()
        {
            DataGridView grid = _cell.DataGridView;
            Rectangle rect = grid.GetCellDisplayRectangle(_cell.ColumnIndex, _cell.RowIndex, false);
            _dropDown.Show(grid, rect.Left, rect.Bottom);
            _textBox.Focus();
        }

        private void DropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            DataGridView grid = _cell.DataGridView;
            if (grid == null)
            {
                return;
            }
            // While this cell is in edit mode, the text goes to the editing control, so the grid
            // commits it with the rest of the edit; otherwise it is stored straight into the cell.
            if (grid.EditingControl != null && grid.CurrentCell == _cell)
            {
                grid.EditingControl.Text = _textBox.Text;
            }
            else
            {
                _cell.Value = _textBox.Text;
            }
        }

        public void Dispose()
        {
            _dropDown.Closed -= DropDown_Closed;
            _dropDown.Dispose();
        }
    }
}
