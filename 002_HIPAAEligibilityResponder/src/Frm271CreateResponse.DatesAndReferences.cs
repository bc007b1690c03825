/*
 * Handles the date and reference-qualifier parts of the 271 response editor form. There are two
 * date editors side by side: the QR controls write to HandlerEligibility.CurrentItem at benefit
 * index 1, and the others write to _tempItem at _tempBenefit. Each date entry is three parallel
 * sub-values in fields 107, 108 and 109 that share one 1-based position, held in CurrentTime.
 * Reference qualifiers live in field 106 of _tempItem with three text parts per entry, and their
 * position is held in _currentRef. A grid cell click loads an entry and sets an edit flag so the
 * add button saves in place; otherwise the add buttons append at count + 1, and row deletions
 * remove the matching stored entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HIPAABase.Messages;
using HIPAAUtilities;
using DynamicArrayNamespace;

using HIPAAEligibility.Classes;

namespace HIPAAEligibilityResponder
{
    public partial class Frm271CreateResponse : Form
    {
        #region Event Handlers

        #region Date Quantifier Tab
        #region ComboBox

        // Date Type
        private void CmbDateTypeQR_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Empty text passes; otherwise the typed text must equal a whole list entry, code and
            // description together, because IndexOf compares it against the items themselves.
            // Cancelling keeps focus on the combo box.
            if (cmbDateTypeQR.Text.Trim().Length > 0 && cmbDateTypeQR.Items.IndexOf(cmbDateTypeQR.Text) < 0)
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }
        }
        #endregion

        #region TextBox

        // All Function related to date check for wrong input
        private void CmbDateType_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same rule as the QR date type box, applied to the other date editor.
            if (cmbDateType.Text.Trim().Length > 0 && cmbDateType.Items.IndexOf(cmbDateType.Text) < 0)
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }
        }

        /// <summary>
        /// Shared check for the four date text boxes. It returns true for a blank mask and leaves
        /// the picker untouched. It returns false, with a warning, when the text does not parse or
        /// parses to DateTime.MinValue. On success the picker takes the date, which raises its
        /// ValueChanged handler and rewrites the text box in MMddyyyy form.
        /// </summary>
        private bool TxtDateValidating(MaskedTextBox txtDate, DateTimePicker dtpDate, string nameInMessage)
        {
            // A mask with no digits typed shows only separators and spaces, so trimming '/' and '
            // ' detects an empty field.
            if (txtDate.Text.Trim(new char[] { '/', ' ' }) == "") return true;

            DateTime d;
            if (!DateTime.TryParse(txtDate.Text, out d) ||
                d == DateTime.MinValue)
            {
                HIPAAMessageBox.ShowWarning("Can't get date from " + nameInMessage + ". Please check input data.", "");
                return false;
            }
            dtpDate.Value = d;
            return true;
        }

        private void TxtDateFromQR_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each caller turns a false result into e.Cancel, so focus stays in the box until the
            // date is fixed or cleared.
            e.Cancel = !TxtDateValidating(txtDateFromQR, dtpDateFromQR, lblDateQR.Text);
        }

        private void TxtDateFrom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !TxtDateValidating(txtDateFrom, dtpDateFrom, lblDate.Text);
        }

        private void TxtDateToQR_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !TxtDateValidating(txtDateToQR, dtpDateToQR, "Date To");
        }

        private void TxtDateTo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !TxtDateValidating(txtDateTo, dtpDateTo, "Date To");
        }
        #endregion

        #region DateTimePicker

        private void DtpDateFromQR_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the text box in step with the picker. The add handlers store the picker's
            // date, so the text box mainly tells them whether a date was entered at all.
            txtDateFromQR.Text = dtpDateFromQR.Value.ToString("MMddyyyy");
        }

        private void DtpDateFrom_ValueChanged(object sender, EventArgs e)
        {
            txtDateFrom.Text = dtpDateFrom.Value.ToString("MMddyyyy");
        }

        private void DtpDateToQR_ValueChanged(object sender, EventArgs e)
        {
            txtDateToQR.Text = dtpDateToQR.Value.ToString("MMddyyyy");
        }

        private void DtpDateTo_ValueChanged(object sender, EventArgs e)
        {
            txtDateTo.Text = dtpDateTo.Value.ToString("MMddyyyy");
        }
        #endregion

        #region Button

        // This button is not enabled until data is entered properly
        private void BtnAddDateQR_Click(object sender, EventArgs e)
        {
            // Writes the QR date entry into HandlerEligibility.CurrentItem at benefit index 1.
            // Outside edit mode CurrentTime becomes the count of field 107 plus one, so with two
            // stored dates the new one goes to position 3. In edit mode CurrentTime keeps the
            // position set by DgvDateQR_CellClick, and that entry is overwritten. Field 107
            // receives Unidata.Field of the combo text with a space delimiter and index 1, not the
            // full display text.
            try
            {
                // This Block is to check Date Type
                if (cmbDateTypeQR.Text == "")
                {
                    HIPAAMessageBox.ShowWarning("No typeof date selected", Application.ProductName);
                    return;
                }
                // This Block is to check Date
                if (txtDateFromQR.Text.Trim(new char[] { ' ', '/' }) == "")
                {
                    HIPAAMessageBox.ShowWarning("No date selected", Application.ProductName);
                    return;
                }

                // for new Button
                if (!_editModeDateQR) CurrentTime = HandlerEligibility.CurrentItem.Value(107, 1).count + 1;

                // This is type of data like Service of Inquiry, Service of Response
                HandlerEligibility.CurrentItem.SubValue(107, 1, CurrentTime).StringValue = Unidata.Field(cmbDateTypeQR.Text, " ", 1);

                // A blank To box means a single date: 108 gets the From date as yyyyMMdd and 109
                // gets D8. Otherwise 108 gets From and To joined by '-' and 109 gets RD8, and
                // LoadDates later splits on that '-'. Both dates are read from the pickers, not
                // from the text boxes.
                if (txtDateToQR.Text.Trim(new char[] { ' ', '/' }) == "")
                {
                    // if Second from date is blank then this block activates
                    HandlerEligibility.CurrentItem.SubValue(108, 1, CurrentTime).StringValue = dtpDateFromQR.Value.ToString("yyyyMMdd");
                    HandlerEligibility.CurrentItem.SubValue(109, 1, CurrentTime).StringValue = "D8";
                }
                else
                {
                    // If it is a range of date from and to then this block activates
                    HandlerEligibility.CurrentItem.SubValue(108, 1, CurrentTime).StringValue = dtpDateFromQR.Value.ToString("yyyyMMdd") + "-" + dtpDateToQR.Value.ToString("yyyyMMdd");
                    HandlerEligibility.CurrentItem.SubValue(109, 1, CurrentTime).StringValue = "RD8";
                }
                // From here on, LoadDates and the other date and reference handlers use benefit
                // index 1 through _tempBenefit, the same index the QR writes use.
                _tempBenefit = 1;
                // The grid is redrawn from the stored entries, and then the editor returns to add
                // mode with the button disabled.
                Load_DTP_Grid(dgvDateQR, HandlerEligibility.CurrentItem);
                ClearFieldsInDTP_QR();
                _editModeDateQR = false;
                btnAddDateQR.Enabled = false;
                btnAddDateQR.Text = "Add Date";
                SwitchStateDateToQR(false);

                // Only the QR add enables btnSaveResponse; the other date add leaves it unchanged.
                btnSaveResponse.Enabled = true;
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, and any sub-values written before the
                // exception stay in the item.
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        // This button is not enabled until data is entered properly
        private void BtnAddDate_Click(object sender, EventArgs e)
        {
            // Same flow as BtnAddDateQR, but it works on _tempItem at the index held in
            // _tempBenefit.
            try
            {
                // This Block is to check Date Type
                if (cmbDateType.Text == "")
                {
                    HIPAAMessageBox.ShowWarning("No typeof date selected", Application.ProductName);
                    return;
                }
                // This Block is to check Date
                if (txtDateFrom.Text.Trim(new char[] { ' ', '/' }) == "")
                {
                    HIPAAMessageBox.ShowWarning("No date selected", Application.ProductName);
                    return;
                }

                // for new Button
                if (!_editModeDate)
                {
                    // Append position: one past the dates already stored at this benefit index.
                    CurrentTime = _tempItem.Value(107, _tempBenefit).count + 1;
                }

                // This is type of data like Service of Inquiry, Service of Response
                _tempItem.SubValue(107, _tempBenefit, CurrentTime).StringValue = Unidata.Field(cmbDateType.Text, " ", 1);

                // A blank To box gives a single D8 date; otherwise an RD8 From-To range is stored,
                // as in the QR handler.
                if (txtDateTo.Text.Trim(new char[] { ' ', '/' }) == "")
                {
                    _tempItem.SubValue(108, _tempBenefit, CurrentTime).StringValue = dtpDateFrom.Value.ToString("yyyyMMdd");
                    _tempItem.SubValue(109, _tempBenefit, CurrentTime).StringValue = "D8";
                }
                else
                {
                    _tempItem.SubValue(108, _tempBenefit, CurrentTime).StringValue =
                        dtpDateFrom.Value.ToString("yyyyMMdd") + "-" + dtpDateTo.Value.ToString("yyyyMMdd");
                    _tempItem.SubValue(109, _tempBenefit, CurrentTime).StringValue = "RD8";
                }

                Load_DTP_Grid(dgvDate, _tempItem);
                ClearFieldsInDTP();
                _editModeDate = false;
                btnAddDate.Enabled = false;
                btnAddDate.Text = "Add Date";
                SwitchStateDateTo(false);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }

        }
        #endregion

        #region DataGridView
        // This function is to edit data
        private void DgvDateQR_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only column 2 starts an edit. Grid rows are zero-based while stored positions
                // are 1-based, so row 0 maps to position 1.
                if (e.ColumnIndex == 2)
                {
                    // Position of the date in the list
                    CurrentTime = e.RowIndex + 1;
                    // cleara all data on date field
                    ClearFieldsInDTP_QR();
                    // Load data in form again
                    LoadDates(cmbDateTypeQR, dtpDateFromQR, dtpDateToQR, txtDateFromQR, txtDateToQR, HandlerEligibility.CurrentItem);
                    // With edit mode on, BtnAddDateQR overwrites position CurrentTime instead of
                    // appending.
                    _editModeDateQR = true;
                    btnAddDateQR.Text = @"Save";
                    btnAddDateQR.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }

        }
        // This function is to edit data
        private void DgvDate_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same edit setup for the other date grid, reading from _tempItem.
                if (e.ColumnIndex == 2)
                {
                    // Position of the date in the list
                    CurrentTime = e.RowIndex + 1;
                    // cleara all data on date field
                    ClearFieldsInDTP();
                    // Load data in form again
                    LoadDates(cmbDateType, dtpDateFrom, dtpDateTo, txtDateFrom, txtDateTo, _tempItem);
                    _editModeDate = true;
                    btnAddDate.Text = @"Save";
                    btnAddDate.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }
        // This Function is to wright data while editing
        private void LoadDates(ComboBox cmbDateQual, DateTimePicker dateFrom, DateTimePicker dateTo, MaskedTextBox strDateFrom, MaskedTextBox strDateTo, DynamicArray item)
        {
            // Reads entry CurrentTime at _tempBenefit from the given item. GetComboBoxIndex turns
            // the stored type code into a list position, and a result of -1 leaves the box
            // unselected.
            cmbDateQual.SelectedIndex = StringFunc.GetComboBoxIndex(item.SubValue(107, _tempBenefit, CurrentTime).StringValue, cmbDateType);
            if (cmbDateQual.SelectedIndex > -1)
                cmbDateQual.Text = cmbDateQual.SelectedItem.ToString();

            // if date is in rang format is date one then date two use split to divide a string bases on character - to break the string
            var strArrDate = StringFunc.DateFormat(item.SubValue(108, _tempBenefit, CurrentTime).StringValue,
                item.SubValue(109, _tempBenefit, CurrentTime).StringValue).Split('-');
            // StringFunc.DateFormat builds a string from the stored date and its D8/RD8 code.
            // Splitting it on '-' gives one part for a single date and two for a range. A part
            // that fails to parse, or gives MinValue, is skipped and leaves its picker and text
            // box as they were.
            DateTime d;
            if (strArrDate.Length > 0)
                if (DateTime.TryParse(strArrDate[0], out d) && d != DateTime.MinValue)
                {
                    dateFrom.Value = d;
                    strDateFrom.Text = dateFrom.Value.ToString("MMddyyyy");
                }

            // The To controls are filled only for a range, so a single date leaves the To box
            // blank and a later save stores D8 again.
            if (strArrDate.Length > 1)
                if (DateTime.TryParse(strArrDate[1], out d) && d != DateTime.MinValue)
                {
                    dateTo.Value = d;
                    strDateTo.Text = dateTo.Value.ToString("MMddyyyy");
                }
        }
        // This is to delete a row
        private void DgvDate_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Grid rows mirror stored positions, so row index + 1 is the position removed. All
                // three fields lose the same position, which keeps type, date and format aligned
                // for the entries that follow.
                var index = e.Row.Index + 1;
                _tempItem.Remove(107, _tempBenefit, index);
                _tempItem.Remove(108, _tempBenefit, index);
                _tempItem.Remove(109, _tempBenefit, index);
                btnSaveResponse.Enabled = true;
            }
            catch (Exception ex)
            {
                // Cancelling on failure keeps the grid row, so the grid still shows an entry that
                // the item still holds.
                LogEligibility.Instance.ErrorMessage(ex.Message);
                e.Cancel = true;
            }
        }

        private void DgvDateQR_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Same removal for the QR grid at benefit index 1; unlike the other grid, it does
                // not enable btnSaveResponse.
                var index = e.Row.Index + 1;
                HandlerEligibility.CurrentItem.Remove(107, 1, index);
                HandlerEligibility.CurrentItem.Remove(108, 1, index);
                HandlerEligibility.CurrentItem.Remove(109, 1, index);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
                e.Cancel = true;
            }
        }
        #endregion
        #endregion

        #region Reference Qualifier Tab
        #region ComboBox
        // this function is to load all Reference qualifier when Form is being loaded
        private void BindRefrence()
        {
            // Appends to the list without clearing it first, so a second call would list every
            // entry twice.
            try
            {
                // This Items are from reference qualifier list
                cmbRef.Items.Add("18" + "   " + "Plan Number");
                cmbRef.Items.Add("1L" + "   " + "Group or Policy Number");
                cmbRef.Items.Add("1W" + "   " + "Member Identification Number");
                cmbRef.Items.Add("49" + "   " + "Family Unit Number");
                cmbRef.Items.Add("6P" + "   " + "Group Number");
                cmbRef.Items.Add("9F" + "   " + "Referral Number");

                //if For old 270 Version
                if (HandlerEligibility.version.Contains("4010"))
                {
                    // A version string containing 4010 gets A6; any other version gets ALS, CLI
                    // and FO instead.
                    cmbRef.Items.Add("A6" + "   " + "Employee Identification Number");
                }
                else
                {// else for new 270 Version
                    // Three-letter codes are padded with two spaces and two-letter codes with
                    // three, so the descriptions line up. CmbRef_Validating requires typed text to
                    // match one of these strings exactly.
                    cmbRef.Items.Add("ALS" + "  " + "Alternative List ID");
                    cmbRef.Items.Add("CLI" + "  " + "Coverage List ID");
                    cmbRef.Items.Add("FO" + "   " + "Drug Formulary Number");
                }
                cmbRef.Items.Add("F6" + "   " + "Health Insurance Claim (HIC) Number");
                cmbRef.Items.Add("G1" + "   " + "Prior Authorization Number");
                cmbRef.Items.Add("IG" + "   " + "Insurance Policy Number");
                cmbRef.Items.Add("N6" + "   " + "Plan Network Identification Number");
                cmbRef.Items.Add("NQ" + "   " + "Medicaid Recipient Identification Number");

            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        #endregion

        #region Methods

        // Function to load the selected reference into the fields
        private void Load_REF()
        {
            try
            {
                // Reads the qualifier code, ID and description from parts 1 to 3 of reference
                // _currentRef. If the code matches no list entry, SelectedIndex is -1 and
                // SelectedItem is null, so the next line throws. The catch then logs it, and the
                // ID and description are not loaded.
                cmbRef.SelectedIndex = StringFunc.GetComboBoxIndex(_tempItem.TextValue(106, _tempBenefit, _currentRef, 1), cmbRef);
                cmbRef.Text = cmbRef.SelectedItem.ToString();
                txtID.Text = _tempItem.TextValue(106, _tempBenefit, _currentRef, 2);
                txtDescription.Text = _tempItem.TextValue(106, _tempBenefit, _currentRef, 3);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void ClearFieldsRef()
        {
            try
            {
                // Resets the reference editor to add mode; BtnAddRef_Click calls this after each
                // save.
                cmbRef.SelectedIndex = -1;
                txtID.Text = "";
                txtDescription.Text = "";
                // make button disable 
                btnAddRef.Enabled = false;
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }
        // This function is to grab all reference data to grid
        private void Load_REF_Grid()
        {
            try
            {
                // Rebuilds the grid from scratch with one row per stored reference. The count
                // comes from field 106 at _tempBenefit, and positions 1 to count map to rows 0 to
                // count-1.
                dgvQualifier.Rows.Clear();
                var rowCount = _tempItem.Value(106, _tempBenefit).count;
                for (var i = 0; i < rowCount; i++)
                {
                    dgvQualifier.Rows.Add();
                    dgvQualifier.Rows[i].Cells[0].Value = _tempItem.TextValue(106, _tempBenefit, i + 1, 1);
                    dgvQualifier.Rows[i].Cells[1].Value = _tempItem.TextValue(106, _tempBenefit, i + 1, 2);
                    dgvQualifier.Rows[i].Cells[2].Value = _tempItem.TextValue(106, _tempBenefit, i + 1, 3);
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        #endregion

        #region TextBox

        // Check that the reference qualifier is a value from the list
        private void CmbRef_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Empty text passes and still enables the add button; BtnAddRef_Click then rejects an
            // empty qualifier.
            if (cmbRef.Text.Trim().Length > 0 && cmbRef.Items.IndexOf(cmbRef.Text) < 0)
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
                return;
            }

            btnAddRef.Enabled = true;
        }
        #endregion

        #region DataGridView
        // This function is to edit of all reference data 
        private void DgvQualifier_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 3 starts an edit in this grid. The row's 1-based position goes into
                // _currentRef, which both Load_REF and the next save use.
                if (e.ColumnIndex == 3)
                {
                    _currentRef = e.RowIndex + 1;
                    Load_REF();
                    _editModeRef = true;
                    btnAddRef.Text = @"Save";
                    btnAddRef.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }
        // Button to add all changes in Reference List
        private void BtnAddRef_Click(object sender, EventArgs e)
        {
            try
            {
                // A qualifier and a non-blank ID are required; the description is optional.
                if (cmbRef.Text == "")
                {
                    HIPAAMessageBox.ShowWarning("Please give Eligibility Information", Application.ProductName);
                    return;
                }
                if (txtID.Text.Trim() == "")
                {
                    HIPAAMessageBox.ShowWarning("Please enter ID", Application.ProductName);
                    return;
                }
                if (!_editModeRef)
                {
                    // Appending uses count + 1; in edit mode _currentRef still holds the position
                    // set by DgvQualifier_CellClick.
                    _currentRef = _tempItem.Value(106, _tempBenefit).count + 1;
                }

                _tempItem.TextValue(106, _tempBenefit, _currentRef, 1).StringValue = Unidata.Field(cmbRef.Text, " ", 1);
                _tempItem.TextValue(106, _tempBenefit, _currentRef, 2).StringValue = txtID.Text;
                // Part 3 is written only when it is non-blank, so clearing the description while
                // editing leaves the old stored description in place.
                if (txtDescription.Text.Trim() != "")
                {
                    _tempItem.TextValue(106, _tempBenefit, _currentRef, 3).StringValue = txtDescription.Text;
                }

                Load_REF_Grid();
                ClearFieldsRef();
                _editModeRef = false;
                btnAddRef.Text = @"Add";
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        // this function is to delete a row from the reference qualifier table
        private void DgvQualifier_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                var index = e.Row.Index + 1;

                // Removes the whole reference at the row's 1-based position, with all three parts
                // together.
                _tempItem.Remove(106, _tempBenefit, index);

            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
                e.Cancel = true;
            }
        }
        #endregion

        #endregion

        #region Message
        // this is to show how many characters of the message remain
        private void TxtMessage_TextChanged(object sender, EventArgs e)
        {
            // Shows 265 minus the current length; for example, 200 typed characters shows 65
            // remaining.
            groupBox2.Text = $@"Eligibility Message (265 characters max, {265 - txtMessage.TextLength} remaining)";
        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only on an explicit dispose; the base
            // Form handles its own resources after that.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
