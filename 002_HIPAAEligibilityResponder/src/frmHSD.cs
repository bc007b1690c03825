/*
 * Lets the user list, add and edit the delivery specifications of one benefit held in a
 * DynamicArray, where attribute 105 at value _currentBenefit holds one entry per specification
 * with eight fields each. On load the combo boxes are filled with coded items and the grid is
 * built from the stored entries. Clicking a row's Edit button copies that entry into the input
 * controls and turns the Add button into Save. Saving writes the first space-separated token of
 * each combo and the raw text of each text box back into the entry, rebuilds the grid and resets
 * the inputs. Any save makes closing report DialogResult.OK, and combo validation rejects typed
 * text that is not exactly a list item.
 */
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;
using HIPAAUtilities;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace HIPAAEligibilityResponder
{
    public partial class frmHSD : Form
    {
        #region Variablies And Objects

        #endregion

        #region Constructors

        /// <summary>
        /// The item and benefit number are stored before the controls are built, because Load reads
        /// both to set the title and fill the grid.
        /// </summary>
        public frmHSD(DynamicArray currentItem, int currentBenefit)
        {

            _currentItem = currentItem;
            _currentBenefit = currentBenefit;
            InitializeComponent();

        }

        #endregion

        #region Methods

        private readonly DynamicArray _currentItem;
        private readonly int _currentBenefit;
        /// <summary>
        /// One-based index of the specification being written: count + 1 for a new entry, or the
        /// clicked row + 1 when editing.
        /// </summary>
        private int _currentSpec;
        /// <summary>
        /// True between an Edit click and the next save; decides whether BtnAdd_Click appends a new
        /// entry or overwrites _currentSpec.
        /// </summary>
        private bool _editMode;
        /// <summary>
        /// Raised by any save and never cleared; FrmHSD_FormClosing turns it into DialogResult.OK.
        /// </summary>
        private bool _changed;


        #region Private Methods

        private void FrmHSD_Load(object sender, EventArgs e)
        {
            try
            {
                // For benefit 2 the title becomes "Response: Health Care Services Delivery for
                // Benefit 2".
                Text += string.Format(" for Benefit {0}", _currentBenefit);
                BindComboValues();
                LoadDeliveryGrid();
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void LoadSpecification()
        {
            try
            {
                // The eight stored fields map to the controls in the same order that BtnAdd_Click
                // writes them and the grid shows them. Combo fields go through
                // StringFunc.GetComboBoxIndex to get the SelectedIndex, and text fields are copied
                // as they are.
                cmbQuantQual.SelectedIndex = StringFunc.GetComboBoxIndex(_currentItem.TextValue(105, _currentBenefit, _currentSpec, 1).StringValue, cmbQuantQual);
                txtQuantity.Text = _currentItem.TextValue(105, _currentBenefit, _currentSpec, 2);
                cmbUnit.SelectedIndex = StringFunc.GetComboBoxIndex(_currentItem.TextValue(105, _currentBenefit, _currentSpec, 3), cmbUnit);
                txtSampleModulus.Text = _currentItem.TextValue(105, _currentBenefit, _currentSpec, 4);
                cmbTimePeriod.SelectedIndex = StringFunc.GetComboBoxIndex(_currentItem.TextValue(105, _currentBenefit, _currentSpec, 5), cmbTimePeriod);
                txtNumPeriod.Text = _currentItem.TextValue(105, _currentBenefit, _currentSpec, 6);
                cmbPatternCode.SelectedIndex = StringFunc.GetComboBoxIndex(_currentItem.TextValue(105, _currentBenefit, _currentSpec, 7), cmbPatternCode);
                cmbDPTime.SelectedIndex = StringFunc.GetComboBoxIndex(_currentItem.TextValue(105, _currentBenefit, _currentSpec, 8), cmbDPTime);
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_editMode)
                {
                    // New entries go after the last one, so with 3 stored specifications the new
                    // one is written at index 4.
                    _currentSpec = _currentItem.Value(105, _currentBenefit).count + 1;
                }
                // Unidata.Field with a space delimiter keeps only the text before the first space.
                // "DY   Days" is stored as "DY", and a "key - value" item is stored as its key;
                // text boxes are stored untouched.
                _currentItem.TextValue(105, _currentBenefit, _currentSpec, 1).StringValue = Unidata.Field(cmbQuantQual.Text, " ", 1);
                _currentItem.TextValue(105, _currentBenefit, _currentSpec, 2).StringValue = txtQuantity.Text;
                _currentItem.TextValue(105, _currentBenefit, _currentSpec, 3).StringValue = Unidata.Field(cmbUnit.Text, " ", 1);
                _currentItem.TextValue(105, _currentBenefit, _currentSpec, 4).StringValue = txtSampleModulus.Text;
                _currentItem.TextValue(105, _currentBenefit, _currentSpec, 5).StringValue = Unidata.Field(cmbTimePeriod.Text, " ", 1);
                _currentItem.TextValue(105, _currentBenefit, _currentSpec, 6).StringValue = txtNumPeriod.Text;
                _currentItem.TextValue(105, _currentBenefit, _currentSpec, 7).StringValue = Unidata.Field(cmbPatternCode.Text, " ", 1);
                _currentItem.TextValue(105, _currentBenefit, _currentSpec, 8).StringValue = Unidata.Field(cmbDPTime.Text, " ", 1);
                // The grid is rebuilt from the stored data rather than patched, so an overwrite in
                // edit mode and an append show up the same way.
                LoadDeliveryGrid();
                ClearFields();
                // This must come after ClearFields. Clearing the text boxes and combos fires the
                // TextChanged handlers, which would otherwise leave the button enabled.
                btnAdd.Enabled = false;
                btnAdd.Text = @"Add Specification";
                _editMode = false;
                _changed = true;
                txtQuantity.Focus();
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void LoadDeliveryGrid()
        {
            try
            {
                // Rows are cleared first, so repeated calls from Load, BindComboValues and each
                // save never duplicate entries.
                dgvBenifits.Rows.Clear();
                for (var i = 1; i <= _currentItem.Value(105, _currentBenefit).count; i++)
                {
                    dgvBenifits.Rows.Add();

                    // Stored specifications start at 1 while grid rows start at 0, so
                    // specification i fills row i - 1. Cells 0 to 7 take fields 1 to 8, and column
                    // 8 stays the Edit button.
                    dgvBenifits.Rows[i - 1].Cells[0].Value = _currentItem.TextValue(105, _currentBenefit, i, 1);
                    dgvBenifits.Rows[i - 1].Cells[1].Value = _currentItem.TextValue(105, _currentBenefit, i, 2);
                    dgvBenifits.Rows[i - 1].Cells[2].Value = _currentItem.TextValue(105, _currentBenefit, i, 3);
                    dgvBenifits.Rows[i - 1].Cells[3].Value = _currentItem.TextValue(105, _currentBenefit, i, 4);
                    dgvBenifits.Rows[i - 1].Cells[4].Value = _currentItem.TextValue(105, _currentBenefit, i, 5);
                    dgvBenifits.Rows[i - 1].Cells[5].Value = _currentItem.TextValue(105, _currentBenefit, i, 6);
                    dgvBenifits.Rows[i - 1].Cells[6].Value = _currentItem.TextValue(105, _currentBenefit, i, 7);
                    dgvBenifits.Rows[i - 1].Cells[7].Value = _currentItem.TextValue(105, _currentBenefit, i, 8);
                }
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void ClearFields()
        {
            try
            {
                txtQuantity.Text = "";
                txtSampleModulus.Text = "";
                txtNumPeriod.Text = "";
                cmbTimePeriod.SelectedIndex = -1;
                cmbQuantQual.SelectedIndex = -1;
                cmbUnit.SelectedIndex = -1;
                cmbDPTime.SelectedIndex = -1;
                cmbPatternCode.SelectedIndex = -1;

            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            try
            {


                // Close raises FrmHSD_FormClosing, which sets the dialog result from _changed.
                Close();
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void BindComboValues()
        {
            try
            {
                #region Binding Amount Unit Combo

                // Items are written as code, spaces, then description, and only the code before
                // the first space is stored on save.
                cmbQuantQual.Items.Add("DY   Days");
                cmbQuantQual.Items.Add("FL   Units");
                cmbQuantQual.Items.Add("HS   Hours");
                cmbQuantQual.Items.Add("MN   Month");
                cmbQuantQual.Items.Add("VS   Visits");

                #endregion

                #region Binding Amount Qualifier Unit Combo

                // Unit, pattern and pattern time items come from DictionariesEligibility and are
                // shown as "key - value".
                foreach (var pair in DictionariesEligibility.UnitorBasisforMeasurementCode)
                {
                    cmbUnit.Items.Add(pair.Key + " - " + pair.Value);

                }

                #endregion

                #region Binding Time Period Combo

                // Time period codes are numeric, so "34   Month" is stored as "34".
                cmbTimePeriod.Items.Add("6    Hour");
                cmbTimePeriod.Items.Add("7    Day");
                cmbTimePeriod.Items.Add("21   Years");
                cmbTimePeriod.Items.Add("22   Service Year");
                cmbTimePeriod.Items.Add("23   Calendar Year");
                cmbTimePeriod.Items.Add("24   Year to Date");
                cmbTimePeriod.Items.Add("25   Contract");
                cmbTimePeriod.Items.Add("26   Episode");
                cmbTimePeriod.Items.Add("27   Visit");
                cmbTimePeriod.Items.Add("28   Outlier");
                cmbTimePeriod.Items.Add("29   Remaining");
                cmbTimePeriod.Items.Add("30   Exceeded");
                cmbTimePeriod.Items.Add("31   Not Exceeded");
                cmbTimePeriod.Items.Add("32   Lifetime");
                cmbTimePeriod.Items.Add("33   Lifetime Remaining");
                cmbTimePeriod.Items.Add("34   Month");
                cmbTimePeriod.Items.Add("35   Week");
                #endregion

                #region Binding Pattern Combo

                foreach (var pair in DictionariesEligibility.DeliveryFrequency)
                {
                    cmbPatternCode.Items.Add(pair.Key + " - " + pair.Value);
                }
                #endregion

                #region Binding Delivery Pattern Time Combo
                foreach (var pair in DictionariesEligibility.DeliveryPatternTime)
                {
                    cmbDPTime.Items.Add(pair.Key + " - " + pair.Value);
                }
                #endregion

                LoadDeliveryGrid();
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void DgvBenifits_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // Column 8 is the Edit button column and RowIndex -1 is the header row, so header
                // clicks and other cells are ignored.
                if (e.ColumnIndex == 8 && e.RowIndex >= 0)
                {

                    _editMode = true;
                    // Grid row 0 is specification 1.
                    _currentSpec = e.RowIndex + 1;
                    LoadSpecification();
                    // Loading fires TextChanged only when a value actually changes, so the button
                    // is enabled here to make Save available even for an unchanged entry.
                    btnAdd.Enabled = true;
                    btnAdd.Text = @"Save";
                }
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void TxtNumPeriod_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any edit to a text box enables Add, and the content itself is not checked here.
                btnAdd.Enabled = true;
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void TxtSampleModulus_TextChanged(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Enabled = true;
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void TxtQuantity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Enabled = true;
            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }
        }

        private void CmbPatternCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the pattern combo active after a choice is made.
            cmbPatternCode.Select();
        }

        private void CmbQuantQual_TextChanged(object sender, EventArgs e)
        {

            try
            {
                // Also fires when ClearFields or LoadSpecification set the qualifier, which is why
                // BtnAdd_Click disables the button only after clearing.
                btnAdd.Enabled = true;

            }
            catch (Exception exception)
            {
                LogEligibility.Instance.ErrorMessage(exception);
            }

        }

        private void FrmHSD_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 on the form and the Help button both open the same help topic.
            ShowHelp();
        }


        private void BtnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            HelpBase.ShowHelp(this, "Delivery.htm");
        }

        private void FrmHSD_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void FrmHSD_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no saved change the dialog result is left untouched; after a save, OK tells the
            // caller that _currentItem was modified.
            if (_changed)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private bool WrongValue(ComboBox cmb)
        {
            // Empty text passes. Non-empty text must equal an item exactly, so typing "DY" alone
            // fails against "DY   Days".
            if ((cmb.Text.Trim().Length > 0) && (cmb.Items.IndexOf(cmb.Text) < 0))
            {
                HIPAAMessageBox.ShowWarning("Please Select correct value from list!", "");
                // Clearing both Text and SelectedIndex leaves the combo empty, so the next
                // validation passes.
                cmb.Text = "";
                cmb.SelectedIndex = -1;
                return true;
            }
            return false;
        }

        private void CmbQuantQual_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps focus in the combo after an invalid entry has been cleared; the
            // other four combos use the same rule.
            e.Cancel = WrongValue(cmbQuantQual);
        }

        private void CmbUnit_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = WrongValue(cmbUnit);
        }

        private void CmbTimePeriod_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = WrongValue(cmbTimePeriod);
        }

        private void CmbPatternCode_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = WrongValue(cmbPatternCode);
        }

        private void CmbDPTime_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = WrongValue(cmbDPTime);
        }

        #endregion

        #endregion


    }
}
