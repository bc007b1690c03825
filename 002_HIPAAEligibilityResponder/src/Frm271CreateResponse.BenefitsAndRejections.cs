/*
 * Edits the benefit, rejection, quick-response and date parts of an eligibility response held in
 * HandlerEligibility.CurrentItem. CurrentItem is a DynamicArray addressed by numbered fields: a
 * value position is a benefit number and its subvalues are that benefit's parts. Benefits go into
 * field 104 (codes) and field 103 (message) at HandlerEligibility.CurrentBenefit, which is the
 * next free position or, after a grid double-click sets _editMode, the row being edited.
 * Rejections are staged as dgvRejection rows tagged with the loop in mLoop, and only BtnSave_Click
 * writes them into fields 99, 100 and 101. The quick-response tab stores a yes/no answer as
 * benefit 1, with _createResponse stopping the radio handlers from writing while the saved state
 * is loaded. Most handlers catch exceptions and log them through LogEligibility, and most
 * successful edits enable btnSaveResponse.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using HIPAABase.Messages;
using HIPAAUtilities;
using DynamicArrayNamespace;
using HIPAAEligibility.Classes;

namespace HIPAAEligibilityResponder
{
     public partial class Frm271CreateResponse : Form
    {


        #region BenefitEvents
        /// <summary>
        /// Writes the benefit form into benefit position CurrentBenefit of the current item, then
        /// refreshes the grid and resets the form for the next entry. Combo and text entries are
        /// passed through Unidata.Field with a space and 1, keeping their first space-delimited
        /// token, so a combo item shaped as a code followed by its description is stored as the
        /// code alone. An exception is only logged, and subvalues written before it stay in the
        /// item.
        /// </summary>
        private void BtnAddBenifit_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the eligibility status is required. Every other part may be blank and is
                // then stored as an empty or first-token value.
                if (cmbEligibility.Text =="" )
                {
                    HIPAAMessageBox.ShowWarning("Please give at least Eligibility Status Information", Application.ProductName);
                    return;
                }

                // In add mode the benefit is appended. With 2 benefits already in field 104,
                // CurrentBenefit becomes 3. In edit mode the position chosen by
                // DgvBenifits_DoubleClick is overwritten instead.
                if (!_editMode)
                { 
                    HandlerEligibility.CurrentBenefit = HandlerEligibility.CurrentItem.Field(104).count + 1;
                }
               
                // Field 103 holds the free-text message for the same benefit position, stored in
                // upper case and not reduced to a token.
                HandlerEligibility.CurrentItem.SubValue(103, HandlerEligibility.CurrentBenefit,1).StringValue=txtMessage.Text.ToUpper();
                // Subvalues 1 to 13 of field 104 are the benefit's parts in a fixed order.
                // Subvalue 1 is the eligibility code and subvalue 3 the service type, which
                // BtnSave_Click and the quick response also read and write.
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,1).StringValue=Unidata.Field(cmbEligibility.Text," ",1);
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 2).StringValue = Unidata.Field(cmbCoverageLevel.Text, " ", 1);
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,3).StringValue=Unidata.Field(cmbServiceType.Text, " ", 1);
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,4).StringValue=Unidata.Field(cmbInsuranceType.Text, " ", 1);
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,5).StringValue=txtPlanCoverage.Text.Trim();
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,6).StringValue=Unidata.Field(cmbTimePeriod.Text, " ", 1);
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 7).StringValue = Unidata.Field(txtMoney.Text, " ", 1);
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,8).StringValue=Unidata.Field(txtPercent.Text, " ", 1);
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,9).StringValue=Unidata.Field(cmbQuantQual.Text, " ", 1);
                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,10).StringValue = Unidata.Field(txtQuantity.Text, " ", 1);

                // Authorization and plan network keep only their first character. The emptiness
                // check is needed because Substring(0,1) throws on an empty string, and when the
                // check fails the existing subvalue is left unchanged.
                if (cmbAuth.Text != "")
                    HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 11).StringValue = cmbAuth.Text.Substring(0,1);

                if (cmbPlanNetwork.Text != "")
                    HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 12).StringValue = cmbPlanNetwork.Text.Substring(0,1);

                HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,13).StringValue=Unidata.Field(txtProcCode.Text, " ", 1);
  
                // GetDataFromTempItem runs after the field 104 writes and before the grid reload,
                // with the same benefit position.
                GetDataFromTempItem(HandlerEligibility.CurrentBenefit);

                Load_Benefits_Grid();
                ClearFields();

                // Returns the form to add mode, so the next click appends a new position rather
                // than overwriting the one just edited.
                _editMode = false;
                btnAddBenifit.Enabled = true;
                btnAddBenifit.Text = "Add Benefit";
                btnSaveResponse.Enabled = true;

                SetDataInTempItem();

                // Subvalue 1 is re-read after the temp item has been copied back, and request
                // information is loaded if it is now empty.
                if (HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 1).StringValue == "")
                {
                    Load_Request_Info();
                }
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }


        /// <summary>
        /// Blanks every benefit input, including the date and reference sub-forms. SelectedIndex -1
        /// leaves each combo with no selection and empty text, so the next BtnAddBenifit_Click
        /// without a new choice is rejected by the eligibility check.
        /// </summary>
        private void ClearFields()
        {
            txtPlanCoverage.Text = "";
            txtMoney.Text = "";
            txtPercent.Text = "";  
            txtProcCode.Text = "";
            txtMessage.Text = "";
            cmbEligibility.SelectedIndex = -1;
            cmbCoverageLevel.SelectedIndex = -1;
            cmbServiceType.SelectedIndex = -1;
            cmbInsuranceType.SelectedIndex = -1;
            cmbTimePeriod.SelectedIndex = -1;
            cmbQuantQual.SelectedIndex = -1;
            cmbAuth.SelectedIndex = -1;
            cmbPlanNetwork.SelectedIndex = -1;

            ClearFieldsInDTP();
            ClearFieldsRef();
        }

        /// <summary>
        /// Switches to edit mode for the double-clicked benefit. Grid rows are zero-based and
        /// benefit positions one-based, so row 0 edits benefit 1.
        /// </summary>
        private void DgvBenifits_DoubleClick(object sender, EventArgs e)
        {
            if ((dgvBenifits.CurrentRow == null) || (dgvBenifits.CurrentRow.Index < 0))
                return;

            // With _editMode set, BtnAddBenifit_Click keeps CurrentBenefit and overwrites that
            // position when the renamed "Save Benefit" button is pressed.
            _editMode = true;
            btnAddBenifit.Text = "Save Benefit";            

            HandlerEligibility.CurrentBenefit = dgvBenifits.CurrentRow.Index + 1;
            // A position with no eligibility code is loaded through Load_Request_Info, and a
            // position with one through Load_Benefit.
            if (HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit,1).StringValue == "")
            {
                Load_Request_Info();

            }
            else
            {
                Load_Benefit();
            }
            SetDataInTempItem();
        }

        /// <summary>
        /// Removes the deleted row's benefit position, row index + 1, from each field in the array.
        /// Fields 101, 103 and 105 to 114 are included along with field 104, so the position is
        /// taken out of all of them and not only the codes.
        /// </summary>
        private void DgvBenifits_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
               

                foreach (int fld in new int[] { 104, 101, 103, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114 })
                    HandlerEligibility.CurrentItem.Remove(new int[] { fld, e.Row.Index + 1 });

                btnSaveResponse.Enabled = true;
            }
            catch (Exception xcp)
            {
                LogEligibility.Instance.ErrorMessage(xcp.Message);
                // Cancelling on failure keeps the grid row, so the grid does not lose a row the
                // item still holds.
                e.Cancel = true;
            }
        }

        private void BtnAdditional_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes the temp item and its benefit number to the provider dialog. This form
                // only enables saving when the dialog returns OK, and reads nothing back from it
                // here.
                frm271Prov frmProv = new frm271Prov(this._tempItem, this._tempBenefit);
                if (frmProv.ShowDialog() == DialogResult.OK)
                {
                    btnSaveResponse.Enabled = true;
                }

            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        private void BtnMPI_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the dialog with no data from this form, and an OK result only enables
                // saving.
                FrmMPI frmMPI= new FrmMPI();

                if (frmMPI.ShowDialog() == DialogResult.OK)
                {
                    btnSaveResponse.Enabled = true;
                }
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
            
        }



        #endregion

        #region Rejections
        /// <summary>
        /// Rejects typed text that is not exactly one of the list items. Setting Cancel keeps focus
        /// in the combo until it is fixed. Blank or whitespace-only text passes, but the lookup
        /// uses the untrimmed text, so a valid item with extra spaces around it is refused. The
        /// other combo validators below apply the same rule to their own lists.
        /// </summary>
        private void CmbEligibility_Validating(object sender, CancelEventArgs e)
        {
            if ((cmbEligibility.Text.Trim().Length > 0) && (cmbEligibility.Items.IndexOf(cmbEligibility.Text) < 0))
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }

        }

        private void CmbCoverageLevel_Validating(object sender, CancelEventArgs e)
        {
            if ((cmbCoverageLevel.Text.Trim().Length > 0) && (cmbCoverageLevel.Items.IndexOf(cmbCoverageLevel.Text) < 0))
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }
        }

        private void CmbServiceType_Validating(object sender, CancelEventArgs e)
        {
            if ((cmbServiceType.Text.Trim().Length > 0) && (cmbServiceType.Items.IndexOf(cmbServiceType.Text) < 0))
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }
        }

        private void CmbInsuranceType_Validating(object sender, CancelEventArgs e)
        {
            if ((cmbInsuranceType.Text.Trim().Length > 0) && (cmbInsuranceType.Items.IndexOf(cmbInsuranceType.Text) < 0))
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }
        }

        /// <summary>
        /// Plan network and authorization are stored as their first character only, so a list item
        /// is needed here for that character to be a meaningful code.
        /// </summary>
        private void CmbPlanNetwork_Validating(object sender, CancelEventArgs e)
        {
            if ((cmbPlanNetwork.Text.Trim().Length > 0) && (cmbPlanNetwork.Items.IndexOf(cmbPlanNetwork.Text) < 0))
            {
                e.Cancel = true;
                HIPAABase.Messages.HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }
        }

        private void CmbAuth_Validating(object sender, CancelEventArgs e)
        {
            if ((cmbAuth.Text.Trim().Length > 0) && (cmbAuth.Items.IndexOf(cmbAuth.Text) < 0))
            {
                e.Cancel = true;
                HIPAABase.Messages.HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }
        }

        private void CmbTimePeriod_Validating(object sender, CancelEventArgs e)
        {
            if ((cmbTimePeriod.Text.Trim().Length > 0) && (cmbTimePeriod.Items.IndexOf(cmbTimePeriod.Text) < 0))
            {
                e.Cancel = true;
                HIPAABase.Messages.HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }
        }

        private void CmbQuantQual_Validating(object sender, CancelEventArgs e)
        {
            if ((cmbQuantQual.Text.Trim().Length > 0) && (cmbQuantQual.Items.IndexOf(cmbQuantQual.Text) < 0))
            {
                e.Cancel = true;
                HIPAABase.Messages.HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
            }
        }

       

        /// <summary>
        /// Checks the rejection inputs and adds one row to dgvRejection. Nothing is written to the
        /// current item until BtnSave_Click.
        /// </summary>
        private void BtnAddRejection_Click(object sender, EventArgs e)
        {
            try
            {
                if (!rdbValid.Checked && !rdbInvalid.Checked)
                {
                    HIPAAMessageBox.ShowWarning("You have to determine the validity of the Request!", Application.ProductName);
                    return;
                }

                // Reason and follow-up code are required only when the request is marked valid. An
                // invalid request may be added with both left empty, except in the 2110 loops
                // checked below.
                if (rdbValid.Checked)
                {
                    if (cmbRejectReason.Text == "")
                    {
                        HIPAAMessageBox.ShowWarning("You have to assign an Adjustment Reason Group", Application.ProductName);
                        return;
                    }
                    if (cmbFollowupCode.Text == "")
                    {
                        HIPAAMessageBox.ShowWarning("You have to give an Follow-up Code", Application.ProductName);
                        return;
                    }
                }

                if (rdbDependantInformation.Checked || rdbSubInformationLevel.Checked)
                {
                    // For the 2110 loops, a warning appears when the service type or the
                    // follow-up code is empty.
                    if (cmbServiceTypeReject.Text == "" || cmbFollowupCode.Text == "")
                    {
                        HIPAAMessageBox.ShowWarning("You have to give an Eligibility Status Code", Application.ProductName);
                        return;
                    }
                }


                // The grid row is filled before the inputs are reset, because Fill_Reject_Grid
                // reads the combos and radios directly.
                Fill_Reject_Grid();
                cmbRejectReason.SelectedIndex = -1;
                cmbFollowupCode.SelectedIndex = -1;
                // When the service-type list holds a single item, Populate_Reject_cbo auto-selects
                // it, and this condition leaves that selection in place for the next rejection.
                if (cmbServiceTypeReject.Items.Count > 1 && cmbServiceTypeReject.SelectedIndex > -1)
                {
                    cmbServiceTypeReject.SelectedIndex = -1;
                }

                // Clearing both validity radios forces a fresh valid/invalid choice for every
                // added rejection.
                rdbValid.Checked = false;
                rdbInvalid.Checked = false;
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        /// <summary>
        /// The validity group is disabled until a loop radio has been chosen, because
        /// Populate_Reject_cbo sets both mLoop and the group's enabled state.
        /// </summary>
        private void TabReject_Enter(object sender, EventArgs e)
        {
            try
            {

                if (String.IsNullOrEmpty(mLoop))
                {
                    gbRejectValid.Enabled = false;
                }

                // When field 60 holds "Y", the dependent-level radios are hidden so that only
                // subscriber and higher loops can be picked.
                if (HandlerEligibility.CurrentItem.Field(60).StringValue == "Y")
                {
                    rdbDependentName.Visible = false;
                    rdbDependantInformation.Visible = false;
                }
                else
                {
                    rdbDependentName.Visible = true;
                    rdbDependantInformation.Visible = true;
                }
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }


        #region Rejections Radios
        /// <summary>
        /// Each loop radio rebuilds the reject reasons for its loop and then appends that loop's
        /// follow-up codes after the C and N added by Populate_Reject_cbo. For 2000A the list ends
        /// as C, N, P, R, S, Y. CheckedChanged also fires when a radio is cleared, so this rebuild
        /// runs on unchecking as well.
        /// </summary>
        private void RdbTopLevel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Populate_Reject_cbo("2000A");
                cmbFollowupCode.Items.Add("P   Please Resubmit Original Transaction");
                cmbFollowupCode.Items.Add("R   Resubmission Allowed");
                cmbFollowupCode.Items.Add("S   Do Not Resubmit. Inquiry Initiated to Third Party");
                cmbFollowupCode.Items.Add("Y   Do Not Resubmit: We will Hold Request and Respond Shortly");
                
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        /// <summary>
        /// 2100A has the widest follow-up list: C, N, P, R, S, W, X and Y.
        /// </summary>
        private void RdbInsuranceLevel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Populate_Reject_cbo("2100A");
                cmbFollowupCode.Items.Add("P   Please Resubmit Original Transaction");
                cmbFollowupCode.Items.Add("R   Resubmission Allowed");
                cmbFollowupCode.Items.Add("S   Do Not Resubmit. Inquiry Initiated to Third Party");
                cmbFollowupCode.Items.Add("W   Please Wait 30 Days and Resubmit");
                cmbFollowupCode.Items.Add("X   Please Wait 10 Days and Resubmit");

                cmbFollowupCode.Items.Add("Y   Do Not Resubmit: We will Hold Request and Respond Shortly");
                
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        private void RdbProviderLevel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Populate_Reject_cbo("2100B");
                cmbFollowupCode.Items.Add("R   Resubmission Allowed");
                cmbFollowupCode.Items.Add("S   Do Not Resubmit. Inquiry Initiated to Third Party");
                cmbFollowupCode.Items.Add("W   Please Wait 30 Days and resubmit");
                cmbFollowupCode.Items.Add("X   Please Wait 10 Days and Resubmit");


                cmbFollowupCode.Items.Add("Y   Do not Resubmit: We will Hold Request and Respond Shortly");
               
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        private void RdbSubscriberLevel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Populate_Reject_cbo("2100C");
                cmbFollowupCode.Items.Add("R   Resubmission Allowed");
                cmbFollowupCode.Items.Add("S   Do Not Resubmit. Inquiry Initiated to Third Party");
                cmbFollowupCode.Items.Add("W   Please Wait 30 Days and resubmit");
                cmbFollowupCode.Items.Add("X   Please Wait 10 Days and Resubmit");
                cmbFollowupCode.Items.Add("Y   Do not Resubmit: We will Hold Request and Respond Shortly");
               
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        /// <summary>
        /// The 2110 loops have no P or S follow-up code. Their list is C, N, R, W, X, Y.
        /// </summary>
        private void RdbSubInformationLevel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Populate_Reject_cbo("2110C");
                cmbFollowupCode.Items.Add("R   Resubmission Allowed");
                cmbFollowupCode.Items.Add("W   Please Wait 30 Days and resubmit");
                cmbFollowupCode.Items.Add("X   Please Wait 10 Days and Resubmit");
                cmbFollowupCode.Items.Add("Y   Do not Resubmit: We will Hold Request and Respond Shortly");
               
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        private void RdbDependentName_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Populate_Reject_cbo("2100D");
                cmbFollowupCode.Items.Add("R   Resubmission Allowed");
                cmbFollowupCode.Items.Add("S   Do Not Resubmit. Inquiry Initiated to Third Party");
                cmbFollowupCode.Items.Add("W   Please Wait 30 Days and resubmit");
                cmbFollowupCode.Items.Add("X   Please Wait 10 Days and Resubmit");
                cmbFollowupCode.Items.Add("Y   Do not Resubmit: We will Hold Request and Respond Shortly");
               
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        private void RdbDependantInformation_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Populate_Reject_cbo("2110D");
                cmbFollowupCode.Items.Add("R   Resubmission Allowed");
                cmbFollowupCode.Items.Add("W   Please Wait 30 Days and resubmit");
                cmbFollowupCode.Items.Add("X   Please Wait 10 Days and Resubmit");
                cmbFollowupCode.Items.Add("Y   Do not Resubmit: We will Hold Request and Respond Shortly");
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the reject-reason and follow-up lists for one loop, records the loop in mLoop
        /// and enables the validity group. Callers then append their loop-specific follow-up codes.
        /// </summary>
        private void Populate_Reject_cbo(string XLoop)
        {
            cmbRejectReason.SelectedIndex = -1;
            cmbRejectReason.Items.Clear();
            // A reject code is offered when its dictionary value contains the loop name anywhere.
            // An entry with key K and value "Text", a tab, then text containing the loop shows as
            // "K - Text". The key stays first so BtnSave_Click can recover it as the first
            // space-delimited token.
            foreach (KeyValuePair<string, string> tmpValue in DictionariesEligibility.RejectCode)
            {
                if (tmpValue.Value.Contains(XLoop))
                {

                    string[] Resource = tmpValue.Value.Split('\t');
                    cmbRejectReason.Items.Add(tmpValue.Key + " - " + Resource[0]);
                }
            }

            // C and N are added for every loop. The radio handlers append the remaining codes
            // after them.
            cmbFollowupCode.SelectedIndex = -1;
            cmbFollowupCode.Items.Clear();
            cmbFollowupCode.Items.Add("C   Please Correct and Resubmit");
            cmbFollowupCode.Items.Add("N   Resubmission not Allowed");
            mLoop = XLoop;

            gbRejectValid.Enabled = true;

            // The service-type combo is shown only for the two 2110 radios, which matches the 2110
            // check in BtnAddRejection_Click and Fill_Reject_Grid.
            if (rdbDependantInformation.Checked || rdbSubInformationLevel.Checked)
            {
                lblServiceTypeReject.Visible = true;
                cmbServiceTypeReject.Visible = true;
                if (cmbServiceTypeReject.Items.Count == 1)
                {
                    cmbServiceTypeReject.SelectedIndex = 0;
                }
            }
            else
            {
                lblServiceTypeReject.Visible = false;
                cmbServiceTypeReject.Visible = false;
            }

        }

        /// <summary>
        /// Appends one staged rejection. Columns are 0 = "Yes"/"No" validity, 1 = reason text, 2 =
        /// follow-up text, 3 = loop, and 4 = service type for 2110 loops only. BtnSave_Click
        /// depends on this column order.
        /// </summary>
        private void Fill_Reject_Grid()
        {
            try
            {
               
                // The row count before Add is the index of the row Add is expected to create, so
                // with 2 rows the new one is addressed as index 2.
                int RId = dgvRejection.Rows.Count;
                dgvRejection.Rows.Add();
                // The two validity radios are exclusive here, because BtnAddRejection_Click
                // requires one of them to be checked before calling.
                if (rdbValid.Checked)
                {
                    dgvRejection.Rows[RId].Cells[0].Value = "Yes";
                }
                if (rdbInvalid.Checked)
                {
                    dgvRejection.Rows[RId].Cells[0].Value = "No";
                }
                dgvRejection.Rows[RId].Cells[1].Value = cmbRejectReason.Text;
                dgvRejection.Rows[RId].Cells[2].Value = cmbFollowupCode.Text;
                dgvRejection.Rows[RId].Cells[3].Value = mLoop;

                // Column 4 stays null unless a 2110 loop has a selected service type.
                // BtnSave_Click uses that null to choose where the row is stored.
                if (mLoop.Contains("2110") && cmbServiceTypeReject.SelectedIndex > -1)
                {
                     dgvRejection.Rows[RId].Cells[4].Value = cmbServiceTypeReject.Text;
                }

              
            }
            catch (Exception xcp)
            {
                LogEligibility.Instance.ErrorMessage(xcp.Message);
            }

        }

        /// <summary>
        /// Copies every staged rejection row into the current item. Field 99 gets the loop of each
        /// row. Rows with a service type go under field 101 of a benefit, and the others go to
        /// field 100.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {

                // Positions in fields 99 and 100 follow the grid row number, so the second row
                // lands at value 2 whether or not the first row also used field 100.
                for (int i = 0; i < dgvRejection.Rows.Count; i++)
                {
                    // The stored loop is the first space-delimited token of column 3. A plain loop
                    // name such as "2110C" is kept unchanged.
                    string xlevel = Unidata.Field(dgvRejection.Rows[i].Cells[3].Value.ToString(), " ",1);
                    HandlerEligibility.CurrentItem.Value(99, i + 1).StringValue = xlevel;
                    
                    if (dgvRejection.Rows[i].Cells[4].Value != null)
                    {
                        int tempB = 0;
                        string serviceType = Unidata.Field(dgvRejection.Rows[i].Cells[4].Value.ToString(), " ",1);
                        // Looks for the first benefit whose service type, subvalue 3 of field 104,
                        // equals the row's service type code, so all rejections for one service
                        // type collect under one benefit.
                        for (int j = 1; j <= HandlerEligibility.CurrentItem.Field(104).count; j++)
                        {
                            if (HandlerEligibility.CurrentItem.SubValue(104, j, 3).StringValue == serviceType)
                            {
                                tempB = j;
                                break;
                            }
                        }

                        // With no matching benefit, a new position one past the last is used. With
                        // 3 benefits, the rejection creates benefit 4.
                        if (tempB == 0)
                            tempB = HandlerEligibility.CurrentItem.Field(104).count + 1;
                        
                        // The benefit receives eligibility code "I" and the service type, so a
                        // benefit created here is a complete rejection carrier.
                        HandlerEligibility.CurrentItem.SubValue(104, tempB, 1).StringValue = "I";
                        HandlerEligibility.CurrentItem.SubValue(104, tempB, 3).StringValue = serviceType;
                        // Each rejection is appended after those already under this benefit in
                        // field 101. Saving the same grid again adds the rows a second time.
                        int icountRejs = HandlerEligibility.CurrentItem.Value(101, tempB).count + 1;
                        
                        // The four parts are validity ("Yes" gives "Y", "No" gives "N"), reason
                        // code, follow-up code and loop. The reason "K - Text" reduces to "K" and
                        // the follow-up "C   Please Correct and Resubmit" reduces to "C".
                        HandlerEligibility.CurrentItem.TextValue(101, tempB, icountRejs, 1).StringValue = dgvRejection.Rows[i].Cells[0].Value.ToString().Substring(0, 1);// AAA01
                        HandlerEligibility.CurrentItem.TextValue(101, tempB, icountRejs, 2).StringValue = Unidata.Field(dgvRejection.Rows[i].Cells[1].Value.ToString()," ",1);
                        HandlerEligibility.CurrentItem.TextValue(101, tempB, icountRejs, 3).StringValue = Unidata.Field(dgvRejection.Rows[i].Cells[2].Value.ToString(), " ", 1);
                        HandlerEligibility.CurrentItem.TextValue(101, tempB, icountRejs, 4).StringValue = xlevel;
                    }
                    else
                    {
                      
                        // Rows without a service type keep only validity, reason and follow-up in
                        // field 100. Their loop is held in field 99 at the same position.
                        HandlerEligibility.CurrentItem.SubValue(100, i + 1, 1).StringValue = dgvRejection.Rows[i].Cells[0].Value.ToString().Substring(0, 1);
                        HandlerEligibility.CurrentItem.SubValue(100, i + 1, 2).StringValue = Unidata.Field(dgvRejection.Rows[i].Cells[1].Value.ToString(), " ", 1);
                        HandlerEligibility.CurrentItem.SubValue(100, i + 1, 3).StringValue = Unidata.Field(dgvRejection.Rows[i].Cells[2].Value.ToString(), " ", 1);

                    }

                }
                btnSaveResponse.Enabled = true;
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }

        }

        #endregion

        #region QuickResponse
        /// <summary>
        /// Turns the yes/no radios into a one-benefit response: "1" for yes or "6" for no, with
        /// service type "30", both at benefit 1. Any rejection data in fields 99, 100 and 101 is
        /// then cleared, even when neither radio is checked.
        /// </summary>
        private void CreateQuickResponse()
        {
            // _createResponse is false while SetQuickResponse sets the radios from stored data, so
            // loading a response does not rewrite it or clear its rejections.
            if (!_createResponse) return;

            if (rdbYes.Checked)
            {
                HandlerEligibility.CurrentItem.SubValue(104, 1, 1).StringValue = "1";
                HandlerEligibility.CurrentItem.SubValue(104, 1, 3).StringValue = "30";
            }
            else if (rdbNo.Checked)
            {
                HandlerEligibility.CurrentItem.SubValue(104, 1, 1).StringValue = "6";
                HandlerEligibility.CurrentItem.SubValue(104, 1, 3).StringValue = "30";
            }

            HandlerEligibility.CurrentItem.Field(99).StringValue = "";
            HandlerEligibility.CurrentItem.Field(100).StringValue = "";
            HandlerEligibility.CurrentItem.Field(101).StringValue = "";
            btnSaveResponse.Enabled = true;
        }

        /// <summary>
        /// Loads the stored quick response into the radios and the quick-response date grid with
        /// the radio handlers suppressed. Stored codes other than "", "1" and "6" leave the radios
        /// as they were.
        /// </summary>
        private void SetQuickResponse()
        {
            _createResponse = false;
            string qr = HandlerEligibility.CurrentItem.SubValue(104, 1, 1).StringValue;

            if (qr == "")
            {
                rdbYes.Checked = false;
                rdbNo.Checked = false;
            }
            else if (qr == "1")
            {
                rdbYes.Checked = true;
            }
            else if (qr == "6")
            {
                rdbNo.Checked = true;
            }
            // Load_DTP_Grid reads dates for _tempBenefit, so it is pointed at benefit 1, the
            // benefit the quick response uses.
            _tempBenefit = 1;
            Load_DTP_Grid(dgvDateQR, HandlerEligibility.CurrentItem);
            // Re-enables the handlers only after the radios and grid are set, so later user clicks
            // write to the item again.
            _createResponse = true;
        }

        private void TabQuickResponse_Enter(object sender, EventArgs e)
        {
            SetQuickResponse();
        }

        private void RdbYes_CheckedChanged(object sender, EventArgs e)
        {
            CreateQuickResponse();
        }

        private void RdbNo_CheckedChanged(object sender, EventArgs e)
        {
            CreateQuickResponse();
        }

        /// <summary>
        /// Unchecking the radios fires their handlers, which clear fields 99 to 101 and enable
        /// saving. The lines after them then empty benefit 1 and disable saving, so the last state
        /// wins.
        /// </summary>
        private void BtnClearQR_Click(object sender, EventArgs e)
        {

            rdbYes.Checked = false;
            rdbNo.Checked = false;
            // Clears the whole value at benefit position 1 of field 104, not only the two
            // subvalues the quick response sets.
            HandlerEligibility.CurrentItem.Value(104, 1).StringValue = "";
            btnSaveResponse.Enabled = false;


        }


        #endregion

        #region DatesInformation

        #region Events
        /// <summary>
        /// Refills a date grid from the dates of benefit _tempBenefit. Field 107 holds the
        /// date-type code, and fields 108 and 109 at the same subvalue are formatted into the date
        /// column.
        /// </summary>
        private void Load_DTP_Grid(DataGridView dgvWithDates, DynamicArray item)
        {
            try
            {
                dgvWithDates.Rows.Clear();
                for (int i = 1; i <= item.Value(107, _tempBenefit).count; i++)
                {
                    // The stored code is matched against cmbDateType even when dgvDateQR is being
                    // filled, which works because both combos get the same items from
                    // BindDateType. A code not in the list adds no row.
                    int x = StringFunc.GetComboBoxIndex(item.SubValue(107, _tempBenefit, i).StringValue, cmbDateType);
                    if (x > -1)
                    {
                        dgvWithDates.Rows.Add();
                        //Date Type
                        dgvWithDates.Rows[i - 1].Cells[0].Value = cmbDateType.Items[x].ToString();
                        //Date
                        dgvWithDates.Rows[i - 1].Cells[1].Value = StringFunc.DateFormat(item.SubValue(108, _tempBenefit, i).StringValue, item.SubValue(109, _tempBenefit, i).StringValue);
                    }
                }
                CurrentTime = 0;
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Appends the date-type items as a code followed by a description. A version containing
        /// "5010" adds 096, 291, 346 and 771 in numeric order, giving 20 items instead of 16. Items
        /// are appended without clearing the combo first.
        /// </summary>
        private void BindDateType(ComboBox cmbWithDateType)
        {
            bool is5010 = HandlerEligibility.version.Contains("5010");
            if (is5010)
            {
                cmbWithDateType.Items.Add("096  Discharge");
            }

            cmbWithDateType.Items.Add("193  Period Start");
            cmbWithDateType.Items.Add("194  Period End");
            cmbWithDateType.Items.Add("198  Completion");
            cmbWithDateType.Items.Add("290  Coordination of Benefits");
            if (is5010)
                cmbWithDateType.Items.Add("291  Plan");

            cmbWithDateType.Items.Add("292  Benefit");
            cmbWithDateType.Items.Add("295  Primary Care Provider");
            cmbWithDateType.Items.Add("304  Latest Visit or Consultation");
            cmbWithDateType.Items.Add("307  Eligibility");
            cmbWithDateType.Items.Add("318  Added");
            if(is5010)
                cmbWithDateType.Items.Add("346  Plan Begin");
            cmbWithDateType.Items.Add("348  Benefit Begin");
            cmbWithDateType.Items.Add("349  Benefit End");
            cmbWithDateType.Items.Add("356  Eligibility Begin");
            cmbWithDateType.Items.Add("357  Eligibility End");
            cmbWithDateType.Items.Add("435  Admission");
            cmbWithDateType.Items.Add("472  Service");
            cmbWithDateType.Items.Add("636  Date of Last Update");
            if (is5010)
                cmbWithDateType.Items.Add("771  Status");
        }

        /// <summary>
        /// Fills each date-type combo once. A second call would duplicate every item.
        /// </summary>
        private void SetDataInCmbDates()
        {
            BindDateType(cmbDateType);
            BindDateType(cmbDateTypeQR);
        }

        /// <summary>
        /// Clears only the benefit-tab date inputs. The quick-response inputs have their own method
        /// below.
        /// </summary>
        private void ClearFieldsInDTP()
        {
            cmbDateType.SelectedIndex = -1;
            txtDateFrom.Text = "";
            txtDateTo.Text = "";
        }

        private void ClearFieldsInDTP_QR()
        {
            cmbDateTypeQR.SelectedIndex = -1;
            txtDateFromQR.Text = "";
            txtDateToQR.Text = "";
        }

        /// <summary>
        /// A date type is required before a quick-response date can be added. An empty selection
        /// leaves the button and the date-to controls unchanged.
        /// </summary>
        private void CmbDateTypeQR_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbDateTypeQR.Text != "")
                {
                    btnAddDateQR.Enabled = true;
                    // "291" appears only in the "291  Plan" item, which exists only for 5010. Only
                    // that type shows the second date and relabels the first as "Date From".
                    int i = cmbDateTypeQR.Text.IndexOf("291");
                    SwitchStateDateToQR(i >= 0);
                }
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        /// <summary>
        /// Shows or hides the quick-response end-date controls. The end date is reset to now and
        /// its text cleared on every call, so switching type drops any end date already entered.
        /// </summary>
        private void SwitchStateDateToQR(bool state)
        {
            lblDateToQR.Visible = state;
            dtpDateToQR.Value = DateTime.Now;
            txtDateToQR.Text = "";
            txtDateToQR.Visible = state;
            dtpDateToQR.Visible = state;
            lblDateQR.Text = state ? "Date From" : "Date";
        }

        private void CmbDateType_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                if (cmbDateType.Text != "")
                {
                    btnAddDate.Enabled = true;
                    // As on the quick-response tab, only the 291 Plan type gets a date range.
                    int i = cmbDateType.Text.IndexOf("291");
                    SwitchStateDateTo(i >= 0);
                }
            }
            catch (Exception xcp)
            {

                LogEligibility.Instance.ErrorMessage(xcp);
            }
        }

        /// <summary>
        /// Benefit-tab counterpart of SwitchStateDateToQR, resetting the end date and its text on
        /// every call.
        /// </summary>
        private void SwitchStateDateTo(bool state)
        {
            lblDateTo.Visible = state;
            dtpDateTo.Value = DateTime.Now;
            txtDateTo.Text = "";
            txtDateTo.Visible = state;
            dtpDateTo.Visible = state;
            lblDate.Text = state ? "Date From" : "Date";
        }
        #endregion
        #endregion
    }
}
