/*
 * A toolbar control that pages through the rows of a grid exposed by an IControlWithNavigation,
 * using a 1-based position where 0 means no row is shown. Assigning CurrentControl reads the row
 * count and the control's own position. The move buttons and the position box change
 * CurrentNavigPos, then SetCurrent clears the editor, selects the grid row and calls the control's
 * LoadInfo with the position. The NewRow flag marks an unsaved new line and disables the New
 * button while set. SaveRow and DeleteLine keep the position, the count and the grid selection in
 * step after the data changes. In response mode, the New and Delete buttons are hidden.
 */
using HIPAABase.Messages;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HIPAAUtilities.ManualEntry
{
    public class CntrlAuthNavigator : UserControl
    {
        /// <summary>
        /// 1-based index of the row shown; 0 means none is selected.
        /// </summary>
        private int _currentNavigPos;
        /// <summary>
        /// Cached grid row count; only SetNavigCount refreshes it, so it goes stale after the grid
        /// changes until that runs.
        /// </summary>
        private int _countNavig;
        private IControlWithNavigation _currentControl;
        private bool _newRow;
        private readonly bool _workWithResponse;

        private IContainer components;
        private ToolStrip tsNavigator;
        private ToolStripButton tsbFirst;
        private ToolStripButton tsbPrev;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripTextBox tstCurrent;
        private ToolStripLabel tslCount;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbNext;
        private ToolStripButton tsbLast;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbDelete;

        /// <summary>
        /// Any positive position clears NewRow, which re-enables New; the text box always mirrors
        /// the value.
        /// </summary>
        public int CurrentNavigPos
        {
            get { return _currentNavigPos; }
            set
            {
                _currentNavigPos = value;
                if (CurrentNavigPos > 0)
                {
                    NewRow = false;
                }
                tstCurrent.Text = CurrentNavigPos.ToString(StringFunc.EngCulture);
            }
        }

        /// <summary>
        /// The setter calls ResetNavigation at once, so assign it only after the control's grid is
        /// filled.
        /// </summary>
        public IControlWithNavigation CurrentControl
        {
            private get { return _currentControl; }
            set
            {
                _currentControl = value;
                ResetNavigation();
            }
        }

        public bool NewRow
        {
            get { return _newRow; }
            private set
            {
                _newRow = value;
                tsbNew.Enabled = !value;
            }
        }

        public CntrlAuthNavigator(bool workWithResponse)
        {
            _workWithResponse = workWithResponse;
            InitializeComponent();
        }

        public void ResetNavigation()
        {
            SetNavigCount();
            GetCurrent();
        }

        private void TsbFirst_Click(object sender, EventArgs e)
        {
            CurrentNavigPos = 1;
            SetCurrent();
        }

        /// <summary>
        /// At position 1 the position stays put, but the row is still reloaded.
        /// </summary>
        private void TsbPrev_Click(object sender, EventArgs e)
        {
            if (CurrentNavigPos > 1)
            {
                CurrentNavigPos--;
            }
            SetCurrent();
        }

        private void TsbNext_Click(object sender, EventArgs e)
        {
            if (CurrentNavigPos < _countNavig)
            {
                CurrentNavigPos++;
            }
            SetCurrent();
        }

        private void TsbLast_Click(object sender, EventArgs e)
        {
            CurrentNavigPos = _countNavig;
            SetCurrent();
        }

        public void SetCurrent()
        {
            NewRow = false;
            try
            {
                CurrentControl.ClearControl();
                SetCurrentRow(CurrentControl.Dgv, CurrentControl.LoadInfo);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), "");
            }
        }

        /// <summary>
        /// Call after a save. For a new row it assumes the grid already holds the saved row as its
        /// last row. Example: the grid grew from 3 to 4 rows, so CurrentPos and the position become
        /// 4 and Rows[3] is selected. DoEvents lets the grid repaint before the editor is cleared
        /// and the save buttons are disabled.
        /// </summary>
        public void SaveRow()
        {
            if (CurrentControl.CurrentPos == 0 || NewRow)
            {
                CurrentControl.CurrentPos = Math.Max(CurrentControl.Dgv.RowCount, 1);
                SetNavigCount();
                CurrentNavigPos = _countNavig;
                SetNavigCntrls();
                CurrentControl.Dgv.Rows[CurrentNavigPos - 1].Selected = true;
                Application.DoEvents();
            }
            NewRow = false;
            try
            {
                CurrentControl.ClearControl();
                CurrentControl.EnableSaveBtns(false);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), "");
            }
        }

        private void SetCurrentRow(DataGridView dgv, Action<int> loadInfo)
        {
            // A position of 0, or one past the grid's end, clears the selection and loads nothing,
            // but the save buttons are still enabled.
            if (CurrentNavigPos <= 0 || dgv.RowCount < CurrentNavigPos)
            {
                dgv.ClearSelection();
            }
            else
            {
                dgv.Rows[CurrentNavigPos - 1].Selected = true;
                loadInfo(CurrentNavigPos);
            }

            CurrentControl.EnableSaveBtns(true);
        }

        /// <summary>
        /// Uses the control's own position. When it is 0, it moves to the first row if rows exist,
        /// or starts a new line if the grid is empty.
        /// </summary>
        private void GetCurrent()
        {
            CurrentNavigPos = CurrentControl.CurrentPos;
            if (CurrentNavigPos == 0 && _countNavig > 0)
            {
                CurrentNavigPos = 1;
                SetCurrent();
            }
            else if (CurrentNavigPos == 0)
            {
                TsbNew_Click(this, EventArgs.Empty);
            }
            SetNavigCntrls();
        }

        private void SetNavigCount()
        {
            _countNavig = CurrentControl.Dgv.RowCount;
            CurrentControl.EnableSaveBtns(_countNavig > 0);
        }

        /// <summary>
        /// Only the upper bound is checked, so 0 passes and later clears the selection.
        /// </summary>
        private bool CheckMax(uint num, out int max)
        {
            max = CurrentControl.Dgv.RowCount;
            return num > max;
        }

        /// <summary>
        /// Needs a selected row and a Yes answer. The control deletes its record, then the grid row
        /// at position minus one is removed. The finally block runs even after the return in try:
        /// for example, deleting row 5 of 5 leaves 4 rows, so the position drops to 4 and that row
        /// loads. On error the table is refilled and the position reset to 0.
        /// </summary>
        public void DeleteLine()
        {
            if (CurrentControl.Dgv.SelectedRows.Count == 0)
            {
                HIPAAMessageBox.ShowWarning("No line is selected", "No lines");
                return;
            }

            if (HIPAAMessageBox.ShowConfirmation("Do you really want to delete line?", "Delete", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            try
            {
                CurrentControl.ClearControl();

                CurrentControl.DeleteRow(CurrentNavigPos);

                CurrentControl.Dgv.Rows.Remove(CurrentControl.Dgv.Rows[CurrentNavigPos - 1]);
                return;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Delete line");
                CurrentControl.FillTable();
                CurrentNavigPos = 0;
            }
            finally
            {
                SetNavigCount();
                if (_countNavig < CurrentNavigPos && CurrentNavigPos > 0)
                {
                    CurrentNavigPos--;
                }
                SetCurrent();
                SetNavigCntrls();

                if (CurrentNavigPos == 0)
                {
                    CurrentControl.EnableSaveBtns(false);
                }
            }
        }

        public void ChooseLastLine()
        {
            SetNavigCount();
            CurrentNavigPos = _countNavig;
            SetCurrent();
            SetNavigCntrls();
        }

        public void SetNavigCntrls()
        {
            // The label text comes from the template in Tag ("of {0} {1}"), so 4 rows become "of
            // 4" followed by EntitiesName.
            tslCount.Text = string.Format(tslCount.Tag.ToString(), _countNavig, CurrentControl.EntitiesName);

            // True only when the grid has rows; the navigation, position and delete controls are
            // enabled only then.
            bool isNull = _countNavig > 0;
            tstCurrent.Enabled = isNull;
            tsbFirst.Enabled = isNull;
            tsbPrev.Enabled = isNull;
            tsbNext.Enabled = isNull;
            tsbLast.Enabled = isNull;
            tsbDelete.Enabled = isNull;

            tsbDelete.Visible = !_workWithResponse;
            tsbNew.Visible = !_workWithResponse;
        }

        private void TstCurrent_Validated(object sender, EventArgs e)
        {
            SetCurrent();
        }

        /// <summary>
        /// Text that is not a number, or is above the row count, cancels validation and restores
        /// the position through GetCurrent. A valid number becomes the position, and the Validated
        /// handler then loads it.
        /// </summary>
        private void TstCurrent_Validating(object sender, CancelEventArgs e)
        {
            if (!uint.TryParse(tstCurrent.Text, System.Globalization.NumberStyles.Integer,
                StringFunc.EngCulture, out uint increase))
            {
                HIPAAMessageBox.ShowWarning(string.Format("The value '{0}' was not recognized as a number", tstCurrent.Text), "");
                e.Cancel = true;
                GetCurrent();
                return;
            }

            if (CheckMax(increase, out int max))
            {
                HIPAAMessageBox.ShowWarning(string.Format("The value should be less or equal to {0}.", max), "");
                e.Cancel = true;
                GetCurrent();
                return;
            }

            CurrentNavigPos = (int)increase;
        }

        private void TstCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same validate-then-load steps without focus leaving the box.
            if (e.KeyChar == '\r')
            {
                var x = new CancelEventArgs();
                TstCurrent_Validating(sender, x);
                if (!x.Cancel)
                {
                    TstCurrent_Validated(sender, new EventArgs());
                }
            }
        }

        private void TsbNew_Click(object sender, EventArgs e)
        {
            NewLine();
        }

        /// <summary>
        /// Setting CurrentPos to 0 makes the next SaveRow treat the save as a new row; the
        /// navigator position itself is left unchanged.
        /// </summary>
        public void NewLine()
        {
            CurrentControl.ClearControl();
            CurrentControl.Dgv.ClearSelection();

            CurrentControl.CurrentPos = 0;

            CurrentControl.EnableSaveBtns(true);
            NewRow = true;
        }

        private void TsbDelete_Click(object sender, EventArgs e)
        {
            DeleteLine();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CntrlAuthNavigator));
            tsNavigator = new ToolStrip();
            tsbFirst = new ToolStripButton();
            tsbPrev = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            tstCurrent = new ToolStripTextBox();
            tslCount = new ToolStripLabel();
            toolStripSeparator5 = new ToolStripSeparator();
            tsbNext = new ToolStripButton();
            tsbLast = new ToolStripButton();
            toolStripSeparator6 = new ToolStripSeparator();
            tsbNew = new ToolStripButton();
            tsbDelete = new ToolStripButton();
            tsNavigator.SuspendLayout();
            SuspendLayout();

            tsNavigator.Items.AddRange(new ToolStripItem[]
            {
                tsbFirst,
                tsbPrev,
                toolStripSeparator4,
                tstCurrent,
                tslCount,
                toolStripSeparator5,
                tsbNext,
                tsbLast,
                toolStripSeparator6,
                tsbNew,
                tsbDelete
            });
            tsNavigator.Location = new Point(0, 0);
            tsNavigator.Name = "tsNavigator";
            tsNavigator.Size = new Size(854, 25);
            tsNavigator.Stretch = true;
            tsNavigator.TabIndex = 6;
            tsNavigator.Text = "Navigator";

            tsbFirst.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbFirst.Image = (Image)resources.GetObject("tsbFirst.Image");
            tsbFirst.Name = "tsbFirst";
            tsbFirst.RightToLeftAutoMirrorImage = true;
            tsbFirst.Size = new Size(23, 22);
            tsbFirst.Text = "Move first";
            tsbFirst.Click += TsbFirst_Click;

            tsbPrev.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPrev.Image = (Image)resources.GetObject("tsbPrev.Image");
            tsbPrev.Name = "tsbPrev";
            tsbPrev.RightToLeftAutoMirrorImage = true;
            tsbPrev.Size = new Size(23, 22);
            tsbPrev.Text = "Move previous";
            tsbPrev.Click += TsbPrev_Click;

            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);

            tstCurrent.AccessibleName = "Position";
            tstCurrent.AutoSize = false;
            tstCurrent.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            tstCurrent.Name = "tstCurrent";
            tstCurrent.Size = new Size(50, 23);
            tstCurrent.Text = "0";
            tstCurrent.ToolTipText = "Current position";
            tstCurrent.KeyPress += TstCurrent_KeyPress;
            tstCurrent.Validating += TstCurrent_Validating;
            tstCurrent.Validated += TstCurrent_Validated;

            tslCount.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            tslCount.Name = "tslCount";
            tslCount.Size = new Size(55, 22);
            tslCount.Tag = "of {0} {1}";
            tslCount.Text = "of {0} {1}";
            tslCount.ToolTipText = "Total number of items";

            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(6, 25);

            tsbNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbNext.Image = (Image)resources.GetObject("tsbNext.Image");
            tsbNext.Name = "tsbNext";
            tsbNext.RightToLeftAutoMirrorImage = true;
            tsbNext.Size = new Size(23, 22);
            tsbNext.Text = "Move next";
            tsbNext.Click += TsbNext_Click;

            tsbLast.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbLast.Image = (Image)resources.GetObject("tsbLast.Image");
            tsbLast.Name = "tsbLast";
            tsbLast.RightToLeftAutoMirrorImage = true;
            tsbLast.Size = new Size(23, 22);
            tsbLast.Text = "Move last";
            tsbLast.Click += TsbLast_Click;

            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(6, 25);

            tsbNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbNew.Image = (Image)resources.GetObject("tsbNew.Image");
            tsbNew.Name = "tsbNew";
            tsbNew.RightToLeftAutoMirrorImage = true;
            tsbNew.Size = new Size(23, 22);
            tsbNew.Text = "Add new";
            tsbNew.Click += TsbNew_Click;

            tsbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbDelete.Image = (Image)resources.GetObject("tsbDelete.Image");
            tsbDelete.Name = "tsbDelete";
            tsbDelete.RightToLeftAutoMirrorImage = true;
            tsbDelete.Size = new Size(23, 22);
            tsbDelete.Text = "Delete";
            tsbDelete.Click += TsbDelete_Click;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tsNavigator);
            Name = "CntrlAuthNavigator";
            Size = new Size(854, 28);
            tsNavigator.ResumeLayout(false);
            tsNavigator.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
