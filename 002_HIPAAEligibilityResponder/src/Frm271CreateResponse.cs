/*
 * Builds 271 eligibility responses one request at a time, in a form whose left pane previews the
 * current 270 request and whose tabs hold quick, reject and full-response inputs.
 * HandlerEligibility holds all the shared state: colEBI stores each saved response string under a
 * 1-based ID, and CurrentItem is the working copy for CurrentID. Every load or navigation runs the
 * same sequence: refresh the navigation buttons, redraw the preview, rebuild the benefit lists,
 * then copy the current benefit's fields 105–114 into a scratch item. Edits count as unsaved until
 * the Save button writes CurrentItem's string back into colEBI, and moving or closing compares
 * those two strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using EDI_Exchange;
using HIPAAEligibility.Classes;
using HIPAAUtilities;
using System.IO;
using System.Windows.Forms;
using DynamicArrayNamespace;
using ExcelLibrary;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAEligibilityResponder.Classes;



namespace HIPAAEligibilityResponder
{
    #region Class

    public partial class Frm271CreateResponse : Form
    {
        #region Fields

        /// <summary>
        /// Preview form hosted inside the left split panel; it stays null if the constructor's try
        /// block fails early, and Load_Inquiry checks for that.
        /// </summary>
        private readonly FrmHipaaPrintPreview printPreview;
        /// <summary>
        /// Draws the current request into the preview's PrintDocument; it is re-pointed at the
        /// current record on every Load_Inquiry call.
        /// </summary>
        private readonly PrintForm270 _printFormEligibility;
        /// <summary>
        /// True when the current item already has saved benefits in field 104. SetDataInTempItem
        /// uses it to decide which benefit position the scratch item covers.
        /// </summary>
        private bool _editMode;
        private readonly RegistryEligResponder _reg;
        /// <summary>
        /// Scratch copy of fields 105–114 for one benefit position. Edits go here first, and
        /// GetDataFromTempItem copies them back into CurrentItem.
        /// </summary>
        private DynamicArray _tempItem;
        /// <summary>
        /// Benefit position held by _tempItem, and the index passed to the dialog opened from
        /// BtnAddDS_Click.
        /// </summary>
        private int _tempBenefit;
        /// <summary>
        /// Static, so the selected tab carries over to the next instance of this form within the
        /// same process. It is written on close and restored in the constructor.
        /// </summary>
        private static int _currentTab;
        private bool _createResponse;
        private string mLoop = string.Empty;
        private bool _editModeDate;
        private bool _editModeDateQR;
        private int CurrentTime;
        #endregion
        int _currentRef;
        bool _editModeRef;

        #region Controls

        private IContainer components;
        private SplitContainer splitContainer1;
        public ToolTip ToolTipMain;
        private TabControl tabControl1;
        private TabPage tabQuickResponse;
        private Panel panelQuickResponse;
        public GroupBox gbPatient;
        public RadioButton rdbNo;
        public RadioButton rdbYes;
        private TabPage tabReject;
        private TabPage tabFullResponse;
        public GroupBox gbReject;
        private DataGridView dgvRejection;
        public GroupBox gbRejectAt;
        private RadioButton rdbDependantInformation;
        private RadioButton rdbTopLevel;
        private RadioButton rdbInsuranceLevel;
        private RadioButton rdbProviderLevel;
        private RadioButton rdbSubscriberLevel;
        private RadioButton rdbSubInformationLevel;
        private RadioButton rdbDependentName;
        public GroupBox gbRejectValid;
        public RadioButton rdbValid;
        public RadioButton rdbInvalid;
        public ComboBox cmbRejectReason;
        public ComboBox cmbFollowupCode;
        public Button btnAddRejection;
        public Label lblReject;
        public Label lblFollowUp;
        public Button btnAddBenifit;
        public Button btnAddDS;
        public GroupBox gbDefinedBenifit;
        private DataGridView dgvBenifits;
        public Button btnAdditional;
        public Button btnRejectDone;
        private TableLayoutPanel tableLayoutPanelResponse;
        public GroupBox Frame3;
        public Button btnPrevious;
        public Button btnSaveResponse;
        public Button btnNext;
        private Label lblNumInquiry;
        public ComboBox cmbServiceTypeReject;
        public Label lblServiceTypeReject;
        private DataGridViewTextBoxColumn Valid;
        private DataGridViewTextBoxColumn RejectReason;
        private DataGridViewTextBoxColumn FollowUpCode;
        private DataGridViewTextBoxColumn Loop;
        private DataGridViewTextBoxColumn ServiceType;
        public Button btnDone;
        public Button btnHelp;
        public GroupBox gbBenifit;
        public GroupBox pnlReference;
        public TextBox txtDescription;
        public TextBox txtID;
        public ComboBox cmbRef;
        public Button button1;
        public Label label5;
        public Label lblRefId;
        public Label lblRefQualifier;
        public Label label4;
        public GroupBox pnlDate;
        private DataGridView dgvDate;
        private DataGridViewTextBoxColumn DateTimeQualifier;
        private DataGridViewTextBoxColumn DateFrom;
        private DataGridViewButtonColumn Edit;
        private MaskedTextBox txtDateFrom;
        private MaskedTextBox txtDateTo;
        public Label lblDateTo;
        private DateTimePicker dtpDateTo;
        private DateTimePicker dtpDateFrom;
        public ComboBox cmbDateType;
        public Button btnAddDate;
        public Label lblDate;
        public Label lblQualifier;
        public GroupBox gbCoInsurance;
        public ComboBox cmbQuantQual;
        public TextBox txtMoney;
        public TextBox txtPercent;
        public TextBox txtQuantity;
        public Label lblTime;
        public Label Label14;
        public Label lblAmt;
        public Label lblPercent;
        public Label Label9;
        public Label lblQuantity;
        public TextBox txtProcCode;
        public ComboBox cmbPlanNetwork;
        public ComboBox cmbAuth;
        public ComboBox cmbTimePeriod;
        public TextBox txtPlanCoverage;
        public ComboBox cmbInsuranceType;
        public ComboBox cmbServiceType;
        public ComboBox cmbCoverageLevel;
        public ComboBox cmbEligibility;
        private Label label1;
        public Label lblProcCode;
        public Label lblPlanNetwork;
        public Label lblAuthorization;
        public Label lblTimePeriod;
        public Label lblDescription;
        public Label lblInsuranceType;
        public Label lblServiceType;
        public Label lblCovLevel;
        public Label lblEligibilityStatus;
        private Label label2;
        public Button btnAddRef;
        public GroupBox groupBox1;
        private DataGridView dgvDateQR;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewButtonColumn dataGridViewButtonColumn2;
        private MaskedTextBox txtDateFromQR;
        private MaskedTextBox txtDateToQR;
        public Label lblDateToQR;
        private DateTimePicker dtpDateToQR;
        private DateTimePicker dtpDateFromQR;
        public ComboBox cmbDateTypeQR;
        public Button btnAddDateQR;
        public Label lblDateQR;
        public Label label8;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn Cov;
        private DataGridViewTextBoxColumn SerType;
        private DataGridViewTextBoxColumn InsType;
        private DataGridViewTextBoxColumn Desc;
        private DataGridViewTextBoxColumn Time;
        private DataGridViewTextBoxColumn Mon;
        private DataGridViewTextBoxColumn Perce;
        private DataGridViewTextBoxColumn QuantQual;
        private DataGridViewTextBoxColumn Quant;
        private DataGridViewTextBoxColumn Auth;
        private DataGridViewTextBoxColumn In;
        private DataGridViewTextBoxColumn Proc;
        private DataGridView dgvQualifier;
        private DataGridViewTextBoxColumn IdQualifier;
        private DataGridViewTextBoxColumn Id;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private Button btnClearQR;
        public Button btnMPI;
        private GroupBox groupBox2;
        public TextBox txtMessage;

        #endregion

        #region Public Methods

        public Frm271CreateResponse(string shortFileName, bool fromSql = false)
        {
            // The registry wrapper must exist before the Resize handler runs, because that handler
            // reads the saved splitter position from it.
            _reg = RegistryEligResponder.GetRegistryWrapper();

            InitializeComponent();
            // When opened from SQL, the form handles a single response: the Done button is
            // relabelled and widened, and record navigation is hidden.
            if (fromSql)
            {
                btnDone.Text = "Create Response File";
                btnDone.Size = new Size(170, 33);
                
                btnPrevious.Visible = false;
                btnNext.Visible = false;
            }
            try
            {
                // A failure while building the printer or preview is logged and not rethrown, so
                // the form still opens, possibly without a preview.
                _printFormEligibility = new PrintForm270(shortFileName);
                // The preview is turned into a borderless child control (TopLevel false) so it can
                // sit inside the split panel and fill it.
                printPreview = new FrmHipaaPrintPreview(LogEligibility.Instance, _reg,"",false,false)
                    {
                        TopLevel = false,
                        FormBorderStyle = FormBorderStyle.None,
                        ShowButtonClose = false,
                        Dock = DockStyle.Fill
                    };
                splitContainer1.Panel1.Controls.Add(printPreview);
                printPreview.Visible = true;
                this.tabControl1.SelectedIndex = _currentTab;
                // The fixed combo lists are filled only once, here. Calling this method again
                // would add duplicate items because the lists are not cleared first.
                this.BindFullResponseComboValues();
                this.BindRefrence();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        

        #endregion

        #region Event Handlers

        private void Frm271CreateResponse_Load(object sender, EventArgs e)
        {
            // The order matters: Respond sets CurrentBenefit and possibly _editMode, and
            // SetDataInTempItem reads both to choose its benefit position.
            this.SetNavigationButtonsEnabled();
            Load_Inquiry();
            Respond();
            this.SetDataInTempItem();
            this.SetQuickResponse();
            SetDataInCmbDates();
        }

        private void SplitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (printPreview != null && splitContainer1 != null)
            {
                // Zoom is proportional to the splitter distance, with 814 pixels as the 100%
                // width. For example, a distance of 407 gives a zoom of 0.5.
                printPreview.Zoom = splitContainer1.SplitterDistance / 814.0;
            }
        }

        private void Frm271CreateResponse_Resize(object sender, EventArgs e)
        {
            try
            {
                if (splitContainer1 == null)
                {
                    return;
                }
                var width = splitContainer1.Width;

                // Restores the saved splitter position on every resize. A value that fails to
                // parse leaves val at 0 and is skipped.
                if (_reg.RegistryValue("SplitterSettings") != "")
                {
                    int val;
                    Int32.TryParse(_reg.RegistryValue("SplitterSettings"), out val);
                    // Applied only if it fits between the two panels' minimum sizes. Setting
                    // SplitterDistance outside that range would throw.
                    if (val > 0 && val >= splitContainer1.Panel1MinSize && val <= width - splitContainer1.Panel2MinSize)
                    {
                        splitContainer1.SplitterDistance = val;
                    }
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void Frm271CreateResponse_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the splitter position for the Resize handler, and the tab for the next
            // instance through the static field.
            _reg["SplitterSettings"] = splitContainer1.SplitterDistance;
            _currentTab = this.tabControl1.SelectedIndex;
        }


        private void BtnNext_Click(object sender, EventArgs e)
        {
            this.ChangeItem(1);
        }

        private void BtnPrevious_Click(object sender, EventArgs e)
        {
            this.ChangeItem(-1);
        }

        private void ChangeItem(int numToAdd)
        {
            try
            {
                // This also disables the Save button. If the user cancels below, Save is
                // re-enabled so the pending edits can still be stored.
                this.SetNavigationButtonsEnabled();
                // Unsaved edits are detected by comparing the stored string for this ID with the
                // working item's current string.
                if (HandlerEligibility.colEBI[HandlerEligibility.CurrentID] !=
                    HandlerEligibility.CurrentItem.StringValue)
                {
                    if (
                        HIPAAMessageBox.ShowConfirmation(
                            "You have unsaved changes.  Do you want to move next anyway?", "Unsaved Data",
                            MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        btnSaveResponse.Enabled = true;
                        return;
                    }
                }
                // No range check is done here; the bounds come from SetNavigationButtonsEnabled
                // disabling Next at the last ID and Previous at ID 1.
                HandlerEligibility.CurrentID = HandlerEligibility.CurrentID + numToAdd;
                // Replaces the working item with the stored string for the new ID. Edits that were
                // not saved on the previous item are dropped.
                HandlerEligibility.CurrentItem.StringValue = HandlerEligibility.colEBI[HandlerEligibility.CurrentID];

                this.SetNavigationButtonsEnabled();
                Load_Inquiry();
                Respond();
                this.SetDataInTempItem();
                this.SetQuickResponse();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void BtnDone_Click(object sender, EventArgs e)
        {
            try
            {
                // Same unsaved-change check as ChangeItem. Answering No keeps the form open.
                if (HandlerEligibility.colEBI[HandlerEligibility.CurrentID] != HandlerEligibility.CurrentItem.StringValue)
                {
                    if (HIPAAMessageBox.ShowConfirmation("You have unsaved changes.  Do you want to close form anyway?", "Unsaved Data",
                        MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
                // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
                // caller.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void BtnHelp_Click(object sender, EventArgs e)
        {
            HelpBase.ShowHelp(this, "");
        }
        #endregion

        private void SetNavigationButtonsEnabled()
        {
            // IDs are 1-based and run up to colEBI.Count. For example, CurrentID 3 of 5 shows
            // "Response 3 / 5" with both buttons enabled.
            btnNext.Enabled = (HandlerEligibility.CurrentID != HandlerEligibility.colEBI.Count);
            btnPrevious.Enabled = (HandlerEligibility.CurrentID != 1);
            lblNumInquiry.Text = "Response " + HandlerEligibility.CurrentID + " / " + HandlerEligibility.colEBI.Count;
            // Each refresh starts with Save disabled; it is turned back on only by edits, such as
            // a dialog returning OK, or by a cancelled move.
            btnSaveResponse.Enabled = false;
        }

        private void BtnSaveResponse_Click(object sender, EventArgs e)
        {
            // Replaces the stored entry by removing the key and adding it again with the working
            // item's string. After this, ChangeItem and BtnDone_Click see no unsaved changes.
            HandlerEligibility.colEBI.Remove(HandlerEligibility.CurrentID);
            HandlerEligibility.colEBI.Add(HandlerEligibility.CurrentID, HandlerEligibility.CurrentItem.StringValue);
            btnSaveResponse.Enabled = false;

        }

        #region SetUps

        private void SetDataInTempItem()
        {
            //copies current benefit information into temp item
            _tempItem = new DynamicArray();
            // In edit mode the scratch item covers CurrentBenefit itself; otherwise it covers the
            // next position. For example, with CurrentBenefit 1 and _editMode false, _tempBenefit
            // is 2.
            _tempBenefit = _editMode ? HandlerEligibility.CurrentBenefit : HandlerEligibility.CurrentBenefit + 1;
            // Fields 105 through 114 are copied for that one benefit position only; positions for
            // other benefits are not copied.
            for (int i = 105; i <= 114; i++)
            {
                _tempItem.Value(i, _tempBenefit).StringValue = HandlerEligibility.CurrentItem.Value(i, _tempBenefit).StringValue;
            }
            // The date and reference grids are rebuilt from the scratch copy, so they show only
            // the benefit being edited.
            Load_DTP_Grid(dgvDate, _tempItem); //this refreshes templated version of date
            Load_REF_Grid();
        }

        /// <summary>
        /// The caller supplies benefitPos, which should match the position the scratch item was
        /// filled for; otherwise empty values are copied back.
        /// </summary>
        private void GetDataFromTempItem(int benefitPos)
        {
            //gets data from temp item and puts it back into current item
            if (_tempItem == null) return;
            for (int i = 105; i <= 114; i++)
            {
                HandlerEligibility.CurrentItem.Value(i, benefitPos).StringValue = _tempItem.Value(i, benefitPos).StringValue;
            }
            // The scratch item is disposed and nulled after the copy, so SetDataInTempItem must
            // run again before the next edit or the next call here.
            _tempItem.Dispose();
            _tempItem = null;
        }

        private void TabFullResponse_Enter(object sender, EventArgs e)
        {
            // Respond switches _editMode back to true only when the item has saved benefits. On
            // its empty branch, the false set here stays in place.
            _editMode = false;
            Respond();
        }

        private void BindFullResponseComboValues()
        {
            try
            {
                // Authorization choices are fixed text. The other lists use the "code -
                // description" format that GetComboBoxIndex later matches against.
                cmbAuth.Items.Add(@"Yes");
                cmbAuth.Items.Add(@"No");
                cmbAuth.Items.Add(@"Unknown");
                foreach (var x in DictionariesEligibility.InPlanNetworkIndicator)
                {
                    cmbPlanNetwork.Items.Add(x.Key + " - " + x.Value);
                }
                foreach (var x in DictionariesEligibility.EligibilityCode)
                {
                    cmbEligibility.Items.Add(x.Key + " - " + x.Value);
                }
                foreach (var x in DictionariesEligibility.CoverageLevel)
                {
                    cmbCoverageLevel.Items.Add(x.Key + " - " + x.Value);
                }
                foreach (var x in DictionariesEligibility.InsuranceType)
                {
                    cmbInsuranceType.Items.Add(x.Key + " - " + x.Value);
                }
                foreach (var x in DictionariesEligibility.TimeCode)
                {
                    cmbTimePeriod.Items.Add(x.Key + " - " + x.Value);
                }
                foreach (var x in DictionariesEligibility.BenefitQuantityQualifier)
                {
                    cmbQuantQual.Items.Add(x.Key + " - " + x.Value);
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        public void Respond()
        {
            // Clears every reject-level radio button and the service-type selections so nothing
            // from the previous item is carried over.
            rdbTopLevel.Checked = false;
            rdbInsuranceLevel.Checked = false;
            rdbProviderLevel.Checked = false;
            rdbSubscriberLevel.Checked = false;
            rdbSubInformationLevel.Checked = false;
            rdbDependentName.Checked = false;
            rdbDependantInformation.Checked = false;
            cmbServiceType.SelectedIndex = -1;
            cmbServiceTypeReject.SelectedIndex = -1;
            this.ClearFieldsInDTP();
            this.ClearFieldsRef();
            // The full-response service-type list is rebuilt from the dictionary each time,
            // because codes from the previous request are added to it below.
            cmbServiceType.Items.Clear();
            foreach (var x in DictionariesEligibility.ServiceType)
            {
                cmbServiceType.Items.Add(x.Key + " - " + x.Value);
            }
            cmbServiceTypeReject.Items.Clear();
            // Each service type requested in field 65 is offered in the reject list. It is also
            // added to the full list when the same text is not already there.
            for (int j = 1; j <= HandlerEligibility.CurrentItem.Field(65).count; j++)
            {
                // The repetition separator is turned into ':' before the description is looked up,
                // so a multi-part code appears as a single combo entry.
                string y = HandlerEligibility.CurrentItem.Value(65, j).StringValue.Replace(HandlerEligibility.RepetitionSeparator, ':');
                y = y + " - " + DictionariesMethods.RefLookUpInDict(DictionariesEligibility.ServiceType, y);
                if (!(cmbServiceTypeReject.Items.Contains(y)))
                    cmbServiceTypeReject.Items.Add(y);
                if (!(cmbServiceType.Items.Contains(y)))
                    cmbServiceType.Items.Add(y);
            }
            HandlerEligibility.CurrentBenefit = 1;
            // An empty field 104 means nothing has been answered yet. In that case the grid shows
            // the request's benefits in grey and the inputs are filled from request benefit 1.
            if (HandlerEligibility.CurrentItem.Field(104).StringValue == "")
            {
                dgvBenifits.Rows.Clear();
                LoadRequestBenefits();
                Load_Request_Info();
            }
            else
            {
                // Otherwise saved benefits are listed first and then the unanswered request rows.
                // Load_Benefits_Grid moves CurrentBenefit past the saved ones, so Load_Benefit
                // reads the position after the last saved benefit.
                Load_Benefits_Grid();
                Load_Benefit();
                _editMode = true;
            }
        }

        private void LoadRequestBenefits()
        {
            // A CurrentBenefit of 0 is treated as 1, so the loop and the row index i - 1 never go
            // below the first row.
            if (HandlerEligibility.CurrentBenefit == 0)
            {
                HandlerEligibility.CurrentBenefit = 1;
            }
            // Starts at CurrentBenefit, so after Load_Benefits_Grid only the request benefits
            // beyond the saved count are added. For example, 2 saved benefits and 3 requested
            // types add just request row 3.
            for (int i = HandlerEligibility.CurrentBenefit; i <= HandlerEligibility.CurrentItem.Field(65).count; i++)
            {
                dgvBenifits.Rows.Add();
                // Grey text marks rows taken from the request rather than saved response benefits.
                // Their status cell (column 0) stays empty.
                dgvBenifits.Rows[i - 1].DefaultCellStyle.ForeColor = Color.DarkGray;
                // Writing to row i - 1 requires the grid to hold exactly i - 1 rows before the Add
                // above. Both callers ensure this by clearing the grid or by filling the saved
                // rows first.
                dgvBenifits.Rows[i - 1].Cells[1].Value = HandlerEligibility.CurrentItem.Value(67, i).StringValue;
                dgvBenifits.Rows[i - 1].Cells[2].Value = HandlerEligibility.CurrentItem.Value(65, i).StringValue;
                dgvBenifits.Rows[i - 1].Cells[3].Value = HandlerEligibility.CurrentItem.Value(68, i).StringValue;
            }
        }

        /// <summary>
        /// Shows the current request in the embedded preview.
        /// </summary>
        private void Load_Inquiry()
        {
            // With no preview or printer, because construction failed, the inquiry cannot be
            // shown, so the method returns without error.
            if (printPreview == null || _printFormEligibility == null)
                return;
            _printFormEligibility.SetRecord(HandlerEligibility.CurrentItem, HandlerEligibility.CurrentID);
            // A new PrintDocument is created each time, so the page handlers attach to a fresh
            // document and do not stack on an old one.
            printPreview.Document = new System.Drawing.Printing.PrintDocument();
            if (printPreview.Document != null)
            {
                printPreview.Document.BeginPrint += _printFormEligibility.BeginPrint;
                printPreview.Document.PrintPage += _printFormEligibility.PrintPage;
            }
        }

        private void Load_Request_Info()

        {
            this.ClearFields();
            // The procedure code from field 66 is shown with subvalue marks replaced by ':'.
            txtProcCode.Text = HandlerEligibility.CurrentItem.Value(66, HandlerEligibility.CurrentBenefit).StringValue.Replace(Unidata.SVM, ":");
            // The procedure code controls are only made visible here, never hidden; this line
            // relies on ClearFields having reset them first.
            if (txtProcCode.Text != "")
            {
                txtProcCode.Visible = true;
                lblProcCode.Visible = true;
            }
            // The combos are selected from the request's raw codes for this benefit. Fields 68, 65
            // and 67 hold insurance type, service type and coverage level.
            cmbInsuranceType.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.Value(68, HandlerEligibility.CurrentBenefit).StringValue, cmbInsuranceType);
            cmbServiceType.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.Value(65, HandlerEligibility.CurrentBenefit).StringValue, cmbServiceType);
            cmbCoverageLevel.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.Value(67, HandlerEligibility.CurrentBenefit).StringValue, cmbCoverageLevel);

            // The matching grid row is selected only when it exists, so a benefit position past
            // the grid's rows does not throw.
            if (dgvBenifits.Rows.Count >= HandlerEligibility.CurrentBenefit)
                dgvBenifits.CurrentCell = dgvBenifits.Rows[HandlerEligibility.CurrentBenefit - 1].Cells[0];
        }

        private void Load_Benefit()
        {
            try
            {
                // Field 104 holds one value per benefit, and subvalues 1 to 13 map in order to the
                // input controls below. The grid columns use the same order.
                cmbEligibility.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 1).StringValue, cmbEligibility);
                cmbCoverageLevel.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 2).StringValue, cmbCoverageLevel);
                cmbServiceType.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 3).StringValue, cmbServiceType);
                cmbInsuranceType.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 4).StringValue, cmbInsuranceType);
                txtPlanCoverage.Text = HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 5).StringValue;
                cmbTimePeriod.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 6).StringValue, cmbTimePeriod);
                txtMoney.Text = HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 7).StringValue;
                txtPercent.Text = HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 8).StringValue;
                cmbQuantQual.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 9).StringValue, cmbQuantQual);
                txtQuantity.Text = HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 10).StringValue;
                // Subvalues 11 and 12 are read from HandlerEligibility.gitemEB, not from
                // CurrentItem.
                cmbAuth.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.gitemEB.SubValue(104, HandlerEligibility.CurrentBenefit, 11).StringValue, cmbAuth);
                cmbPlanNetwork.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.gitemEB.SubValue(104, HandlerEligibility.CurrentBenefit, 12).StringValue, cmbPlanNetwork);
                txtProcCode.Text = HandlerEligibility.CurrentItem.SubValue(104, HandlerEligibility.CurrentBenefit, 13).StringValue;
                // The free-text message comes from field 103 at the same benefit position.
                txtMessage.Text = HandlerEligibility.CurrentItem.SubValue(103, HandlerEligibility.CurrentBenefit, 1).StringValue;
                if (txtProcCode.Text != "")
                {
                    txtProcCode.Visible = true;
                    lblProcCode.Visible = true;
                }

            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void Load_Benefits_Grid()
        {
            try
            {
                dgvBenifits.Rows.Clear();
                // Builds one row per saved benefit, with column c taken from subvalue c + 1 of
                // that benefit.
                for (int i = 1; i <= HandlerEligibility.CurrentItem.Field(104).count; i++)
                {
                    dgvBenifits.Rows.Add();
                    dgvBenifits.Rows[i - 1].Cells[0].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 1).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[1].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 2).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[2].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 3).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[3].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 4).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[4].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 5).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[5].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 6).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[6].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 7).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[7].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 8).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[8].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 9).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[9].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 10).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[10].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 11).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[11].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 12).StringValue;
                    dgvBenifits.Rows[i - 1].Cells[12].Value = HandlerEligibility.CurrentItem.SubValue(104, i, 13).StringValue;
                }
                // Moving CurrentBenefit past the last saved benefit makes LoadRequestBenefits add
                // only the request rows that remain. For example, with 2 saved benefits it becomes
                // 3.
                HandlerEligibility.CurrentBenefit = HandlerEligibility.CurrentItem.Field(104).count + 1;
                LoadRequestBenefits();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        #endregion

        #region Main Buttons

        private void BtnAddDS_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives the scratch item and its benefit position, so its changes
                // land in _tempItem and not directly in CurrentItem.
                frmHSD frm = new frmHSD(_tempItem, _tempBenefit);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A result of OK counts as an edit, so Save is enabled and the change can be
                    // stored into colEBI.
                    btnSaveResponse.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }
        #endregion
    }
    #endregion
}
