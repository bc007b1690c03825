/*
 * Edits one benefit's additional entity information inside a shared DynamicArray record. On Load,
 * the combo lists are filled according to HandlerEligibility.version, then the benefit's values in
 * attributes 110 to 114 are copied into the controls. BtnSave_Click writes the controls back to
 * the same positions and sets DialogResult to OK. Leave and SelectedIndexChanged handlers raise a
 * dirty flag, and FormClosing asks for confirmation while it is set. The Validating handlers
 * reject combo text that is not an exact list item.
 */
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;
using HIPAAUtilities;
using System;
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HIPAAEligibilityResponder
{
    public partial class frm271Prov : Form
    {
        /// <summary>
        /// Record being edited. Save writes through this instance's accessors rather than returning
        /// the values.
        /// </summary>
        private readonly DynamicArray _currentItem;
        /// <summary>
        /// Value position used as the second index in attributes 110 to 114 to select the benefit.
        /// It is also appended to the window title.
        /// </summary>
        private readonly int _currentBenefit;
        /// <summary>
        /// Set by field Leave and combo SelectedIndexChanged handlers and cleared at the end of
        /// Load_Provider and on a successful save. FormClosing prompts only while it is true.
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// Only stores the arguments; controls are not filled until the Load event runs.
        /// </summary>
        public frm271Prov(DynamicArray currentItem, int currentBenefit)
        {
            InitializeComponent();

            this._currentItem = currentItem;
            this._currentBenefit = currentBenefit;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Raises FormClosing, which can cancel the close when there are unsaved changes.
                Close();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Entity code is the only field required here. An empty value stops the save
                // before anything in the record is touched.
                if (cmbEntityCode.Text == "")
                {
                    HIPAAMessageBox.ShowWarning("You need to specify Entity Code");
                    return;
                }

                dgvCommunication.Update();

                // Combo items read "code - description", so taking the first space-delimited field
                // stores only the code; for example "XX - National Provider ID" is stored as "XX".
                _currentItem.TextValue(110, _currentBenefit, 1, 1).StringValue = Unidata.Field(cmbEntityCode.Text, " ", 1);
                // Position 2 becomes "1" when a first name is entered and "2" when it is blank.
                _currentItem.TextValue(110, _currentBenefit, 1, 2).StringValue = txtFirst.Text.Trim() != "" ? "1" : "2";
                _currentItem.TextValue(110, _currentBenefit, 1, 3).StringValue = txtLast.Text.Trim();
                _currentItem.TextValue(110, _currentBenefit, 1, 4).StringValue = txtFirst.Text.Trim();
                _currentItem.TextValue(110, _currentBenefit, 1, 5).StringValue = txtMiddle.Text.Trim();
                // Position 6 is never written here, so whatever it already held is kept.
                _currentItem.TextValue(110, _currentBenefit, 1, 7).StringValue = txtSuffix.Text.Trim();
                _currentItem.TextValue(110, _currentBenefit, 1, 8).StringValue = Unidata.Field(cmbIDCode.Text, " ", 1);
                _currentItem.TextValue(110, _currentBenefit, 1, 9).StringValue = txtIdentifier.Text.Trim();
                _currentItem.TextValue(111, _currentBenefit, 1, 1).StringValue = txtAddress.Text.Trim();
                _currentItem.TextValue(111, _currentBenefit, 1, 2).StringValue = txtAddress2.Text.Trim();
                _currentItem.TextValue(112, _currentBenefit, 1, 1).StringValue = txtCity.Text.Trim();
                _currentItem.TextValue(112, _currentBenefit, 1, 2).StringValue = txtState.Text.Trim();
                _currentItem.TextValue(112, _currentBenefit, 1, 3).StringValue = txtZip.Text.Trim();
                _currentItem.TextValue(112, _currentBenefit, 1, 4).StringValue = txtCountry.Text.Trim();
                _currentItem.TextValue(112, _currentBenefit, 1, 5).StringValue = txtSubdivision.Text.Trim();
                // The whole value 113 is cleared first, so communication entries removed from the
                // grid do not survive alongside the rewritten ones.
                _currentItem.SubValue(113, _currentBenefit, 1).StringValue = "";
                _currentItem.TextValue(113, _currentBenefit, 1, 1).StringValue = txtContact.Text.Trim();

                // Contact is in group 1, position 1, and communication pairs (type, number) fill
                // positions 2-3, 4-5 and 6-7 of a group. When pt reaches 8 the loop moves to the
                // next group at position 2. Trace: rows one to three land at pt 2, 4 and 6 of
                // group 1, and the fourth row lands at group 2, positions 2 and 3.
                int reps = 1;
                int pt = 2;
                for (int r = 0; r < dgvCommunication.Rows.Count; r++)
                {
                    // Rows with no type, including the grid's empty new-row, are skipped and do
                    // not advance pt.
                    if (dgvCommunication.Rows[r].Cells[0].Value != null)
                    {
                        // The cell holds the data source's Item code (for example "TE") because
                        // the column's ValueMember is "Item".
                        _currentItem.SubTextValue(113, _currentBenefit, 1, reps, pt).StringValue = Unidata.Field(dgvCommunication.Rows[r].Cells[0].Value.ToString(), " ", 1);
                        // Parentheses, spaces and hyphens are removed from every type's number, so
                        // "(555) 123-4567" becomes "5551234567". A null cell becomes an empty
                        // string through Convert.ToString.
                        _currentItem.SubTextValue(113, _currentBenefit, 1, reps, pt + 1).StringValue = Regex.Replace(Convert.ToString(dgvCommunication.Rows[r].Cells[1].Value), "[() -]+", "");
                        pt += 2;
                        if (pt % 8 == 0)
                        {
                            reps++;
                            pt = 2;
                        }
                    }
                }

                _currentItem.TextValue(114, _currentBenefit, 1, 1).StringValue = Unidata.Field(cmbProvType.Text, " ", 1);
                _currentItem.TextValue(114, _currentBenefit, 1, 2).StringValue = Unidata.Field(cmbIDQualifier.Text, " ", 1);
                _currentItem.TextValue(114, _currentBenefit, 1, 3).StringValue = txtID.Text.Trim();

                // Cleared before DialogResult is set so the close that follows does not trigger
                // the unsaved-changes prompt.
                _isDirty = false;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
                // Keeps the form open after a failed save.
                DialogResult = DialogResult.None;
            }
        }

        private void Frm271Prov_Load(object sender, EventArgs e)
        {
            try
            {
                Text += $" for Benefit {_currentBenefit}";
                // For 4010 the country and subdivision fields are hidden. Save still writes
                // whatever those boxes hold.
                if (HandlerEligibility.version.Contains("4010"))
                {
                    lblCountry.Visible = false;
                    txtCountry.Visible = false;
                    lblSubdivision.Visible = false;
                    txtSubdivision.Visible = false;
                }
                // The lists must be filled before Load_Provider, because it selects entries by
                // index.
                BindComboValues();
                Load_Provider();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void BindComboValues()
        {
            try
            {
                // The "Key - Value" format here must match the text compared in the Validating
                // handlers and the first-field extraction in Save.
                foreach (var item in DictionariesEligibility.ProviderType)
                {
                    cmbProvType.Items.Add(item.Key + " - " + item.Value);
                }

                foreach (var item in DictionariesEligibility.EntityCode)
                {
                    if (HandlerEligibility.version.Contains("5010"))
                    {
                        cmbEntityCode.Items.Add(item.Key + " - " + item.Value);
                    }
                    else
                    {
                        // Unless the version contains "5010", these five entity codes are left out
                        // of the list.
                        if (item.Key != "1I" && item.Key != "GW" && item.Key != "I3" && item.Key != "OC" && item.Key != "VY")
                        {
                            cmbEntityCode.Items.Add(item.Key + " - " + item.Value);
                        }
                    }
                }

                // The qualifier and ID code lists depend on the version. A version string that
                // contains neither "5010" nor "4010" gets the else lists and still shows the
                // country fields.
                if(HandlerEligibility.version.Contains("5010"))
                {
                    cmbIDQualifier.Items.Add("PXC - Health Care Provider Taxonomy Code"); 
                    cmbIDCode.Items.Add("24 - Employer’s Identification Number");
                    cmbIDCode.Items.Add("34 - Social Security Number"); 
                    cmbIDCode.Items.Add("46 - Electronic Transmitter Identification Number (ETIN)");
                    cmbIDCode.Items.Add("FA - Facility Identification");
                    cmbIDCode.Items.Add("FI - Federal Taxpayer’s Identification Number");
                    cmbIDCode.Items.Add("MI - Member Identification Number"); 
                    cmbIDCode.Items.Add("II - Health Identification Number"); 
                    cmbIDCode.Items.Add("NI - NAIC Identification"); 
                    cmbIDCode.Items.Add("PI - Payor Identification"); 
                    cmbIDCode.Items.Add("PP - Pharmacy Processor Number"); 
                    cmbIDCode.Items.Add("SV - Service Provider Number"); 
                    cmbIDCode.Items.Add("XV - HCFA PlanID"); 
                    cmbIDCode.Items.Add("XX - National Provider ID");
                }
                else
                {
                    cmbIDQualifier.Items.Add("9K - Servicer");
                    cmbIDQualifier.Items.Add("D3 - NABPC Number");
                    cmbIDQualifier.Items.Add("EI - Employer ID");
                    cmbIDQualifier.Items.Add("HPI - HCFA ID");
                    cmbIDQualifier.Items.Add("SY - Social Security Number");
                    cmbIDQualifier.Items.Add("TJ - Federal Tax ID");
                    cmbIDQualifier.Items.Add("ZZ - Mutually Defined");

                    cmbIDCode.Items.Add("N4 - National Drug Code");
                    cmbIDCode.Items.Add("NI - NAIC Identification");
                    cmbIDCode.Items.Add("PI - Payor Identification");
                    cmbIDCode.Items.Add("PP - Pharmacy Processor Number");
                    cmbIDCode.Items.Add("SV - Service Provider Number");
                    cmbIDCode.Items.Add("XV - HCFA PlanID");
                    cmbIDCode.Items.Add("XX - National Provider ID");
                    cmbIDCode.Items.Add("ZZ - Mutually Defined");
                }

                // The grid's type column binds to this table. It displays Description and stores
                // Item, so cell values read in Save and set in Load_Provider are the bare codes.
                DataTable dtComunicationQualifier = new DataTable("ComQual");
                dtComunicationQualifier.Columns.Add("Item");
                dtComunicationQualifier.Columns.Add("Description");
                dtComunicationQualifier.Rows.Add(new object[] { "ED", "ED - Electronic Data Interchange Access Number" });
                dtComunicationQualifier.Rows.Add(new object[] { "EM", "EM - Electronic Mail" });
                dtComunicationQualifier.Rows.Add(new object[] { "FX", "FX - Facsimile" });
                dtComunicationQualifier.Rows.Add(new object[] { "TE", "TE - Telephone" });
                dtComunicationQualifier.Rows.Add(new object[] { "UR", "UR - Uniform Resource Locator (URL)" });
                dtComunicationQualifier.Rows.Add(new object[] { "WP", "WP - Work Phone Number" });

                DataGridViewComboBoxColumn dgvcmbCommunication = (DataGridViewComboBoxColumn)dgvCommunication.Columns[0];
                dgvcmbCommunication.DataSource = dtComunicationQualifier;
                dgvcmbCommunication.DisplayMember = "Description";
                dgvcmbCommunication.ValueMember = "Item";
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void Load_Provider()
        {
            try
            {
                // An empty value 110 for this benefit leaves the form blank and _isDirty false.
                if (_currentItem.Value(110, _currentBenefit).StringValue == "")
                {
                    return;
                }

                var entityCode = _currentItem.TextValue(110, _currentBenefit, 1, 1).StringValue;
                // Entity code is set through Text rather than by index. The combined text must
                // equal a list item exactly to pass CmbEntityCode_Validating.
                cmbEntityCode.Text = _currentItem.TextValue(110, _currentBenefit, 1, 1).StringValue + " - " + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.EntityCode, entityCode);
                txtLast.Text = _currentItem.TextValue(110, _currentBenefit, 1, 3).StringValue;
                txtFirst.Text = _currentItem.TextValue(110, _currentBenefit, 1, 4).StringValue;
                txtMiddle.Text = _currentItem.TextValue(110, _currentBenefit, 1, 5).StringValue;
                txtSuffix.Text = _currentItem.TextValue(110, _currentBenefit, 1, 7).StringValue;
                // Text is copied from the item only when a matching index was found. A -1 result
                // leaves the combo unselected.
                cmbIDCode.SelectedIndex = StringFunc.GetComboBoxIndex(_currentItem.TextValue(110, _currentBenefit, 1, 8).StringValue, cmbIDCode);
                if (cmbIDCode.SelectedIndex != -1)
                {
                    cmbIDCode.Text = cmbIDCode.SelectedItem.ToString();
                }

                txtIdentifier.Text = _currentItem.TextValue(110, _currentBenefit, 1, 9).StringValue;
                txtAddress.Text = _currentItem.TextValue(111, _currentBenefit, 1, 1).StringValue;
                txtAddress2.Text = _currentItem.TextValue(111, _currentBenefit, 1, 2).StringValue;
                txtCity.Text = _currentItem.TextValue(112, _currentBenefit, 1, 1).StringValue;
                txtState.Text = _currentItem.TextValue(112, _currentBenefit, 1, 2).StringValue;
                txtZip.Text = _currentItem.TextValue(112, _currentBenefit, 1, 3).StringValue;
                txtCountry.Text = _currentItem.TextValue(112, _currentBenefit, 1, 4).StringValue;
                txtSubdivision.Text = _currentItem.TextValue(112, _currentBenefit, 1, 5).StringValue;
                // Contact comes from group 1, position 1, the same place Save puts it.
                txtContact.Text = _currentItem.SubTextValue(113, _currentBenefit, 1, 1, 1).StringValue;
                dgvCommunication.Rows.Clear();
                // Each group is walked in pairs from position 2 while j stays below that group's
                // count. For a count of 7, j takes 2, 4 and 6, giving three rows.
                for (int i = 1; i <= _currentItem.SubValue(113, _currentBenefit, 1).count; i++)
                {
                    for (int j = 2; j < _currentItem.TextValue(113, _currentBenefit, 1, i).count; j += 2)
                    {
                        int r = dgvCommunication.Rows.Add();
                        // An empty type leaves the combo cell null instead of giving it a value
                        // missing from its data source.
                        if (_currentItem.SubTextValue(113, _currentBenefit, 1, i, j).StringValue != "")
                        {
                            dgvCommunication.Rows[r].Cells[0].Value = _currentItem.SubTextValue(113, _currentBenefit, 1, i, j).StringValue;
                        }
                        // For FX, TE and WP the number is reformatted with StringFunc.Phone; other
                        // types show the stored text. Because this is a substring test on "FX TE
                        // WP", an empty type also matches.
                        dgvCommunication.Rows[r].Cells[1].Value = ("FX TE WP".Contains((string)_currentItem.SubTextValue(113, _currentBenefit, 1, i, j)) ? StringFunc.Phone(_currentItem.SubTextValue(113, _currentBenefit, 1, i, j + 1).StringValue) : _currentItem.SubTextValue(113, _currentBenefit, 1, i, j + 1).StringValue);
                    }
                }
                cmbProvType.SelectedIndex = StringFunc.GetComboBoxIndex(_currentItem.TextValue(114, _currentBenefit, 1, 1).StringValue, cmbProvType);
                cmbIDQualifier.SelectedIndex = StringFunc.GetComboBoxIndex(_currentItem.TextValue(114, _currentBenefit, 1, 2).StringValue, cmbIDQualifier);
                txtID.Text = _currentItem.TextValue(114, _currentBenefit, 1, 3).StringValue;

                // Setting SelectedIndex above raises SelectedIndexChanged and marks the form
                // dirty. Resetting here means opening and closing without edits does not prompt.
                _isDirty = false;
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        #region Changes
        /// <summary>
        /// Leave marks the form dirty even when the text did not change. Grid edits have no
        /// handler, so changing only the communication grid does not set the flag.
        /// </summary>
        private void TxtIdentifier_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtLast_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtFirst_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtMiddle_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtSuffix_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtAddress_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtAddress2_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtCity_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtState_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtZip_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtContact_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtID_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtCountry_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void TxtSubdivision_Leave(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void CmbEntityCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void CmbIDCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void CmbProvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _isDirty = true;
        }

        private void CmbIDQualifier_SelectedIndexChanged(object sender, EventArgs e)
        {
            _isDirty = true;
        }
        #endregion

        /// <summary>
        /// The Help button and the form's HelpRequested event open the same topic.
        /// </summary>
        private void ShowHelp()
        {
            HelpBase.ShowHelp(this, "AddingProviderInformation.htm");
        }

        private void BtnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void Frm271Prov_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void Frm271Prov_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every close path, including Close and setting DialogResult. Any answer
            // other than Yes cancels the close and keeps the edits on screen.
            if (_isDirty && HIPAAMessageBox.ShowConfirmation("You haven't saved your changes. Are you sure?") != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void CmbEntityCode_Validating(object sender, CancelEventArgs e)
        {
            // Empty text is allowed. Typed text must equal an item exactly, and cancelling keeps
            // focus in the combo until it does.
            if (cmbEntityCode.Text.Trim().Length > 0 && cmbEntityCode.Items.IndexOf(cmbEntityCode.Text) < 0)
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!");
            }
        }

        private void CmbIDCode_Validating(object sender, CancelEventArgs e)
        {
            // Same rule as the entity code combo: empty is allowed, otherwise the text must equal
            // a list item.
            if (cmbIDCode.Text.Trim().Length > 0 && cmbIDCode.Items.IndexOf(cmbIDCode.Text) < 0)
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!");
            }
        }

        private void CmbProvType_Validating(object sender, CancelEventArgs e)
        {
            // Same exact-match rule, applied to the provider type list.
            if (cmbProvType.Text.Trim().Length > 0 && cmbProvType.Items.IndexOf(cmbProvType.Text) < 0)
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!");
            }
        }

        private void CmbIDQualifier_Validating(object sender, CancelEventArgs e)
        {
            // Same exact-match rule, applied to the qualifier list, which depends on the version.
            if (cmbIDQualifier.Text.Trim().Length > 0 && cmbIDQualifier.Items.IndexOf(cmbIDQualifier.Text) < 0)
            {
                e.Cancel = true;
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!");
            }
        }
    }
}
