using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HIPAAEligibilityResponder
{
    public partial class Frm271CreateResponse : Form
    {
        /// <summary>
        /// Builds all three answer tabs; layout is suspended until every control is placed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            splitContainer1 = new SplitContainer();
            tableLayoutPanelResponse = new TableLayoutPanel();
            tabControl1 = new TabControl();
            tabQuickResponse = new TabPage();
            panelQuickResponse = new Panel();
            btnClearQR = new Button();
            groupBox1 = new GroupBox();
            dgvDateQR = new DataGridView();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewButtonColumn2 = new DataGridViewButtonColumn();
            txtDateFromQR = new MaskedTextBox();
            txtDateToQR = new MaskedTextBox();
            lblDateToQR = new Label();
            dtpDateToQR = new DateTimePicker();
            dtpDateFromQR = new DateTimePicker();
            cmbDateTypeQR = new ComboBox();
            btnAddDateQR = new Button();
            lblDateQR = new Label();
            label8 = new Label();
            gbPatient = new GroupBox();
            rdbNo = new RadioButton();
            rdbYes = new RadioButton();
            tabReject = new TabPage();
            gbReject = new GroupBox();
            btnRejectDone = new Button();
            dgvRejection = new DataGridView();
            Valid = new DataGridViewTextBoxColumn();
            RejectReason = new DataGridViewTextBoxColumn();
            FollowUpCode = new DataGridViewTextBoxColumn();
            Loop = new DataGridViewTextBoxColumn();
            ServiceType = new DataGridViewTextBoxColumn();
            gbRejectAt = new GroupBox();
            rdbDependantInformation = new RadioButton();
            rdbTopLevel = new RadioButton();
            rdbInsuranceLevel = new RadioButton();
            rdbProviderLevel = new RadioButton();
            rdbSubscriberLevel = new RadioButton();
            rdbSubInformationLevel = new RadioButton();
            rdbDependentName = new RadioButton();
            gbRejectValid = new GroupBox();
            cmbServiceTypeReject = new ComboBox();
            lblServiceTypeReject = new Label();
            rdbValid = new RadioButton();
            rdbInvalid = new RadioButton();
            cmbRejectReason = new ComboBox();
            cmbFollowupCode = new ComboBox();
            btnAddRejection = new Button();
            lblReject = new Label();
            lblFollowUp = new Label();
            tabFullResponse = new TabPage();
            btnAddBenifit = new Button();
            gbDefinedBenifit = new GroupBox();
            dgvBenifits = new DataGridView();
            Status = new DataGridViewTextBoxColumn();
            Cov = new DataGridViewTextBoxColumn();
            SerType = new DataGridViewTextBoxColumn();
            InsType = new DataGridViewTextBoxColumn();
            Desc = new DataGridViewTextBoxColumn();
            Time = new DataGridViewTextBoxColumn();
            Mon = new DataGridViewTextBoxColumn();
            Perce = new DataGridViewTextBoxColumn();
            QuantQual = new DataGridViewTextBoxColumn();
            Quant = new DataGridViewTextBoxColumn();
            Auth = new DataGridViewTextBoxColumn();
            In = new DataGridViewTextBoxColumn();
            Proc = new DataGridViewTextBoxColumn();
            gbBenifit = new GroupBox();
            groupBox2 = new GroupBox();
            txtMessage = new TextBox();
            btnMPI = new Button();
            btnAddDS = new Button();
            pnlReference = new GroupBox();
            dgvQualifier = new DataGridView();
            IdQualifier = new DataGridViewTextBoxColumn();
            Id = new DataGridViewTextBoxColumn();
            Description = new DataGridViewTextBoxColumn();
            dataGridViewButtonColumn1 = new DataGridViewButtonColumn();
            btnAddRef = new Button();
            txtDescription = new TextBox();
            txtID = new TextBox();
            cmbRef = new ComboBox();
            button1 = new Button();
            label5 = new Label();
            lblRefId = new Label();
            lblRefQualifier = new Label();
            btnAdditional = new Button();
            label4 = new Label();
            pnlDate = new GroupBox();
            dgvDate = new DataGridView();
            DateTimeQualifier = new DataGridViewTextBoxColumn();
            DateFrom = new DataGridViewTextBoxColumn();
            Edit = new DataGridViewButtonColumn();
            txtDateFrom = new MaskedTextBox();
            txtDateTo = new MaskedTextBox();
            lblDateTo = new Label();
            dtpDateTo = new DateTimePicker();
            dtpDateFrom = new DateTimePicker();
            cmbDateType = new ComboBox();
            btnAddDate = new Button();
            lblDate = new Label();
            lblQualifier = new Label();
            gbCoInsurance = new GroupBox();
            cmbQuantQual = new ComboBox();
            txtMoney = new TextBox();
            txtPercent = new TextBox();
            txtQuantity = new TextBox();
            lblTime = new Label();
            Label14 = new Label();
            lblAmt = new Label();
            lblPercent = new Label();
            Label9 = new Label();
            lblQuantity = new Label();
            txtProcCode = new TextBox();
            cmbPlanNetwork = new ComboBox();
            cmbAuth = new ComboBox();
            cmbTimePeriod = new ComboBox();
            txtPlanCoverage = new TextBox();
            cmbInsuranceType = new ComboBox();
            cmbServiceType = new ComboBox();
            cmbCoverageLevel = new ComboBox();
            cmbEligibility = new ComboBox();
            label1 = new Label();
            lblProcCode = new Label();
            lblPlanNetwork = new Label();
            lblAuthorization = new Label();
            lblTimePeriod = new Label();
            lblDescription = new Label();
            lblInsuranceType = new Label();
            lblServiceType = new Label();
            lblCovLevel = new Label();
            lblEligibilityStatus = new Label();
            label2 = new Label();
            Frame3 = new GroupBox();
            btnDone = new Button();
            btnHelp = new Button();
            lblNumInquiry = new Label();
            btnPrevious = new Button();
            btnSaveResponse = new Button();
            btnNext = new Button();
            ToolTipMain = new ToolTip(components);
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tableLayoutPanelResponse.SuspendLayout();
            tabControl1.SuspendLayout();
            tabQuickResponse.SuspendLayout();
            panelQuickResponse.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)dgvDateQR).BeginInit();
            gbPatient.SuspendLayout();
            tabReject.SuspendLayout();
            gbReject.SuspendLayout();
            ((ISupportInitialize)dgvRejection).BeginInit();
            gbRejectAt.SuspendLayout();
            gbRejectValid.SuspendLayout();
            tabFullResponse.SuspendLayout();
            gbDefinedBenifit.SuspendLayout();
            ((ISupportInitialize)dgvBenifits).BeginInit();
            gbBenifit.SuspendLayout();
            groupBox2.SuspendLayout();
            pnlReference.SuspendLayout();
            ((ISupportInitialize)dgvQualifier).BeginInit();
            pnlDate.SuspendLayout();
            ((ISupportInitialize)dgvDate).BeginInit();
            gbCoInsurance.SuspendLayout();
            Frame3.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel2;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(tableLayoutPanelResponse);
            splitContainer1.Size = new Size(1274, 709);
            splitContainer1.SplitterDistance = 357;
            splitContainer1.TabIndex = 0;
            splitContainer1.SplitterMoved += SplitContainer1_SplitterMoved;
            // 
            // tableLayoutPanelResponse
            // 
            tableLayoutPanelResponse.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanelResponse.ColumnCount = 1;
            tableLayoutPanelResponse.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelResponse.Controls.Add(tabControl1, 0, 1);
            tableLayoutPanelResponse.Controls.Add(Frame3, 0, 0);
            tableLayoutPanelResponse.Dock = DockStyle.Fill;
            tableLayoutPanelResponse.Location = new Point(0, 0);
            tableLayoutPanelResponse.Name = "tableLayoutPanelResponse";
            tableLayoutPanelResponse.RowCount = 2;
            tableLayoutPanelResponse.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanelResponse.RowStyles.Add(new RowStyle());
            tableLayoutPanelResponse.Size = new Size(913, 709);
            tableLayoutPanelResponse.TabIndex = 1;
            // 
            // tabControl1
            // 
            tabControl1.Appearance = TabAppearance.FlatButtons;
            tabControl1.Controls.Add(tabQuickResponse);
            tabControl1.Controls.Add(tabReject);
            tabControl1.Controls.Add(tabFullResponse);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 204);
            tabControl1.ItemSize = new Size(130, 24);
            tabControl1.Location = new Point(4, 65);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(905, 640);
            tabControl1.SizeMode = TabSizeMode.Fixed;
            tabControl1.TabIndex = 0;
            // 
            // tabQuickResponse
            // 
            tabQuickResponse.BorderStyle = BorderStyle.FixedSingle;
            tabQuickResponse.Controls.Add(panelQuickResponse);
            tabQuickResponse.Location = new Point(4, 28);
            tabQuickResponse.Name = "tabQuickResponse";
            tabQuickResponse.Padding = new Padding(3);
            tabQuickResponse.Size = new Size(897, 608);
            tabQuickResponse.TabIndex = 0;
            tabQuickResponse.Text = "Quick Response";
            tabQuickResponse.UseVisualStyleBackColor = true;
            tabQuickResponse.Enter += TabQuickResponse_Enter;
            // 
            // panelQuickResponse
            // 
            panelQuickResponse.Controls.Add(btnClearQR);
            panelQuickResponse.Controls.Add(groupBox1);
            panelQuickResponse.Controls.Add(gbPatient);
            panelQuickResponse.Dock = DockStyle.Fill;
            panelQuickResponse.Location = new Point(3, 3);
            panelQuickResponse.Name = "panelQuickResponse";
            panelQuickResponse.Size = new Size(889, 600);
            panelQuickResponse.TabIndex = 0;
            // 
            // btnClearQR
            // 
            btnClearQR.Location = new Point(333, 65);
            btnClearQR.Name = "btnClearQR";
            btnClearQR.Size = new Size(80, 30);
            btnClearQR.TabIndex = 26;
            btnClearQR.Text = "Clear";
            btnClearQR.UseVisualStyleBackColor = true;
            btnClearQR.Click += BtnClearQR_Click;
            // 
            // groupBox1
            // 
            groupBox1.BackColor = SystemColors.Control;
            groupBox1.Controls.Add(dgvDateQR);
            groupBox1.Controls.Add(txtDateFromQR);
            groupBox1.Controls.Add(txtDateToQR);
            groupBox1.Controls.Add(lblDateToQR);
            groupBox1.Controls.Add(dtpDateToQR);
            groupBox1.Controls.Add(dtpDateFromQR);
            groupBox1.Controls.Add(cmbDateTypeQR);
            groupBox1.Controls.Add(btnAddDateQR);
            groupBox1.Controls.Add(lblDateQR);
            groupBox1.Controls.Add(label8);
            groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox1.ForeColor = SystemColors.ControlText;
            groupBox1.Location = new Point(6, 101);
            groupBox1.Name = "groupBox1";
            groupBox1.RightToLeft = RightToLeft.No;
            groupBox1.Size = new Size(415, 182);
            groupBox1.TabIndex = 25;
            groupBox1.TabStop = false;
            groupBox1.Text = "Optional Dates for Benefit";
            // 
            // dgvDateQR
            // 
            dgvDateQR.AllowUserToAddRows = false;
            dgvDateQR.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDateQR.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewButtonColumn2 });
            dgvDateQR.Location = new Point(8, 80);
            dgvDateQR.Name = "dgvDateQR";
            dgvDateQR.ReadOnly = true;
            dgvDateQR.RowHeadersVisible = false;
            dgvDateQR.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDateQR.Size = new Size(399, 91);
            dgvDateQR.TabIndex = 7;
            dgvDateQR.CellClick += DgvDateQR_CellClick;
            dgvDateQR.UserDeletingRow += DgvDateQR_UserDeletingRow;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn1.HeaderText = "DateTimeQualifier";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.HeaderText = "Date";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 140;
            // 
            // dataGridViewButtonColumn2
            // 
            dataGridViewButtonColumn2.HeaderText = "Edit";
            dataGridViewButtonColumn2.Name = "dataGridViewButtonColumn2";
            dataGridViewButtonColumn2.ReadOnly = true;
            dataGridViewButtonColumn2.Text = "Edit";
            dataGridViewButtonColumn2.Width = 70;
            // 
            // txtDateFromQR
            // 
            txtDateFromQR.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            txtDateFromQR.Location = new Point(96, 46);
            txtDateFromQR.Mask = "00/00/0000";
            txtDateFromQR.Name = "txtDateFromQR";
            txtDateFromQR.Size = new Size(71, 22);
            txtDateFromQR.TabIndex = 3;
            txtDateFromQR.ValidatingType = typeof(DateTime);
            txtDateFromQR.Validating += TxtDateFromQR_Validating;
            // 
            // txtDateToQR
            // 
            txtDateToQR.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            txtDateToQR.Location = new Point(235, 46);
            txtDateToQR.Mask = "00/00/0000";
            txtDateToQR.Name = "txtDateToQR";
            txtDateToQR.Size = new Size(71, 22);
            txtDateToQR.TabIndex = 5;
            txtDateToQR.ValidatingType = typeof(DateTime);
            txtDateToQR.Visible = false;
            txtDateToQR.Validating += TxtDateToQR_Validating;
            // 
            // lblDateToQR
            // 
            lblDateToQR.AutoSize = true;
            lblDateToQR.BackColor = SystemColors.Control;
            lblDateToQR.Cursor = Cursors.Default;
            lblDateToQR.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDateToQR.ForeColor = SystemColors.ControlText;
            lblDateToQR.Location = new Point(204, 49);
            lblDateToQR.Name = "lblDateToQR";
            lblDateToQR.RightToLeft = RightToLeft.No;
            lblDateToQR.Size = new Size(25, 16);
            lblDateToQR.TabIndex = 4;
            lblDateToQR.Text = "To";
            lblDateToQR.Visible = false;
            // 
            // dtpDateToQR
            // 
            dtpDateToQR.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            dtpDateToQR.Format = DateTimePickerFormat.Short;
            dtpDateToQR.Location = new Point(235, 46);
            dtpDateToQR.Name = "dtpDateToQR";
            dtpDateToQR.Size = new Size(103, 22);
            dtpDateToQR.TabIndex = 7;
            dtpDateToQR.Visible = false;
            dtpDateToQR.ValueChanged += DtpDateToQR_ValueChanged;
            // 
            // dtpDateFromQR
            // 
            dtpDateFromQR.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            dtpDateFromQR.Format = DateTimePickerFormat.Short;
            dtpDateFromQR.Location = new Point(96, 46);
            dtpDateFromQR.Name = "dtpDateFromQR";
            dtpDateFromQR.Size = new Size(102, 22);
            dtpDateFromQR.TabIndex = 8;
            dtpDateFromQR.ValueChanged += DtpDateFromQR_ValueChanged;
            // 
            // cmbDateTypeQR
            // 
            cmbDateTypeQR.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbDateTypeQR.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbDateTypeQR.BackColor = SystemColors.Window;
            cmbDateTypeQR.Cursor = Cursors.Default;
            cmbDateTypeQR.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            cmbDateTypeQR.ForeColor = SystemColors.WindowText;
            cmbDateTypeQR.Location = new Point(96, 16);
            cmbDateTypeQR.Name = "cmbDateTypeQR";
            cmbDateTypeQR.RightToLeft = RightToLeft.No;
            cmbDateTypeQR.Size = new Size(311, 24);
            cmbDateTypeQR.TabIndex = 1;
            cmbDateTypeQR.SelectedIndexChanged += CmbDateTypeQR_SelectedIndexChanged;
            cmbDateTypeQR.Validating += CmbDateTypeQR_Validating;
            // 
            // btnAddDateQR
            // 
            btnAddDateQR.BackColor = SystemColors.Control;
            btnAddDateQR.Cursor = Cursors.Default;
            btnAddDateQR.Enabled = false;
            btnAddDateQR.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAddDateQR.ForeColor = SystemColors.ControlText;
            btnAddDateQR.Location = new Point(345, 45);
            btnAddDateQR.Name = "btnAddDateQR";
            btnAddDateQR.RightToLeft = RightToLeft.No;
            btnAddDateQR.Size = new Size(62, 24);
            btnAddDateQR.TabIndex = 6;
            btnAddDateQR.Text = "Add";
            btnAddDateQR.TextImageRelation = TextImageRelation.ImageAboveText;
            btnAddDateQR.UseVisualStyleBackColor = false;
            btnAddDateQR.Click += BtnAddDateQR_Click;
            // 
            // lblDateQR
            // 
            lblDateQR.AutoSize = true;
            lblDateQR.BackColor = SystemColors.Control;
            lblDateQR.Cursor = Cursors.Default;
            lblDateQR.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDateQR.ForeColor = SystemColors.ControlText;
            lblDateQR.Location = new Point(5, 49);
            lblDateQR.Name = "lblDateQR";
            lblDateQR.RightToLeft = RightToLeft.No;
            lblDateQR.Size = new Size(71, 16);
            lblDateQR.TabIndex = 2;
            lblDateQR.Text = "Date From";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.BackColor = SystemColors.Control;
            label8.Cursor = Cursors.Default;
            label8.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label8.ForeColor = SystemColors.ControlText;
            label8.Location = new Point(5, 20);
            label8.Name = "label8";
            label8.RightToLeft = RightToLeft.No;
            label8.Size = new Size(89, 16);
            label8.TabIndex = 0;
            label8.Text = "Date Qualifier";
            // 
            // gbPatient
            // 
            gbPatient.BackColor = SystemColors.Control;
            gbPatient.Controls.Add(rdbNo);
            gbPatient.Controls.Add(rdbYes);
            gbPatient.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            gbPatient.ForeColor = SystemColors.ControlText;
            gbPatient.Location = new Point(6, 6);
            gbPatient.Name = "gbPatient";
            gbPatient.RightToLeft = RightToLeft.No;
            gbPatient.Size = new Size(183, 89);
            gbPatient.TabIndex = 0;
            gbPatient.TabStop = false;
            gbPatient.Text = "Patient is Covered";
            // 
            // rdbNo
            // 
            rdbNo.BackColor = SystemColors.Control;
            rdbNo.Cursor = Cursors.Default;
            rdbNo.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbNo.ForeColor = SystemColors.ControlText;
            rdbNo.Location = new Point(24, 56);
            rdbNo.Name = "rdbNo";
            rdbNo.RightToLeft = RightToLeft.No;
            rdbNo.Size = new Size(49, 23);
            rdbNo.TabIndex = 1;
            rdbNo.TabStop = true;
            rdbNo.Text = "No";
            rdbNo.UseVisualStyleBackColor = false;
            rdbNo.CheckedChanged += RdbNo_CheckedChanged;
            // 
            // rdbYes
            // 
            rdbYes.BackColor = SystemColors.Control;
            rdbYes.Cursor = Cursors.Default;
            rdbYes.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbYes.ForeColor = SystemColors.ControlText;
            rdbYes.Location = new Point(24, 25);
            rdbYes.Name = "rdbYes";
            rdbYes.RightToLeft = RightToLeft.No;
            rdbYes.Size = new Size(70, 25);
            rdbYes.TabIndex = 0;
            rdbYes.TabStop = true;
            rdbYes.Text = "Yes";
            rdbYes.UseVisualStyleBackColor = false;
            rdbYes.CheckedChanged += RdbYes_CheckedChanged;
            // 
            // tabReject
            // 
            tabReject.BorderStyle = BorderStyle.FixedSingle;
            tabReject.Controls.Add(gbReject);
            tabReject.Location = new Point(4, 28);
            tabReject.Name = "tabReject";
            tabReject.Padding = new Padding(3);
            tabReject.Size = new Size(897, 608);
            tabReject.TabIndex = 1;
            tabReject.Text = "Reject";
            tabReject.UseVisualStyleBackColor = true;
            tabReject.Enter += TabReject_Enter;
            // 
            // gbReject
            // 
            gbReject.BackColor = SystemColors.Control;
            gbReject.Controls.Add(btnRejectDone);
            gbReject.Controls.Add(dgvRejection);
            gbReject.Controls.Add(gbRejectAt);
            gbReject.Controls.Add(gbRejectValid);
            gbReject.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            gbReject.ForeColor = SystemColors.ControlText;
            gbReject.Location = new Point(6, 6);
            gbReject.Name = "gbReject";
            gbReject.RightToLeft = RightToLeft.No;
            gbReject.Size = new Size(679, 425);
            gbReject.TabIndex = 0;
            gbReject.TabStop = false;
            gbReject.Text = "Rejection due to Error Condition in Request";
            // 
            // btnRejectDone
            // 
            btnRejectDone.BackColor = SystemColors.Control;
            btnRejectDone.Cursor = Cursors.Default;
            btnRejectDone.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnRejectDone.ForeColor = SystemColors.ControlText;
            btnRejectDone.Location = new Point(590, 387);
            btnRejectDone.Name = "btnRejectDone";
            btnRejectDone.RightToLeft = RightToLeft.No;
            btnRejectDone.Size = new Size(81, 30);
            btnRejectDone.TabIndex = 4;
            btnRejectDone.Text = "Done";
            btnRejectDone.TextImageRelation = TextImageRelation.ImageAboveText;
            btnRejectDone.UseVisualStyleBackColor = false;
            btnRejectDone.Click += BtnSave_Click;
            // 
            // dgvRejection
            // 
            dgvRejection.AllowUserToAddRows = false;
            dgvRejection.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvRejection.Columns.AddRange(new DataGridViewColumn[] { Valid, RejectReason, FollowUpCode, Loop, ServiceType });
            dgvRejection.Location = new Point(7, 246);
            dgvRejection.Name = "dgvRejection";
            dgvRejection.ReadOnly = true;
            dgvRejection.Size = new Size(664, 137);
            dgvRejection.TabIndex = 2;
            // 
            // Valid
            // 
            Valid.HeaderText = "Valid";
            Valid.Name = "Valid";
            Valid.ReadOnly = true;
            Valid.Width = 45;
            // 
            // RejectReason
            // 
            RejectReason.HeaderText = "Reject Reason";
            RejectReason.Name = "RejectReason";
            RejectReason.ReadOnly = true;
            RejectReason.Width = 270;
            // 
            // FollowUpCode
            // 
            FollowUpCode.HeaderText = "Follow-upCode";
            FollowUpCode.Name = "FollowUpCode";
            FollowUpCode.ReadOnly = true;
            FollowUpCode.Width = 160;
            // 
            // Loop
            // 
            Loop.HeaderText = "Loop";
            Loop.Name = "Loop";
            Loop.ReadOnly = true;
            Loop.Width = 60;
            // 
            // ServiceType
            // 
            ServiceType.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ServiceType.HeaderText = "Serv.Type";
            ServiceType.Name = "ServiceType";
            ServiceType.ReadOnly = true;
            // 
            // gbRejectAt
            // 
            gbRejectAt.BackColor = SystemColors.Control;
            gbRejectAt.Controls.Add(rdbDependantInformation);
            gbRejectAt.Controls.Add(rdbTopLevel);
            gbRejectAt.Controls.Add(rdbInsuranceLevel);
            gbRejectAt.Controls.Add(rdbProviderLevel);
            gbRejectAt.Controls.Add(rdbSubscriberLevel);
            gbRejectAt.Controls.Add(rdbSubInformationLevel);
            gbRejectAt.Controls.Add(rdbDependentName);
            gbRejectAt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            gbRejectAt.ForeColor = SystemColors.ControlText;
            gbRejectAt.Location = new Point(7, 21);
            gbRejectAt.Name = "gbRejectAt";
            gbRejectAt.RightToLeft = RightToLeft.No;
            gbRejectAt.Size = new Size(240, 218);
            gbRejectAt.TabIndex = 0;
            gbRejectAt.TabStop = false;
            gbRejectAt.Text = "Reject at:";
            // 
            // rdbDependantInformation
            // 
            rdbDependantInformation.AutoSize = true;
            rdbDependantInformation.BackColor = SystemColors.Control;
            rdbDependantInformation.Cursor = Cursors.Default;
            rdbDependantInformation.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbDependantInformation.ForeColor = SystemColors.ControlText;
            rdbDependantInformation.Location = new Point(8, 188);
            rdbDependantInformation.Name = "rdbDependantInformation";
            rdbDependantInformation.RightToLeft = RightToLeft.No;
            rdbDependantInformation.Size = new Size(197, 20);
            rdbDependantInformation.TabIndex = 6;
            rdbDependantInformation.TabStop = true;
            rdbDependantInformation.Text = "Dependent Information Level";
            rdbDependantInformation.UseVisualStyleBackColor = false;
            rdbDependantInformation.CheckedChanged += RdbDependantInformation_CheckedChanged;
            // 
            // rdbTopLevel
            // 
            rdbTopLevel.AutoSize = true;
            rdbTopLevel.BackColor = SystemColors.Control;
            rdbTopLevel.Cursor = Cursors.Default;
            rdbTopLevel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbTopLevel.ForeColor = SystemColors.ControlText;
            rdbTopLevel.Location = new Point(8, 20);
            rdbTopLevel.Name = "rdbTopLevel";
            rdbTopLevel.RightToLeft = RightToLeft.No;
            rdbTopLevel.Size = new Size(87, 20);
            rdbTopLevel.TabIndex = 0;
            rdbTopLevel.TabStop = true;
            rdbTopLevel.Text = "Top Level";
            rdbTopLevel.UseVisualStyleBackColor = false;
            rdbTopLevel.CheckedChanged += RdbTopLevel_CheckedChanged;
            // 
            // rdbInsuranceLevel
            // 
            rdbInsuranceLevel.AutoSize = true;
            rdbInsuranceLevel.BackColor = SystemColors.Control;
            rdbInsuranceLevel.Cursor = Cursors.Default;
            rdbInsuranceLevel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbInsuranceLevel.ForeColor = SystemColors.ControlText;
            rdbInsuranceLevel.Location = new Point(8, 48);
            rdbInsuranceLevel.Name = "rdbInsuranceLevel";
            rdbInsuranceLevel.RightToLeft = RightToLeft.No;
            rdbInsuranceLevel.Size = new Size(120, 20);
            rdbInsuranceLevel.TabIndex = 1;
            rdbInsuranceLevel.TabStop = true;
            rdbInsuranceLevel.Text = "Insurance Level";
            rdbInsuranceLevel.UseVisualStyleBackColor = false;
            rdbInsuranceLevel.CheckedChanged += RdbInsuranceLevel_CheckedChanged;
            // 
            // rdbProviderLevel
            // 
            rdbProviderLevel.AutoSize = true;
            rdbProviderLevel.BackColor = SystemColors.Control;
            rdbProviderLevel.Cursor = Cursors.Default;
            rdbProviderLevel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbProviderLevel.ForeColor = SystemColors.ControlText;
            rdbProviderLevel.Location = new Point(8, 76);
            rdbProviderLevel.Name = "rdbProviderLevel";
            rdbProviderLevel.RightToLeft = RightToLeft.No;
            rdbProviderLevel.Size = new Size(113, 20);
            rdbProviderLevel.TabIndex = 2;
            rdbProviderLevel.TabStop = true;
            rdbProviderLevel.Text = "Provider Level";
            rdbProviderLevel.UseVisualStyleBackColor = false;
            rdbProviderLevel.CheckedChanged += RdbProviderLevel_CheckedChanged;
            // 
            // rdbSubscriberLevel
            // 
            rdbSubscriberLevel.AutoSize = true;
            rdbSubscriberLevel.BackColor = SystemColors.Control;
            rdbSubscriberLevel.Cursor = Cursors.Default;
            rdbSubscriberLevel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbSubscriberLevel.ForeColor = SystemColors.ControlText;
            rdbSubscriberLevel.Location = new Point(8, 104);
            rdbSubscriberLevel.Name = "rdbSubscriberLevel";
            rdbSubscriberLevel.RightToLeft = RightToLeft.No;
            rdbSubscriberLevel.Size = new Size(167, 20);
            rdbSubscriberLevel.TabIndex = 3;
            rdbSubscriberLevel.TabStop = true;
            rdbSubscriberLevel.Text = "Subscriber Name Level";
            rdbSubscriberLevel.UseVisualStyleBackColor = false;
            rdbSubscriberLevel.CheckedChanged += RdbSubscriberLevel_CheckedChanged;
            // 
            // rdbSubInformationLevel
            // 
            rdbSubInformationLevel.AutoSize = true;
            rdbSubInformationLevel.BackColor = SystemColors.Control;
            rdbSubInformationLevel.Cursor = Cursors.Default;
            rdbSubInformationLevel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbSubInformationLevel.ForeColor = SystemColors.ControlText;
            rdbSubInformationLevel.Location = new Point(8, 132);
            rdbSubInformationLevel.Name = "rdbSubInformationLevel";
            rdbSubInformationLevel.RightToLeft = RightToLeft.No;
            rdbSubInformationLevel.Size = new Size(195, 20);
            rdbSubInformationLevel.TabIndex = 4;
            rdbSubInformationLevel.TabStop = true;
            rdbSubInformationLevel.Text = "Subscriber Information Level";
            rdbSubInformationLevel.UseVisualStyleBackColor = false;
            rdbSubInformationLevel.CheckedChanged += RdbSubInformationLevel_CheckedChanged;
            // 
            // rdbDependentName
            // 
            rdbDependentName.AutoSize = true;
            rdbDependentName.BackColor = SystemColors.Control;
            rdbDependentName.Cursor = Cursors.Default;
            rdbDependentName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbDependentName.ForeColor = SystemColors.ControlText;
            rdbDependentName.Location = new Point(8, 160);
            rdbDependentName.Name = "rdbDependentName";
            rdbDependentName.RightToLeft = RightToLeft.No;
            rdbDependentName.Size = new Size(169, 20);
            rdbDependentName.TabIndex = 5;
            rdbDependentName.TabStop = true;
            rdbDependentName.Text = "Dependent Name Level";
            rdbDependentName.UseVisualStyleBackColor = false;
            rdbDependentName.CheckedChanged += RdbDependentName_CheckedChanged;
            // 
            // gbRejectValid
            // 
            gbRejectValid.BackColor = SystemColors.Control;
            gbRejectValid.Controls.Add(cmbServiceTypeReject);
            gbRejectValid.Controls.Add(lblServiceTypeReject);
            gbRejectValid.Controls.Add(rdbValid);
            gbRejectValid.Controls.Add(rdbInvalid);
            gbRejectValid.Controls.Add(cmbRejectReason);
            gbRejectValid.Controls.Add(cmbFollowupCode);
            gbRejectValid.Controls.Add(btnAddRejection);
            gbRejectValid.Controls.Add(lblReject);
            gbRejectValid.Controls.Add(lblFollowUp);
            gbRejectValid.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbRejectValid.ForeColor = SystemColors.ControlText;
            gbRejectValid.Location = new Point(253, 21);
            gbRejectValid.Name = "gbRejectValid";
            gbRejectValid.RightToLeft = RightToLeft.No;
            gbRejectValid.Size = new Size(418, 218);
            gbRejectValid.TabIndex = 1;
            gbRejectValid.TabStop = false;
            // 
            // cmbServiceTypeReject
            // 
            cmbServiceTypeReject.BackColor = SystemColors.Window;
            cmbServiceTypeReject.Cursor = Cursors.Default;
            cmbServiceTypeReject.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbServiceTypeReject.ForeColor = SystemColors.WindowText;
            cmbServiceTypeReject.Location = new Point(10, 176);
            cmbServiceTypeReject.Name = "cmbServiceTypeReject";
            cmbServiceTypeReject.RightToLeft = RightToLeft.No;
            cmbServiceTypeReject.Size = new Size(303, 24);
            cmbServiceTypeReject.TabIndex = 7;
            cmbServiceTypeReject.Visible = false;
            // 
            // lblServiceTypeReject
            // 
            lblServiceTypeReject.AutoSize = true;
            lblServiceTypeReject.BackColor = SystemColors.Control;
            lblServiceTypeReject.Cursor = Cursors.Default;
            lblServiceTypeReject.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblServiceTypeReject.ForeColor = SystemColors.ControlText;
            lblServiceTypeReject.Location = new Point(10, 160);
            lblServiceTypeReject.Name = "lblServiceTypeReject";
            lblServiceTypeReject.RightToLeft = RightToLeft.No;
            lblServiceTypeReject.Size = new Size(125, 16);
            lblServiceTypeReject.TabIndex = 6;
            lblServiceTypeReject.Text = "Service Type Code";
            lblServiceTypeReject.Visible = false;
            // 
            // rdbValid
            // 
            rdbValid.BackColor = SystemColors.Control;
            rdbValid.Cursor = Cursors.Default;
            rdbValid.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbValid.ForeColor = SystemColors.ControlText;
            rdbValid.Location = new Point(9, 16);
            rdbValid.Name = "rdbValid";
            rdbValid.RightToLeft = RightToLeft.No;
            rdbValid.Size = new Size(137, 25);
            rdbValid.TabIndex = 0;
            rdbValid.TabStop = true;
            rdbValid.Text = "Request is Valid";
            rdbValid.UseVisualStyleBackColor = false;
            // 
            // rdbInvalid
            // 
            rdbInvalid.BackColor = SystemColors.Control;
            rdbInvalid.Cursor = Cursors.Default;
            rdbInvalid.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbInvalid.ForeColor = SystemColors.ControlText;
            rdbInvalid.Location = new Point(9, 40);
            rdbInvalid.Name = "rdbInvalid";
            rdbInvalid.RightToLeft = RightToLeft.No;
            rdbInvalid.Size = new Size(169, 25);
            rdbInvalid.TabIndex = 1;
            rdbInvalid.TabStop = true;
            rdbInvalid.Text = "Request is not Valid";
            rdbInvalid.UseVisualStyleBackColor = false;
            // 
            // cmbRejectReason
            // 
            cmbRejectReason.BackColor = SystemColors.Window;
            cmbRejectReason.Cursor = Cursors.Default;
            cmbRejectReason.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbRejectReason.ForeColor = SystemColors.WindowText;
            cmbRejectReason.Location = new Point(9, 88);
            cmbRejectReason.Name = "cmbRejectReason";
            cmbRejectReason.RightToLeft = RightToLeft.No;
            cmbRejectReason.Size = new Size(385, 24);
            cmbRejectReason.TabIndex = 3;
            // 
            // cmbFollowupCode
            // 
            cmbFollowupCode.BackColor = SystemColors.Window;
            cmbFollowupCode.Cursor = Cursors.Default;
            cmbFollowupCode.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbFollowupCode.ForeColor = SystemColors.WindowText;
            cmbFollowupCode.Location = new Point(9, 132);
            cmbFollowupCode.Name = "cmbFollowupCode";
            cmbFollowupCode.RightToLeft = RightToLeft.No;
            cmbFollowupCode.Size = new Size(385, 24);
            cmbFollowupCode.TabIndex = 5;
            // 
            // btnAddRejection
            // 
            btnAddRejection.BackColor = SystemColors.Control;
            btnAddRejection.Cursor = Cursors.Default;
            btnAddRejection.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAddRejection.ForeColor = SystemColors.ControlText;
            btnAddRejection.Location = new Point(324, 170);
            btnAddRejection.Name = "btnAddRejection";
            btnAddRejection.RightToLeft = RightToLeft.No;
            btnAddRejection.Size = new Size(70, 30);
            btnAddRejection.TabIndex = 8;
            btnAddRejection.Text = "Add";
            btnAddRejection.TextImageRelation = TextImageRelation.ImageAboveText;
            btnAddRejection.UseVisualStyleBackColor = false;
            btnAddRejection.Click += BtnAddRejection_Click;
            // 
            // lblReject
            // 
            lblReject.AutoSize = true;
            lblReject.BackColor = SystemColors.Control;
            lblReject.Cursor = Cursors.Default;
            lblReject.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblReject.ForeColor = SystemColors.ControlText;
            lblReject.Location = new Point(9, 72);
            lblReject.Name = "lblReject";
            lblReject.RightToLeft = RightToLeft.No;
            lblReject.Size = new Size(116, 16);
            lblReject.TabIndex = 2;
            lblReject.Text = "Rejection Reason";
            // 
            // lblFollowUp
            // 
            lblFollowUp.AutoSize = true;
            lblFollowUp.BackColor = SystemColors.Control;
            lblFollowUp.Cursor = Cursors.Default;
            lblFollowUp.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblFollowUp.ForeColor = SystemColors.ControlText;
            lblFollowUp.Location = new Point(9, 116);
            lblFollowUp.Name = "lblFollowUp";
            lblFollowUp.RightToLeft = RightToLeft.No;
            lblFollowUp.Size = new Size(102, 16);
            lblFollowUp.TabIndex = 4;
            lblFollowUp.Text = "Follow-up Code";
            // 
            // tabFullResponse
            // 
            tabFullResponse.AutoScroll = true;
            tabFullResponse.BorderStyle = BorderStyle.FixedSingle;
            tabFullResponse.Controls.Add(btnAddBenifit);
            tabFullResponse.Controls.Add(gbDefinedBenifit);
            tabFullResponse.Controls.Add(gbBenifit);
            tabFullResponse.Location = new Point(4, 28);
            tabFullResponse.Name = "tabFullResponse";
            tabFullResponse.Padding = new Padding(3);
            tabFullResponse.Size = new Size(897, 608);
            tabFullResponse.TabIndex = 2;
            tabFullResponse.Text = "Full Response";
            tabFullResponse.UseVisualStyleBackColor = true;
            tabFullResponse.Enter += TabFullResponse_Enter;
            // 
            // btnAddBenifit
            // 
            btnAddBenifit.BackColor = SystemColors.Control;
            btnAddBenifit.Cursor = Cursors.Default;
            btnAddBenifit.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAddBenifit.ForeColor = SystemColors.ControlText;
            btnAddBenifit.Location = new Point(350, 145);
            btnAddBenifit.Name = "btnAddBenifit";
            btnAddBenifit.RightToLeft = RightToLeft.No;
            btnAddBenifit.Size = new Size(140, 30);
            btnAddBenifit.TabIndex = 25;
            btnAddBenifit.Text = "Add Benefit";
            btnAddBenifit.TextImageRelation = TextImageRelation.ImageAboveText;
            btnAddBenifit.UseVisualStyleBackColor = false;
            btnAddBenifit.Click += BtnAddBenifit_Click;
            // 
            // gbDefinedBenifit
            // 
            gbDefinedBenifit.BackColor = SystemColors.Control;
            gbDefinedBenifit.Controls.Add(dgvBenifits);
            gbDefinedBenifit.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            gbDefinedBenifit.ForeColor = SystemColors.ControlText;
            gbDefinedBenifit.Location = new Point(6, 6);
            gbDefinedBenifit.Name = "gbDefinedBenifit";
            gbDefinedBenifit.RightToLeft = RightToLeft.No;
            gbDefinedBenifit.Size = new Size(884, 140);
            gbDefinedBenifit.TabIndex = 0;
            gbDefinedBenifit.TabStop = false;
            gbDefinedBenifit.Text = "List of Defined Benefits";
            // 
            // dgvBenifits
            // 
            dgvBenifits.AllowUserToAddRows = false;
            dgvBenifits.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvBenifits.Columns.AddRange(new DataGridViewColumn[] { Status, Cov, SerType, InsType, Desc, Time, Mon, Perce, QuantQual, Quant, Auth, In, Proc });
            dgvBenifits.Location = new Point(8, 20);
            dgvBenifits.MultiSelect = false;
            dgvBenifits.Name = "dgvBenifits";
            dgvBenifits.ReadOnly = true;
            dgvBenifits.Size = new Size(869, 111);
            dgvBenifits.TabIndex = 0;
            dgvBenifits.UserDeletingRow += DgvBenifits_UserDeletingRow;
            dgvBenifits.DoubleClick += DgvBenifits_DoubleClick;
            // 
            // Status
            // 
            Status.HeaderText = "Status";
            Status.Name = "Status";
            Status.ReadOnly = true;
            Status.Width = 70;
            // 
            // Cov
            // 
            Cov.HeaderText = "Cov";
            Cov.Name = "Cov";
            Cov.ReadOnly = true;
            Cov.Width = 50;
            // 
            // SerType
            // 
            SerType.HeaderText = "Ser.Type";
            SerType.Name = "SerType";
            SerType.ReadOnly = true;
            SerType.Width = 90;
            // 
            // InsType
            // 
            InsType.HeaderText = "Ins.Type";
            InsType.Name = "InsType";
            InsType.ReadOnly = true;
            InsType.Width = 90;
            // 
            // Desc
            // 
            Desc.HeaderText = "Desc";
            Desc.Name = "Desc";
            Desc.ReadOnly = true;
            // 
            // Time
            // 
            Time.HeaderText = "Time";
            Time.Name = "Time";
            Time.ReadOnly = true;
            Time.Width = 50;
            // 
            // Mon
            // 
            Mon.HeaderText = "Mon";
            Mon.Name = "Mon";
            Mon.ReadOnly = true;
            Mon.Width = 50;
            // 
            // Perce
            // 
            Perce.HeaderText = "Perce";
            Perce.Name = "Perce";
            Perce.ReadOnly = true;
            Perce.Width = 55;
            // 
            // QuantQual
            // 
            QuantQual.HeaderText = "Quant.Qual";
            QuantQual.Name = "QuantQual";
            QuantQual.ReadOnly = true;
            QuantQual.Width = 60;
            // 
            // Quant
            // 
            Quant.HeaderText = "Quant";
            Quant.Name = "Quant";
            Quant.ReadOnly = true;
            Quant.Width = 55;
            // 
            // Auth
            // 
            Auth.HeaderText = "Auth";
            Auth.Name = "Auth";
            Auth.ReadOnly = true;
            Auth.Width = 50;
            // 
            // In
            // 
            In.HeaderText = "In";
            In.Name = "In";
            In.ReadOnly = true;
            In.Width = 50;
            // 
            // Proc
            // 
            Proc.HeaderText = "Proc";
            Proc.Name = "Proc";
            Proc.ReadOnly = true;
            Proc.Width = 50;
            // 
            // gbBenifit
            // 
            gbBenifit.BackColor = SystemColors.Control;
            gbBenifit.Controls.Add(groupBox2);
            gbBenifit.Controls.Add(btnMPI);
            gbBenifit.Controls.Add(btnAddDS);
            gbBenifit.Controls.Add(pnlReference);
            gbBenifit.Controls.Add(btnAdditional);
            gbBenifit.Controls.Add(label4);
            gbBenifit.Controls.Add(pnlDate);
            gbBenifit.Controls.Add(gbCoInsurance);
            gbBenifit.Controls.Add(txtProcCode);
            gbBenifit.Controls.Add(cmbPlanNetwork);
            gbBenifit.Controls.Add(cmbAuth);
            gbBenifit.Controls.Add(cmbTimePeriod);
            gbBenifit.Controls.Add(txtPlanCoverage);
            gbBenifit.Controls.Add(cmbInsuranceType);
            gbBenifit.Controls.Add(cmbServiceType);
            gbBenifit.Controls.Add(cmbCoverageLevel);
            gbBenifit.Controls.Add(cmbEligibility);
            gbBenifit.Controls.Add(label1);
            gbBenifit.Controls.Add(lblProcCode);
            gbBenifit.Controls.Add(lblPlanNetwork);
            gbBenifit.Controls.Add(lblAuthorization);
            gbBenifit.Controls.Add(lblTimePeriod);
            gbBenifit.Controls.Add(lblDescription);
            gbBenifit.Controls.Add(lblInsuranceType);
            gbBenifit.Controls.Add(lblServiceType);
            gbBenifit.Controls.Add(lblCovLevel);
            gbBenifit.Controls.Add(lblEligibilityStatus);
            gbBenifit.Controls.Add(label2);
            gbBenifit.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            gbBenifit.ForeColor = SystemColors.ControlText;
            gbBenifit.Location = new Point(6, 172);
            gbBenifit.Name = "gbBenifit";
            gbBenifit.RightToLeft = RightToLeft.No;
            gbBenifit.Size = new Size(884, 433);
            gbBenifit.TabIndex = 1;
            gbBenifit.TabStop = false;
            gbBenifit.Text = "Describe Benefit";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(txtMessage);
            groupBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox2.Location = new Point(514, 160);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(351, 83);
            groupBox2.TabIndex = 27;
            groupBox2.TabStop = false;
            groupBox2.Text = "Eligibility Message (265 characters max)";
            // 
            // txtMessage
            // 
            txtMessage.AcceptsReturn = true;
            txtMessage.BackColor = SystemColors.Window;
            txtMessage.CharacterCasing = CharacterCasing.Upper;
            txtMessage.Cursor = Cursors.IBeam;
            txtMessage.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtMessage.ForeColor = SystemColors.WindowText;
            txtMessage.Location = new Point(6, 21);
            txtMessage.MaxLength = 265;
            txtMessage.Multiline = true;
            txtMessage.Name = "txtMessage";
            txtMessage.RightToLeft = RightToLeft.No;
            txtMessage.ScrollBars = ScrollBars.Vertical;
            txtMessage.Size = new Size(336, 54);
            txtMessage.TabIndex = 22;
            txtMessage.TextChanged += TxtMessage_TextChanged;
            // 
            // btnMPI
            // 
            btnMPI.BackColor = SystemColors.Control;
            btnMPI.Cursor = Cursors.Default;
            btnMPI.Font = new Font("Arial", 9F, FontStyle.Bold);
            btnMPI.ForeColor = SystemColors.ControlText;
            btnMPI.Location = new Point(758, 119);
            btnMPI.Name = "btnMPI";
            btnMPI.RightToLeft = RightToLeft.No;
            btnMPI.Size = new Size(125, 30);
            btnMPI.TabIndex = 26;
            btnMPI.Text = "Military Info";
            btnMPI.TextImageRelation = TextImageRelation.ImageAboveText;
            btnMPI.UseVisualStyleBackColor = false;
            btnMPI.Visible = false;
            btnMPI.Click += BtnMPI_Click;
            // 
            // btnAddDS
            // 
            btnAddDS.BackColor = SystemColors.Control;
            btnAddDS.Cursor = Cursors.Default;
            btnAddDS.Font = new Font("Arial", 9F, FontStyle.Bold);
            btnAddDS.ForeColor = SystemColors.ControlText;
            btnAddDS.Location = new Point(758, 76);
            btnAddDS.Name = "btnAddDS";
            btnAddDS.RightToLeft = RightToLeft.No;
            btnAddDS.Size = new Size(125, 40);
            btnAddDS.TabIndex = 20;
            btnAddDS.Text = "Add Delivery Specs";
            btnAddDS.TextImageRelation = TextImageRelation.ImageAboveText;
            btnAddDS.UseVisualStyleBackColor = false;
            btnAddDS.Click += BtnAddDS_Click;
            // 
            // pnlReference
            // 
            pnlReference.BackColor = SystemColors.Control;
            pnlReference.Controls.Add(dgvQualifier);
            pnlReference.Controls.Add(btnAddRef);
            pnlReference.Controls.Add(txtDescription);
            pnlReference.Controls.Add(txtID);
            pnlReference.Controls.Add(cmbRef);
            pnlReference.Controls.Add(button1);
            pnlReference.Controls.Add(label5);
            pnlReference.Controls.Add(lblRefId);
            pnlReference.Controls.Add(lblRefQualifier);
            pnlReference.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
            pnlReference.ForeColor = SystemColors.ControlText;
            pnlReference.Location = new Point(415, 246);
            pnlReference.Name = "pnlReference";
            pnlReference.RightToLeft = RightToLeft.No;
            pnlReference.Size = new Size(465, 176);
            pnlReference.TabIndex = 23;
            pnlReference.TabStop = false;
            pnlReference.Text = "Additional Subscriber Identification";
            // 
            // dgvQualifier
            // 
            dgvQualifier.AllowUserToAddRows = false;
            dgvQualifier.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvQualifier.Columns.AddRange(new DataGridViewColumn[] { IdQualifier, Id, Description, dataGridViewButtonColumn1 });
            dgvQualifier.Location = new Point(0, 82);
            dgvQualifier.Name = "dgvQualifier";
            dgvQualifier.ReadOnly = true;
            dgvQualifier.RowHeadersVisible = false;
            dgvQualifier.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvQualifier.Size = new Size(463, 91);
            dgvQualifier.TabIndex = 8;
            dgvQualifier.CellClick += DgvQualifier_CellClick;
            dgvQualifier.UserDeletingRow += DgvQualifier_UserDeletingRow;
            // 
            // IdQualifier
            // 
            IdQualifier.HeaderText = "IdQualifier";
            IdQualifier.Name = "IdQualifier";
            IdQualifier.ReadOnly = true;
            IdQualifier.Width = 120;
            // 
            // Id
            // 
            Id.HeaderText = "Id";
            Id.Name = "Id";
            Id.ReadOnly = true;
            Id.Width = 120;
            // 
            // Description
            // 
            Description.HeaderText = "Description";
            Description.Name = "Description";
            Description.ReadOnly = true;
            Description.Width = 170;
            // 
            // dataGridViewButtonColumn1
            // 
            dataGridViewButtonColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewButtonColumn1.HeaderText = "Edit";
            dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            dataGridViewButtonColumn1.ReadOnly = true;
            dataGridViewButtonColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewButtonColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // btnAddRef
            // 
            btnAddRef.BackColor = SystemColors.Control;
            btnAddRef.Cursor = Cursors.Default;
            btnAddRef.Enabled = false;
            btnAddRef.Font = new Font("Arial", 9F, FontStyle.Bold);
            btnAddRef.ForeColor = SystemColors.ControlText;
            btnAddRef.Location = new Point(398, 57);
            btnAddRef.Name = "btnAddRef";
            btnAddRef.RightToLeft = RightToLeft.No;
            btnAddRef.Size = new Size(62, 24);
            btnAddRef.TabIndex = 7;
            btnAddRef.Text = "Add";
            btnAddRef.TextImageRelation = TextImageRelation.ImageAboveText;
            btnAddRef.UseVisualStyleBackColor = false;
            btnAddRef.Click += BtnAddRef_Click;
            // 
            // txtDescription
            // 
            txtDescription.AcceptsReturn = true;
            txtDescription.BackColor = SystemColors.Window;
            txtDescription.CharacterCasing = CharacterCasing.Upper;
            txtDescription.Cursor = Cursors.IBeam;
            txtDescription.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtDescription.ForeColor = SystemColors.WindowText;
            txtDescription.Location = new Point(79, 58);
            txtDescription.MaxLength = 80;
            txtDescription.Name = "txtDescription";
            txtDescription.RightToLeft = RightToLeft.No;
            txtDescription.Size = new Size(317, 22);
            txtDescription.TabIndex = 6;
            // 
            // txtID
            // 
            txtID.AcceptsReturn = true;
            txtID.BackColor = SystemColors.Window;
            txtID.CharacterCasing = CharacterCasing.Upper;
            txtID.Cursor = Cursors.IBeam;
            txtID.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtID.ForeColor = SystemColors.WindowText;
            txtID.Location = new Point(249, 31);
            txtID.MaxLength = 0;
            txtID.Name = "txtID";
            txtID.RightToLeft = RightToLeft.No;
            txtID.Size = new Size(211, 22);
            txtID.TabIndex = 3;
            // 
            // cmbRef
            // 
            cmbRef.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbRef.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbRef.BackColor = SystemColors.Window;
            cmbRef.Cursor = Cursors.Default;
            cmbRef.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbRef.ForeColor = SystemColors.WindowText;
            cmbRef.Location = new Point(4, 31);
            cmbRef.Name = "cmbRef";
            cmbRef.RightToLeft = RightToLeft.No;
            cmbRef.Size = new Size(239, 24);
            cmbRef.TabIndex = 1;
            cmbRef.Validating += CmbRef_Validating;
            // 
            // button1
            // 
            button1.BackColor = SystemColors.Control;
            button1.Cursor = Cursors.Default;
            button1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            button1.ForeColor = SystemColors.ControlText;
            button1.Location = new Point(498, 69);
            button1.Name = "button1";
            button1.RightToLeft = RightToLeft.No;
            button1.Size = new Size(65, 25);
            button1.TabIndex = 13;
            button1.Text = "Add";
            button1.TextImageRelation = TextImageRelation.ImageAboveText;
            button1.UseVisualStyleBackColor = false;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = SystemColors.Control;
            label5.Cursor = Cursors.Default;
            label5.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.ForeColor = SystemColors.ControlText;
            label5.Location = new Point(4, 61);
            label5.Name = "label5";
            label5.RightToLeft = RightToLeft.No;
            label5.Size = new Size(76, 16);
            label5.TabIndex = 5;
            label5.Text = "Description";
            // 
            // lblRefId
            // 
            lblRefId.AutoSize = true;
            lblRefId.BackColor = SystemColors.Control;
            lblRefId.Cursor = Cursors.Default;
            lblRefId.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRefId.ForeColor = SystemColors.ControlText;
            lblRefId.Location = new Point(246, 15);
            lblRefId.Name = "lblRefId";
            lblRefId.RightToLeft = RightToLeft.No;
            lblRefId.Size = new Size(87, 16);
            lblRefId.TabIndex = 2;
            lblRefId.Text = "Reference ID";
            // 
            // lblRefQualifier
            // 
            lblRefQualifier.AutoSize = true;
            lblRefQualifier.BackColor = SystemColors.Control;
            lblRefQualifier.Cursor = Cursors.Default;
            lblRefQualifier.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblRefQualifier.ForeColor = SystemColors.ControlText;
            lblRefQualifier.Location = new Point(4, 15);
            lblRefQualifier.Name = "lblRefQualifier";
            lblRefQualifier.RightToLeft = RightToLeft.No;
            lblRefQualifier.Size = new Size(200, 16);
            lblRefQualifier.TabIndex = 0;
            lblRefQualifier.Text = "Reference Identification Qualifier";
            // 
            // btnAdditional
            // 
            btnAdditional.BackColor = SystemColors.Control;
            btnAdditional.Cursor = Cursors.Default;
            btnAdditional.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            btnAdditional.ForeColor = SystemColors.ControlText;
            btnAdditional.Location = new Point(758, 33);
            btnAdditional.Name = "btnAdditional";
            btnAdditional.RightToLeft = RightToLeft.No;
            btnAdditional.Size = new Size(125, 40);
            btnAdditional.TabIndex = 24;
            btnAdditional.Text = "Additional Entity Info";
            btnAdditional.TextImageRelation = TextImageRelation.ImageAboveText;
            btnAdditional.UseVisualStyleBackColor = false;
            btnAdditional.Click += BtnAdditional_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = SystemColors.Control;
            label4.Cursor = Cursors.Default;
            label4.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.ForeColor = SystemColors.ControlText;
            label4.Location = new Point(510, 142);
            label4.Name = "label4";
            label4.RightToLeft = RightToLeft.No;
            label4.Size = new Size(0, 16);
            label4.TabIndex = 20;
            // 
            // pnlDate
            // 
            pnlDate.BackColor = SystemColors.Control;
            pnlDate.Controls.Add(dgvDate);
            pnlDate.Controls.Add(txtDateFrom);
            pnlDate.Controls.Add(txtDateTo);
            pnlDate.Controls.Add(lblDateTo);
            pnlDate.Controls.Add(dtpDateTo);
            pnlDate.Controls.Add(dtpDateFrom);
            pnlDate.Controls.Add(cmbDateType);
            pnlDate.Controls.Add(btnAddDate);
            pnlDate.Controls.Add(lblDate);
            pnlDate.Controls.Add(lblQualifier);
            pnlDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            pnlDate.ForeColor = SystemColors.ControlText;
            pnlDate.Location = new Point(2, 247);
            pnlDate.Name = "pnlDate";
            pnlDate.RightToLeft = RightToLeft.No;
            pnlDate.Size = new Size(412, 173);
            pnlDate.TabIndex = 24;
            pnlDate.TabStop = false;
            pnlDate.Text = "Add Dates to Benefit";
            // 
            // dgvDate
            // 
            dgvDate.AllowUserToAddRows = false;
            dgvDate.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDate.Columns.AddRange(new DataGridViewColumn[] { DateTimeQualifier, DateFrom, Edit });
            dgvDate.Location = new Point(2, 81);
            dgvDate.Name = "dgvDate";
            dgvDate.ReadOnly = true;
            dgvDate.RowHeadersVisible = false;
            dgvDate.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDate.Size = new Size(408, 91);
            dgvDate.TabIndex = 7;
            dgvDate.CellClick += DgvDate_CellClick;
            dgvDate.UserDeletingRow += DgvDate_UserDeletingRow;
            // 
            // DateTimeQualifier
            // 
            DateTimeQualifier.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DateTimeQualifier.HeaderText = "DateTimeQualifier";
            DateTimeQualifier.Name = "DateTimeQualifier";
            DateTimeQualifier.ReadOnly = true;
            // 
            // DateFrom
            // 
            DateFrom.HeaderText = "Date";
            DateFrom.Name = "DateFrom";
            DateFrom.ReadOnly = true;
            DateFrom.Width = 140;
            // 
            // Edit
            // 
            Edit.HeaderText = "Edit";
            Edit.Name = "Edit";
            Edit.ReadOnly = true;
            Edit.Text = "Edit";
            Edit.Width = 70;
            // 
            // txtDateFrom
            // 
            txtDateFrom.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            txtDateFrom.Location = new Point(96, 42);
            txtDateFrom.Mask = "00/00/0000";
            txtDateFrom.Name = "txtDateFrom";
            txtDateFrom.Size = new Size(71, 22);
            txtDateFrom.TabIndex = 3;
            txtDateFrom.ValidatingType = typeof(DateTime);
            txtDateFrom.Validating += TxtDateFrom_Validating;
            // 
            // txtDateTo
            // 
            txtDateTo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            txtDateTo.Location = new Point(235, 42);
            txtDateTo.Mask = "00/00/0000";
            txtDateTo.Name = "txtDateTo";
            txtDateTo.Size = new Size(71, 22);
            txtDateTo.TabIndex = 5;
            txtDateTo.ValidatingType = typeof(DateTime);
            txtDateTo.Visible = false;
            txtDateTo.Validating += TxtDateTo_Validating;
            // 
            // lblDateTo
            // 
            lblDateTo.AutoSize = true;
            lblDateTo.BackColor = SystemColors.Control;
            lblDateTo.Cursor = Cursors.Default;
            lblDateTo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDateTo.ForeColor = SystemColors.ControlText;
            lblDateTo.Location = new Point(204, 45);
            lblDateTo.Name = "lblDateTo";
            lblDateTo.RightToLeft = RightToLeft.No;
            lblDateTo.Size = new Size(25, 16);
            lblDateTo.TabIndex = 4;
            lblDateTo.Text = "To";
            lblDateTo.Visible = false;
            // 
            // dtpDateTo
            // 
            dtpDateTo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            dtpDateTo.Format = DateTimePickerFormat.Short;
            dtpDateTo.Location = new Point(235, 42);
            dtpDateTo.Name = "dtpDateTo";
            dtpDateTo.Size = new Size(103, 22);
            dtpDateTo.TabIndex = 7;
            dtpDateTo.Visible = false;
            dtpDateTo.ValueChanged += DtpDateTo_ValueChanged;
            // 
            // dtpDateFrom
            // 
            dtpDateFrom.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            dtpDateFrom.Format = DateTimePickerFormat.Short;
            dtpDateFrom.Location = new Point(96, 42);
            dtpDateFrom.Name = "dtpDateFrom";
            dtpDateFrom.Size = new Size(102, 22);
            dtpDateFrom.TabIndex = 8;
            dtpDateFrom.ValueChanged += DtpDateFrom_ValueChanged;
            // 
            // cmbDateType
            // 
            cmbDateType.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbDateType.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbDateType.BackColor = SystemColors.Window;
            cmbDateType.Cursor = Cursors.Default;
            cmbDateType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            cmbDateType.ForeColor = SystemColors.WindowText;
            cmbDateType.Location = new Point(96, 12);
            cmbDateType.Name = "cmbDateType";
            cmbDateType.RightToLeft = RightToLeft.No;
            cmbDateType.Size = new Size(311, 24);
            cmbDateType.TabIndex = 1;
            cmbDateType.SelectedIndexChanged += CmbDateType_SelectedIndexChanged;
            cmbDateType.Validating += CmbDateType_Validating;
            // 
            // btnAddDate
            // 
            btnAddDate.BackColor = SystemColors.Control;
            btnAddDate.Cursor = Cursors.Default;
            btnAddDate.Enabled = false;
            btnAddDate.Font = new Font("Arial", 9F, FontStyle.Bold);
            btnAddDate.ForeColor = SystemColors.ControlText;
            btnAddDate.Location = new Point(345, 42);
            btnAddDate.Name = "btnAddDate";
            btnAddDate.RightToLeft = RightToLeft.No;
            btnAddDate.Size = new Size(62, 23);
            btnAddDate.TabIndex = 6;
            btnAddDate.Text = "Add";
            btnAddDate.TextImageRelation = TextImageRelation.ImageAboveText;
            btnAddDate.UseVisualStyleBackColor = false;
            btnAddDate.Click += BtnAddDate_Click;
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.BackColor = SystemColors.Control;
            lblDate.Cursor = Cursors.Default;
            lblDate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDate.ForeColor = SystemColors.ControlText;
            lblDate.Location = new Point(5, 45);
            lblDate.Name = "lblDate";
            lblDate.RightToLeft = RightToLeft.No;
            lblDate.Size = new Size(71, 16);
            lblDate.TabIndex = 2;
            lblDate.Text = "Date From";
            // 
            // lblQualifier
            // 
            lblQualifier.AutoSize = true;
            lblQualifier.BackColor = SystemColors.Control;
            lblQualifier.Cursor = Cursors.Default;
            lblQualifier.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblQualifier.ForeColor = SystemColors.ControlText;
            lblQualifier.Location = new Point(5, 16);
            lblQualifier.Name = "lblQualifier";
            lblQualifier.RightToLeft = RightToLeft.No;
            lblQualifier.Size = new Size(89, 16);
            lblQualifier.TabIndex = 0;
            lblQualifier.Text = "Date Qualifier";
            // 
            // gbCoInsurance
            // 
            gbCoInsurance.BackColor = SystemColors.Control;
            gbCoInsurance.Controls.Add(cmbQuantQual);
            gbCoInsurance.Controls.Add(txtMoney);
            gbCoInsurance.Controls.Add(txtPercent);
            gbCoInsurance.Controls.Add(txtQuantity);
            gbCoInsurance.Controls.Add(lblTime);
            gbCoInsurance.Controls.Add(Label14);
            gbCoInsurance.Controls.Add(lblAmt);
            gbCoInsurance.Controls.Add(lblPercent);
            gbCoInsurance.Controls.Add(Label9);
            gbCoInsurance.Controls.Add(lblQuantity);
            gbCoInsurance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            gbCoInsurance.ForeColor = SystemColors.ControlText;
            gbCoInsurance.Location = new Point(1, 184);
            gbCoInsurance.Name = "gbCoInsurance";
            gbCoInsurance.RightToLeft = RightToLeft.No;
            gbCoInsurance.Size = new Size(502, 60);
            gbCoInsurance.TabIndex = 19;
            gbCoInsurance.TabStop = false;
            gbCoInsurance.Text = "Co-Pay, Co-Insurance, Deductible";
            // 
            // cmbQuantQual
            // 
            cmbQuantQual.BackColor = SystemColors.Window;
            cmbQuantQual.Cursor = Cursors.Default;
            cmbQuantQual.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbQuantQual.ForeColor = SystemColors.WindowText;
            cmbQuantQual.Location = new Point(234, 30);
            cmbQuantQual.Name = "cmbQuantQual";
            cmbQuantQual.RightToLeft = RightToLeft.No;
            cmbQuantQual.Size = new Size(263, 24);
            cmbQuantQual.TabIndex = 7;
            cmbQuantQual.Validating += CmbQuantQual_Validating;
            // 
            // txtMoney
            // 
            txtMoney.AcceptsReturn = true;
            txtMoney.BackColor = SystemColors.Window;
            txtMoney.CharacterCasing = CharacterCasing.Upper;
            txtMoney.Cursor = Cursors.IBeam;
            txtMoney.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtMoney.ForeColor = SystemColors.WindowText;
            txtMoney.Location = new Point(7, 32);
            txtMoney.MaxLength = 0;
            txtMoney.Name = "txtMoney";
            txtMoney.RightToLeft = RightToLeft.No;
            txtMoney.Size = new Size(65, 22);
            txtMoney.TabIndex = 1;
            // 
            // txtPercent
            // 
            txtPercent.AcceptsReturn = true;
            txtPercent.BackColor = SystemColors.Window;
            txtPercent.CharacterCasing = CharacterCasing.Upper;
            txtPercent.Cursor = Cursors.IBeam;
            txtPercent.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtPercent.ForeColor = SystemColors.WindowText;
            txtPercent.Location = new Point(95, 32);
            txtPercent.MaxLength = 0;
            txtPercent.Name = "txtPercent";
            txtPercent.RightToLeft = RightToLeft.No;
            txtPercent.Size = new Size(49, 22);
            txtPercent.TabIndex = 3;
            // 
            // txtQuantity
            // 
            txtQuantity.AcceptsReturn = true;
            txtQuantity.BackColor = SystemColors.Window;
            txtQuantity.CharacterCasing = CharacterCasing.Upper;
            txtQuantity.Cursor = Cursors.IBeam;
            txtQuantity.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtQuantity.ForeColor = SystemColors.WindowText;
            txtQuantity.Location = new Point(179, 32);
            txtQuantity.MaxLength = 0;
            txtQuantity.Name = "txtQuantity";
            txtQuantity.RightToLeft = RightToLeft.No;
            txtQuantity.Size = new Size(49, 22);
            txtQuantity.TabIndex = 5;
            // 
            // lblTime
            // 
            lblTime.AutoSize = true;
            lblTime.BackColor = SystemColors.Control;
            lblTime.Cursor = Cursors.Default;
            lblTime.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTime.ForeColor = SystemColors.ControlText;
            lblTime.Location = new Point(234, 14);
            lblTime.Name = "lblTime";
            lblTime.RightToLeft = RightToLeft.No;
            lblTime.Size = new Size(39, 16);
            lblTime.TabIndex = 6;
            lblTime.Text = "Time";
            // 
            // Label14
            // 
            Label14.AutoSize = true;
            Label14.BackColor = SystemColors.Control;
            Label14.Cursor = Cursors.Default;
            Label14.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label14.ForeColor = SystemColors.ControlText;
            Label14.Location = new Point(147, 35);
            Label14.Name = "Label14";
            Label14.RightToLeft = RightToLeft.No;
            Label14.Size = new Size(29, 16);
            Label14.TabIndex = 5;
            Label14.Text = "Per";
            // 
            // lblAmt
            // 
            lblAmt.AutoSize = true;
            lblAmt.BackColor = SystemColors.Control;
            lblAmt.Cursor = Cursors.Default;
            lblAmt.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAmt.ForeColor = SystemColors.ControlText;
            lblAmt.Location = new Point(7, 16);
            lblAmt.Name = "lblAmt";
            lblAmt.RightToLeft = RightToLeft.No;
            lblAmt.Size = new Size(53, 16);
            lblAmt.TabIndex = 0;
            lblAmt.Text = "Amount";
            // 
            // lblPercent
            // 
            lblPercent.AutoSize = true;
            lblPercent.BackColor = SystemColors.Control;
            lblPercent.Cursor = Cursors.Default;
            lblPercent.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPercent.ForeColor = SystemColors.ControlText;
            lblPercent.Location = new Point(95, 16);
            lblPercent.Name = "lblPercent";
            lblPercent.RightToLeft = RightToLeft.No;
            lblPercent.Size = new Size(54, 16);
            lblPercent.TabIndex = 2;
            lblPercent.Text = "Percent";
            // 
            // Label9
            // 
            Label9.AutoSize = true;
            Label9.BackColor = SystemColors.Control;
            Label9.Cursor = Cursors.Default;
            Label9.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label9.ForeColor = SystemColors.ControlText;
            Label9.Location = new Point(74, 35);
            Label9.Name = "Label9";
            Label9.RightToLeft = RightToLeft.No;
            Label9.Size = new Size(20, 16);
            Label9.TabIndex = 2;
            Label9.Text = "or";
            // 
            // lblQuantity
            // 
            lblQuantity.AutoSize = true;
            lblQuantity.BackColor = SystemColors.Control;
            lblQuantity.Cursor = Cursors.Default;
            lblQuantity.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblQuantity.ForeColor = SystemColors.ControlText;
            lblQuantity.Location = new Point(179, 16);
            lblQuantity.Name = "lblQuantity";
            lblQuantity.RightToLeft = RightToLeft.No;
            lblQuantity.Size = new Size(56, 16);
            lblQuantity.TabIndex = 4;
            lblQuantity.Text = "Quantity";
            // 
            // txtProcCode
            // 
            txtProcCode.AcceptsReturn = true;
            txtProcCode.BackColor = SystemColors.Window;
            txtProcCode.CharacterCasing = CharacterCasing.Upper;
            txtProcCode.Cursor = Cursors.IBeam;
            txtProcCode.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtProcCode.ForeColor = SystemColors.WindowText;
            txtProcCode.Location = new Point(306, 160);
            txtProcCode.MaxLength = 0;
            txtProcCode.Name = "txtProcCode";
            txtProcCode.RightToLeft = RightToLeft.No;
            txtProcCode.Size = new Size(185, 22);
            txtProcCode.TabIndex = 18;
            txtProcCode.Visible = false;
            // 
            // cmbPlanNetwork
            // 
            cmbPlanNetwork.BackColor = SystemColors.Window;
            cmbPlanNetwork.Cursor = Cursors.Default;
            cmbPlanNetwork.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbPlanNetwork.ForeColor = SystemColors.WindowText;
            cmbPlanNetwork.Location = new Point(388, 115);
            cmbPlanNetwork.Name = "cmbPlanNetwork";
            cmbPlanNetwork.RightToLeft = RightToLeft.No;
            cmbPlanNetwork.Size = new Size(163, 24);
            cmbPlanNetwork.TabIndex = 12;
            cmbPlanNetwork.Validating += CmbPlanNetwork_Validating;
            // 
            // cmbAuth
            // 
            cmbAuth.BackColor = SystemColors.Window;
            cmbAuth.Cursor = Cursors.Default;
            cmbAuth.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbAuth.ForeColor = SystemColors.WindowText;
            cmbAuth.Location = new Point(578, 115);
            cmbAuth.Name = "cmbAuth";
            cmbAuth.RightToLeft = RightToLeft.No;
            cmbAuth.Size = new Size(177, 24);
            cmbAuth.TabIndex = 14;
            cmbAuth.Validating += CmbAuth_Validating;
            // 
            // cmbTimePeriod
            // 
            cmbTimePeriod.BackColor = SystemColors.Window;
            cmbTimePeriod.Cursor = Cursors.Default;
            cmbTimePeriod.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbTimePeriod.ForeColor = SystemColors.WindowText;
            cmbTimePeriod.Location = new Point(9, 159);
            cmbTimePeriod.Name = "cmbTimePeriod";
            cmbTimePeriod.RightToLeft = RightToLeft.No;
            cmbTimePeriod.Size = new Size(291, 24);
            cmbTimePeriod.TabIndex = 16;
            cmbTimePeriod.Validating += CmbTimePeriod_Validating;
            // 
            // txtPlanCoverage
            // 
            txtPlanCoverage.AcceptsReturn = true;
            txtPlanCoverage.BackColor = SystemColors.Window;
            txtPlanCoverage.CharacterCasing = CharacterCasing.Upper;
            txtPlanCoverage.Cursor = Cursors.IBeam;
            txtPlanCoverage.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtPlanCoverage.ForeColor = SystemColors.WindowText;
            txtPlanCoverage.Location = new Point(6, 117);
            txtPlanCoverage.MaxLength = 50;
            txtPlanCoverage.Name = "txtPlanCoverage";
            txtPlanCoverage.RightToLeft = RightToLeft.No;
            txtPlanCoverage.Size = new Size(369, 22);
            txtPlanCoverage.TabIndex = 10;
            // 
            // cmbInsuranceType
            // 
            cmbInsuranceType.BackColor = SystemColors.Window;
            cmbInsuranceType.Cursor = Cursors.Default;
            cmbInsuranceType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbInsuranceType.ForeColor = SystemColors.WindowText;
            cmbInsuranceType.Location = new Point(387, 74);
            cmbInsuranceType.Name = "cmbInsuranceType";
            cmbInsuranceType.RightToLeft = RightToLeft.No;
            cmbInsuranceType.Size = new Size(369, 24);
            cmbInsuranceType.TabIndex = 8;
            cmbInsuranceType.Validating += CmbInsuranceType_Validating;
            // 
            // cmbServiceType
            // 
            cmbServiceType.BackColor = SystemColors.Window;
            cmbServiceType.Cursor = Cursors.Default;
            cmbServiceType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbServiceType.ForeColor = SystemColors.WindowText;
            cmbServiceType.Location = new Point(6, 74);
            cmbServiceType.Name = "cmbServiceType";
            cmbServiceType.RightToLeft = RightToLeft.No;
            cmbServiceType.Size = new Size(369, 24);
            cmbServiceType.TabIndex = 6;
            cmbServiceType.Validating += CmbServiceType_Validating;
            // 
            // cmbCoverageLevel
            // 
            cmbCoverageLevel.BackColor = SystemColors.Window;
            cmbCoverageLevel.Cursor = Cursors.Default;
            cmbCoverageLevel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbCoverageLevel.ForeColor = SystemColors.WindowText;
            cmbCoverageLevel.Location = new Point(386, 33);
            cmbCoverageLevel.Name = "cmbCoverageLevel";
            cmbCoverageLevel.RightToLeft = RightToLeft.No;
            cmbCoverageLevel.Size = new Size(369, 24);
            cmbCoverageLevel.TabIndex = 4;
            cmbCoverageLevel.Validating += CmbCoverageLevel_Validating;
            // 
            // cmbEligibility
            // 
            cmbEligibility.BackColor = SystemColors.Window;
            cmbEligibility.Cursor = Cursors.Default;
            cmbEligibility.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cmbEligibility.ForeColor = SystemColors.WindowText;
            cmbEligibility.Location = new Point(6, 33);
            cmbEligibility.Name = "cmbEligibility";
            cmbEligibility.RightToLeft = RightToLeft.No;
            cmbEligibility.Size = new Size(369, 24);
            cmbEligibility.TabIndex = 1;
            cmbEligibility.Validating += CmbEligibility_Validating;
            // 
            // label1
            // 
            label1.BackColor = SystemColors.Control;
            label1.Cursor = Cursors.Default;
            label1.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.Red;
            label1.Location = new Point(384, 32);
            label1.Name = "label1";
            label1.RightToLeft = RightToLeft.No;
            label1.Size = new Size(17, 25);
            label1.TabIndex = 2;
            label1.Text = "*";
            // 
            // lblProcCode
            // 
            lblProcCode.AutoSize = true;
            lblProcCode.BackColor = SystemColors.Control;
            lblProcCode.Cursor = Cursors.Default;
            lblProcCode.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblProcCode.ForeColor = SystemColors.ControlText;
            lblProcCode.Location = new Point(302, 143);
            lblProcCode.Name = "lblProcCode";
            lblProcCode.RightToLeft = RightToLeft.No;
            lblProcCode.Size = new Size(206, 16);
            lblProcCode.TabIndex = 17;
            lblProcCode.Text = "Composite Medical Procedure ID";
            lblProcCode.Visible = false;
            // 
            // lblPlanNetwork
            // 
            lblPlanNetwork.AutoSize = true;
            lblPlanNetwork.BackColor = SystemColors.Control;
            lblPlanNetwork.Cursor = Cursors.Default;
            lblPlanNetwork.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblPlanNetwork.ForeColor = SystemColors.ControlText;
            lblPlanNetwork.Location = new Point(388, 99);
            lblPlanNetwork.Name = "lblPlanNetwork";
            lblPlanNetwork.RightToLeft = RightToLeft.No;
            lblPlanNetwork.Size = new Size(176, 16);
            lblPlanNetwork.TabIndex = 11;
            lblPlanNetwork.Text = "Are Benfits In-Plan-Network?";
            // 
            // lblAuthorization
            // 
            lblAuthorization.AutoSize = true;
            lblAuthorization.BackColor = SystemColors.Control;
            lblAuthorization.Cursor = Cursors.Default;
            lblAuthorization.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblAuthorization.ForeColor = SystemColors.ControlText;
            lblAuthorization.Location = new Point(576, 99);
            lblAuthorization.Name = "lblAuthorization";
            lblAuthorization.RightToLeft = RightToLeft.No;
            lblAuthorization.Size = new Size(179, 16);
            lblAuthorization.TabIndex = 13;
            lblAuthorization.Text = "Is  Authoriz. or Cert. required?";
            // 
            // lblTimePeriod
            // 
            lblTimePeriod.AutoSize = true;
            lblTimePeriod.BackColor = SystemColors.Control;
            lblTimePeriod.Cursor = Cursors.Default;
            lblTimePeriod.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTimePeriod.ForeColor = SystemColors.ControlText;
            lblTimePeriod.Location = new Point(5, 142);
            lblTimePeriod.Name = "lblTimePeriod";
            lblTimePeriod.RightToLeft = RightToLeft.No;
            lblTimePeriod.Size = new Size(250, 16);
            lblTimePeriod.TabIndex = 15;
            lblTimePeriod.Text = "Time Period to qualify Benefit Availability";
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.BackColor = SystemColors.Control;
            lblDescription.Cursor = Cursors.Default;
            lblDescription.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDescription.ForeColor = SystemColors.ControlText;
            lblDescription.Location = new Point(6, 101);
            lblDescription.Name = "lblDescription";
            lblDescription.RightToLeft = RightToLeft.No;
            lblDescription.Size = new Size(288, 16);
            lblDescription.TabIndex = 9;
            lblDescription.Text = "Plan Coverage Description (50 characters max)";
            // 
            // lblInsuranceType
            // 
            lblInsuranceType.AutoSize = true;
            lblInsuranceType.BackColor = SystemColors.Control;
            lblInsuranceType.Cursor = Cursors.Default;
            lblInsuranceType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblInsuranceType.ForeColor = SystemColors.ControlText;
            lblInsuranceType.Location = new Point(387, 58);
            lblInsuranceType.Name = "lblInsuranceType";
            lblInsuranceType.RightToLeft = RightToLeft.No;
            lblInsuranceType.Size = new Size(137, 16);
            lblInsuranceType.TabIndex = 7;
            lblInsuranceType.Text = "Insurance Type Code";
            // 
            // lblServiceType
            // 
            lblServiceType.AutoSize = true;
            lblServiceType.BackColor = SystemColors.Control;
            lblServiceType.Cursor = Cursors.Default;
            lblServiceType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblServiceType.ForeColor = SystemColors.ControlText;
            lblServiceType.Location = new Point(6, 58);
            lblServiceType.Name = "lblServiceType";
            lblServiceType.RightToLeft = RightToLeft.No;
            lblServiceType.Size = new Size(125, 16);
            lblServiceType.TabIndex = 5;
            lblServiceType.Text = "Service Type Code";
            // 
            // lblCovLevel
            // 
            lblCovLevel.AutoSize = true;
            lblCovLevel.BackColor = SystemColors.Control;
            lblCovLevel.Cursor = Cursors.Default;
            lblCovLevel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCovLevel.ForeColor = SystemColors.ControlText;
            lblCovLevel.Location = new Point(386, 17);
            lblCovLevel.Name = "lblCovLevel";
            lblCovLevel.RightToLeft = RightToLeft.No;
            lblCovLevel.Size = new Size(104, 16);
            lblCovLevel.TabIndex = 3;
            lblCovLevel.Text = "Coverage Level";
            // 
            // lblEligibilityStatus
            // 
            lblEligibilityStatus.AutoSize = true;
            lblEligibilityStatus.BackColor = SystemColors.Control;
            lblEligibilityStatus.Cursor = Cursors.Default;
            lblEligibilityStatus.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblEligibilityStatus.ForeColor = SystemColors.ControlText;
            lblEligibilityStatus.Location = new Point(6, 17);
            lblEligibilityStatus.Name = "lblEligibilityStatus";
            lblEligibilityStatus.RightToLeft = RightToLeft.No;
            lblEligibilityStatus.Size = new Size(101, 16);
            lblEligibilityStatus.TabIndex = 0;
            lblEligibilityStatus.Text = "Eligibility Status";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
            label2.ForeColor = Color.Red;
            label2.Location = new Point(374, 29);
            label2.Name = "label2";
            label2.Size = new Size(15, 18);
            label2.TabIndex = 25;
            label2.Text = "*";
            // 
            // Frame3
            // 
            Frame3.BackColor = SystemColors.Control;
            Frame3.Controls.Add(btnDone);
            Frame3.Controls.Add(btnHelp);
            Frame3.Controls.Add(lblNumInquiry);
            Frame3.Controls.Add(btnPrevious);
            Frame3.Controls.Add(btnSaveResponse);
            Frame3.Controls.Add(btnNext);
            Frame3.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Frame3.ForeColor = SystemColors.ControlText;
            Frame3.Location = new Point(4, 1);
            Frame3.Margin = new Padding(3, 0, 0, 0);
            Frame3.Name = "Frame3";
            Frame3.RightToLeft = RightToLeft.No;
            Frame3.Size = new Size(899, 55);
            Frame3.TabIndex = 94;
            Frame3.TabStop = false;
            // 
            // btnDone
            // 
            btnDone.BackColor = SystemColors.Control;
            btnDone.Cursor = Cursors.Default;
            btnDone.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnDone.ForeColor = SystemColors.ControlText;
            btnDone.Location = new Point(813, 16);
            btnDone.Name = "btnDone";
            btnDone.RightToLeft = RightToLeft.No;
            btnDone.Size = new Size(80, 30);
            btnDone.TabIndex = 89;
            btnDone.Text = "Done";
            btnDone.TextImageRelation = TextImageRelation.ImageAboveText;
            btnDone.UseVisualStyleBackColor = false;
            btnDone.Click += BtnDone_Click;
            // 
            // btnHelp
            // 
            btnHelp.BackColor = SystemColors.Control;
            btnHelp.Cursor = Cursors.Default;
            btnHelp.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnHelp.ForeColor = SystemColors.ControlText;
            btnHelp.Location = new Point(727, 16);
            btnHelp.Name = "btnHelp";
            btnHelp.RightToLeft = RightToLeft.No;
            btnHelp.Size = new Size(80, 30);
            btnHelp.TabIndex = 88;
            btnHelp.Text = "Help";
            btnHelp.TextImageRelation = TextImageRelation.ImageAboveText;
            btnHelp.UseVisualStyleBackColor = false;
            btnHelp.Click += BtnHelp_Click;
            // 
            // lblNumInquiry
            // 
            lblNumInquiry.AutoSize = true;
            lblNumInquiry.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblNumInquiry.ForeColor = SystemColors.HotTrack;
            lblNumInquiry.Location = new Point(322, 21);
            lblNumInquiry.Name = "lblNumInquiry";
            lblNumInquiry.Size = new Size(118, 20);
            lblNumInquiry.TabIndex = 87;
            lblNumInquiry.Text = "Inquiry # from #";
            // 
            // btnPrevious
            // 
            btnPrevious.BackColor = SystemColors.Control;
            btnPrevious.Cursor = Cursors.Default;
            btnPrevious.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnPrevious.ForeColor = SystemColors.ControlText;
            btnPrevious.Location = new Point(8, 16);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.RightToLeft = RightToLeft.No;
            btnPrevious.Size = new Size(80, 30);
            btnPrevious.TabIndex = 86;
            btnPrevious.Text = "Prev.";
            btnPrevious.TextImageRelation = TextImageRelation.ImageAboveText;
            btnPrevious.UseVisualStyleBackColor = false;
            btnPrevious.Click += BtnPrevious_Click;
            // 
            // btnSaveResponse
            // 
            btnSaveResponse.BackColor = SystemColors.Control;
            btnSaveResponse.Cursor = Cursors.Default;
            btnSaveResponse.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnSaveResponse.ForeColor = SystemColors.ControlText;
            btnSaveResponse.Location = new Point(89, 16);
            btnSaveResponse.Name = "btnSaveResponse";
            btnSaveResponse.RightToLeft = RightToLeft.No;
            btnSaveResponse.Size = new Size(130, 30);
            btnSaveResponse.TabIndex = 85;
            btnSaveResponse.Text = "Save Response";
            btnSaveResponse.TextImageRelation = TextImageRelation.ImageAboveText;
            btnSaveResponse.UseVisualStyleBackColor = false;
            btnSaveResponse.Click += BtnSaveResponse_Click;
            // 
            // btnNext
            // 
            btnNext.BackColor = SystemColors.Control;
            btnNext.Cursor = Cursors.Default;
            btnNext.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnNext.ForeColor = SystemColors.ControlText;
            btnNext.Location = new Point(220, 16);
            btnNext.Name = "btnNext";
            btnNext.RightToLeft = RightToLeft.No;
            btnNext.Size = new Size(80, 30);
            btnNext.TabIndex = 26;
            btnNext.Text = "Next";
            btnNext.TextImageRelation = TextImageRelation.ImageAboveText;
            btnNext.UseVisualStyleBackColor = false;
            btnNext.Click += BtnNext_Click;
            // 
            // Frm271CreateResponse
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new Size(1274, 709);
            Controls.Add(splitContainer1);
            Name = "Frm271CreateResponse";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Create Response";
            WindowState = FormWindowState.Maximized;
            FormClosed += Frm271CreateResponse_FormClosed;
            Load += Frm271CreateResponse_Load;
            Resize += Frm271CreateResponse_Resize;
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            tableLayoutPanelResponse.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabQuickResponse.ResumeLayout(false);
            panelQuickResponse.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)dgvDateQR).EndInit();
            gbPatient.ResumeLayout(false);
            tabReject.ResumeLayout(false);
            gbReject.ResumeLayout(false);
            ((ISupportInitialize)dgvRejection).EndInit();
            gbRejectAt.ResumeLayout(false);
            gbRejectAt.PerformLayout();
            gbRejectValid.ResumeLayout(false);
            gbRejectValid.PerformLayout();
            tabFullResponse.ResumeLayout(false);
            gbDefinedBenifit.ResumeLayout(false);
            ((ISupportInitialize)dgvBenifits).EndInit();
            gbBenifit.ResumeLayout(false);
            gbBenifit.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            pnlReference.ResumeLayout(false);
            pnlReference.PerformLayout();
            ((ISupportInitialize)dgvQualifier).EndInit();
            pnlDate.ResumeLayout(false);
            pnlDate.PerformLayout();
            ((ISupportInitialize)dgvDate).EndInit();
            gbCoInsurance.ResumeLayout(false);
            gbCoInsurance.PerformLayout();
            Frame3.ResumeLayout(false);
            Frame3.PerformLayout();
            ResumeLayout(false);
        }
    }
}
