using System;
using System.Windows.Forms;

namespace EDI_Exchange
{
    public partial class FrmTradingPartner : Form
    {
        private void InitializeComponent()
        {
            gbName = new System.Windows.Forms.GroupBox();
            label32 = new System.Windows.Forms.Label();
            txtZip = new System.Windows.Forms.TextBox();
            lblZip = new System.Windows.Forms.Label();
            txtState = new System.Windows.Forms.TextBox();
            lblState = new System.Windows.Forms.Label();
            txtCity = new System.Windows.Forms.TextBox();
            lblCity = new System.Windows.Forms.Label();
            txtAddress1 = new System.Windows.Forms.TextBox();
            txtAddress = new System.Windows.Forms.TextBox();
            lblAddress = new System.Windows.Forms.Label();
            lblRequired = new System.Windows.Forms.Label();
            txtName = new System.Windows.Forms.TextBox();
            lblName = new System.Windows.Forms.Label();
            lblMand = new System.Windows.Forms.Label();
            gb2 = new System.Windows.Forms.GroupBox();
            label46 = new System.Windows.Forms.Label();
            cmbSoapVersion = new System.Windows.Forms.ComboBox();
            lblType = new System.Windows.Forms.Label();
            cmbType = new System.Windows.Forms.ComboBox();
            lblStatus = new System.Windows.Forms.Label();
            cmbStatus = new System.Windows.Forms.ComboBox();
            txtEmail = new System.Windows.Forms.TextBox();
            lblEmail = new System.Windows.Forms.Label();
            lblEdiFile = new System.Windows.Forms.Label();
            cmbSendMethod = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            btnList = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            lstTP = new System.Windows.Forms.ListBox();
            btnSave = new System.Windows.Forms.Button();
            btnNew = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            tpFolders = new System.Windows.Forms.TabPage();
            groupBox11 = new System.Windows.Forms.GroupBox();
            groupBox8 = new System.Windows.Forms.GroupBox();
            btnCustomFileName = new System.Windows.Forms.Button();
            cmbFileNaming = new System.Windows.Forms.ComboBox();
            btnCreateDefaultFolders = new System.Windows.Forms.Button();
            btnProcessedPath = new System.Windows.Forms.Button();
            txtProcessedRoot = new System.Windows.Forms.TextBox();
            label19 = new System.Windows.Forms.Label();
            txtProcessedFolder = new System.Windows.Forms.TextBox();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            btnOutPath = new System.Windows.Forms.Button();
            txtOutBoxRoot = new System.Windows.Forms.TextBox();
            label29 = new System.Windows.Forms.Label();
            txtOutFolder = new System.Windows.Forms.TextBox();
            label28 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            tpEncryption = new System.Windows.Forms.TabPage();
            groupBox7 = new System.Windows.Forms.GroupBox();
            groupBox10 = new System.Windows.Forms.GroupBox();
            txtCertificate = new System.Windows.Forms.TextBox();
            rdbEncryption = new System.Windows.Forms.RadioButton();
            label20 = new System.Windows.Forms.Label();
            rdbPGP = new System.Windows.Forms.RadioButton();
            tpContact = new System.Windows.Forms.TabPage();
            groupBox6 = new System.Windows.Forms.GroupBox();
            label17 = new System.Windows.Forms.Label();
            dgUsers = new System.Windows.Forms.DataGridView();
            User = new System.Windows.Forms.DataGridViewTextBoxColumn();
            pwd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btnAddUser = new System.Windows.Forms.Button();
            txtPassword = new System.Windows.Forms.TextBox();
            lblPassword = new System.Windows.Forms.Label();
            txtUserName = new System.Windows.Forms.TextBox();
            lblUSer = new System.Windows.Forms.Label();
            groupBox5 = new System.Windows.Forms.GroupBox();
            dgComm = new System.Windows.Forms.DataGridView();
            colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            label16 = new System.Windows.Forms.Label();
            txtContact = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            tpFtp = new System.Windows.Forms.TabPage();
            chkSFTP_privateauth = new System.Windows.Forms.CheckBox();
            chkSFTPuserpw = new System.Windows.Forms.CheckBox();
            groupBox9 = new System.Windows.Forms.GroupBox();
            txtArchive = new System.Windows.Forms.TextBox();
            rbMoveOnFTP = new System.Windows.Forms.RadioButton();
            rbDeleteOnFTP = new System.Windows.Forms.RadioButton();
            panel1 = new System.Windows.Forms.Panel();
            optImplicitFTPS = new System.Windows.Forms.RadioButton();
            optExplicitFTPS = new System.Windows.Forms.RadioButton();
            chkSSL = new System.Windows.Forms.CheckBox();
            optSFTP = new System.Windows.Forms.RadioButton();
            optFTP = new System.Windows.Forms.RadioButton();
            groupBox4 = new System.Windows.Forms.GroupBox();
            linkInbox = new System.Windows.Forms.LinkLabel();
            linkOutbox = new System.Windows.Forms.LinkLabel();
            txtPort2 = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            txtPassword2 = new System.Windows.Forms.TextBox();
            label26 = new System.Windows.Forms.Label();
            txtUser2 = new System.Windows.Forms.TextBox();
            label27 = new System.Windows.Forms.Label();
            txtFTP2 = new System.Windows.Forms.TextBox();
            label31 = new System.Windows.Forms.Label();
            chkDifDownloadServer = new System.Windows.Forms.CheckBox();
            txtPort = new System.Windows.Forms.TextBox();
            label24 = new System.Windows.Forms.Label();
            btnTestGet = new System.Windows.Forms.Button();
            btnTestPut = new System.Windows.Forms.Button();
            txtGet = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            txtRemotePassword = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            txtPut = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            txtRemoteUser = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            txtFTP = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            tpEdiId = new System.Windows.Forms.TabPage();
            grpInfoSource = new System.Windows.Forms.GroupBox();
            txtSourceName = new System.Windows.Forms.TextBox();
            txtSourceID = new System.Windows.Forms.TextBox();
            label42 = new System.Windows.Forms.Label();
            label43 = new System.Windows.Forms.Label();
            cboSourceIDQual = new System.Windows.Forms.ComboBox();
            label41 = new System.Windows.Forms.Label();
            cboSourceEntity = new System.Windows.Forms.ComboBox();
            label40 = new System.Windows.Forms.Label();
            starSourceID = new System.Windows.Forms.Label();
            starSourceName = new System.Windows.Forms.Label();
            starSourceIDQual = new System.Windows.Forms.Label();
            starSourceEntityID = new System.Windows.Forms.Label();
            groupBox3 = new System.Windows.Forms.GroupBox();
            cmbISA03 = new System.Windows.Forms.ComboBox();
            txtISA04 = new System.Windows.Forms.TextBox();
            label45 = new System.Windows.Forms.Label();
            cmbISA01 = new System.Windows.Forms.ComboBox();
            txtISA02 = new System.Windows.Forms.TextBox();
            label44 = new System.Windows.Forms.Label();
            cmbReceiverIDQual = new System.Windows.Forms.ComboBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            rdb5010 = new System.Windows.Forms.RadioButton();
            rdb4010 = new System.Windows.Forms.RadioButton();
            label25 = new System.Windows.Forms.Label();
            txtAssignedID = new System.Windows.Forms.TextBox();
            txtReceiverAppCode = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            txtIDQual = new System.Windows.Forms.TextBox();
            txtEDINo = new System.Windows.Forms.TextBox();
            txtAppCode = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txtReceiverID = new System.Windows.Forms.TextBox();
            lblISA = new System.Windows.Forms.Label();
            ssTab = new System.Windows.Forms.TabControl();
            tabOptions = new System.Windows.Forms.TabPage();
            chkAddCRLFAfterST = new System.Windows.Forms.CheckBox();
            chkZipPayload = new System.Windows.Forms.CheckBox();
            chkReceiveDateInBHT04 = new System.Windows.Forms.CheckBox();
            chkCopySTintoBGN = new System.Windows.Forms.CheckBox();
            chkSeparateClaims = new System.Windows.Forms.CheckBox();
            chkSendAck = new System.Windows.Forms.CheckBox();
            chk277CA = new System.Windows.Forms.CheckBox();
            chkFileAck = new System.Windows.Forms.CheckBox();
            chkSendResults = new System.Windows.Forms.CheckBox();
            chk997 = new System.Windows.Forms.CheckBox();
            chkRejectBadFiles = new System.Windows.Forms.CheckBox();
            tpCore = new System.Windows.Forms.TabPage();
            grpCore = new System.Windows.Forms.GroupBox();
            txtSSLCertificate = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            groupBox14 = new System.Windows.Forms.GroupBox();
            btnRTTest = new System.Windows.Forms.Button();
            txtCoreRTSoapAddr = new System.Windows.Forms.TextBox();
            label33 = new System.Windows.Forms.Label();
            label39 = new System.Windows.Forms.Label();
            txtCoreRTMimeAddr = new System.Windows.Forms.TextBox();
            groupBox13 = new System.Windows.Forms.GroupBox();
            btnBatchTest = new System.Windows.Forms.Button();
            txtCoreBatchSoapRe = new System.Windows.Forms.TextBox();
            txtCoreBatchSoapSub = new System.Windows.Forms.TextBox();
            label38 = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            txtCoreBatchMimeRe = new System.Windows.Forms.TextBox();
            label36 = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            txtCoreBatchMimeSub = new System.Windows.Forms.TextBox();
            txtCorePassword = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            txtCoreUser = new System.Windows.Forms.TextBox();
            label34 = new System.Windows.Forms.Label();
            generationOptionsTab = new System.Windows.Forms.TabPage();
            groupBox12 = new System.Windows.Forms.GroupBox();
            groupBox15 = new System.Windows.Forms.GroupBox();
            LimitClaimsPerTransactionSetNumeric = new System.Windows.Forms.NumericUpDown();
            label47 = new System.Windows.Forms.Label();
            LimitClaimsPerTransactionSetCbx = new System.Windows.Forms.CheckBox();
            groupBox16 = new System.Windows.Forms.GroupBox();
            label48 = new System.Windows.Forms.Label();
            LimitClaimsPerInterchangeNumeric = new System.Windows.Forms.NumericUpDown();
            LimitClaimsPerInterchangeCbx = new System.Windows.Forms.CheckBox();
            btnHelp = new System.Windows.Forms.Button();
            gbName.SuspendLayout();
            gb2.SuspendLayout();
            groupBox1.SuspendLayout();
            tpFolders.SuspendLayout();
            groupBox11.SuspendLayout();
            groupBox8.SuspendLayout();
            tpEncryption.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox10.SuspendLayout();
            tpContact.SuspendLayout();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgUsers)).BeginInit();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgComm)).BeginInit();
            tpFtp.SuspendLayout();
            groupBox9.SuspendLayout();
            panel1.SuspendLayout();
            groupBox4.SuspendLayout();
            tpEdiId.SuspendLayout();
            grpInfoSource.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            ssTab.SuspendLayout();
            tabOptions.SuspendLayout();
            tpCore.SuspendLayout();
            grpCore.SuspendLayout();
            groupBox14.SuspendLayout();
            groupBox13.SuspendLayout();
            generationOptionsTab.SuspendLayout();
            groupBox12.SuspendLayout();
            groupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(LimitClaimsPerTransactionSetNumeric)).BeginInit();
            groupBox16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(LimitClaimsPerInterchangeNumeric)).BeginInit();
            SuspendLayout();
            // 
            // gbName
            // 
            gbName.Controls.Add(label32);
            gbName.Controls.Add(txtZip);
            gbName.Controls.Add(lblZip);
            gbName.Controls.Add(txtState);
            gbName.Controls.Add(lblState);
            gbName.Controls.Add(txtCity);
            gbName.Controls.Add(lblCity);
            gbName.Controls.Add(txtAddress1);
            gbName.Controls.Add(txtAddress);
            gbName.Controls.Add(lblAddress);
            gbName.Controls.Add(lblRequired);
            gbName.Controls.Add(txtName);
            gbName.Controls.Add(lblName);
            gbName.Controls.Add(lblMand);
            gbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            gbName.Location = new System.Drawing.Point(6, 5);
            gbName.Name = "gbName";
            gbName.Size = new System.Drawing.Size(648, 146);
            gbName.TabIndex = 0;
            gbName.TabStop = false;
            gbName.Text = "Name and Type";
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label32.Location = new System.Drawing.Point(328, 60);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(64, 13);
            label32.TabIndex = 17;
            label32.Text = "Address 2";
            // 
            // txtZip
            // 
            txtZip.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtZip.Location = new System.Drawing.Point(328, 116);
            txtZip.MaxLength = 10;
            txtZip.Name = "txtZip";
            txtZip.Size = new System.Drawing.Size(110, 22);
            txtZip.TabIndex = 16;
            // 
            // lblZip
            // 
            lblZip.AutoSize = true;
            lblZip.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblZip.Location = new System.Drawing.Point(328, 100);
            lblZip.Name = "lblZip";
            lblZip.Size = new System.Drawing.Size(25, 13);
            lblZip.TabIndex = 15;
            lblZip.Text = "Zip";
            // 
            // txtState
            // 
            txtState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtState.Location = new System.Drawing.Point(257, 116);
            txtState.MaxLength = 2;
            txtState.Name = "txtState";
            txtState.Size = new System.Drawing.Size(65, 22);
            txtState.TabIndex = 14;
            // 
            // lblState
            // 
            lblState.AutoSize = true;
            lblState.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblState.Location = new System.Drawing.Point(257, 101);
            lblState.Name = "lblState";
            lblState.Size = new System.Drawing.Size(37, 13);
            lblState.TabIndex = 13;
            lblState.Text = "State";
            // 
            // txtCity
            // 
            txtCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtCity.Location = new System.Drawing.Point(6, 116);
            txtCity.MaxLength = 30;
            txtCity.Name = "txtCity";
            txtCity.Size = new System.Drawing.Size(245, 22);
            txtCity.TabIndex = 12;
            // 
            // lblCity
            // 
            lblCity.AutoSize = true;
            lblCity.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblCity.Location = new System.Drawing.Point(6, 100);
            lblCity.Name = "lblCity";
            lblCity.Size = new System.Drawing.Size(30, 13);
            lblCity.TabIndex = 11;
            lblCity.Text = "City";
            // 
            // txtAddress1
            // 
            txtAddress1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtAddress1.Location = new System.Drawing.Point(328, 75);
            txtAddress1.MaxLength = 100;
            txtAddress1.Name = "txtAddress1";
            txtAddress1.Size = new System.Drawing.Size(309, 21);
            txtAddress1.TabIndex = 10;
            // 
            // txtAddress
            // 
            txtAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtAddress.Location = new System.Drawing.Point(6, 75);
            txtAddress.MaxLength = 100;
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new System.Drawing.Size(316, 22);
            txtAddress.TabIndex = 9;
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblAddress.Location = new System.Drawing.Point(6, 60);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new System.Drawing.Size(53, 13);
            lblAddress.TabIndex = 8;
            lblAddress.Text = "Address";
            // 
            // lblRequired
            // 
            lblRequired.AutoSize = true;
            lblRequired.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblRequired.Location = new System.Drawing.Point(350, 35);
            lblRequired.Name = "lblRequired";
            lblRequired.Size = new System.Drawing.Size(68, 13);
            lblRequired.TabIndex = 3;
            lblRequired.Text = "(Required)";
            // 
            // txtName
            // 
            txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtName.Location = new System.Drawing.Point(6, 35);
            txtName.MaxLength = 40;
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(316, 22);
            txtName.TabIndex = 1;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblName.Location = new System.Drawing.Point(6, 17);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(40, 13);
            lblName.TabIndex = 0;
            lblName.Text = "Name";
            // 
            // lblMand
            // 
            lblMand.AutoSize = true;
            lblMand.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblMand.ForeColor = System.Drawing.Color.Red;
            lblMand.Location = new System.Drawing.Point(322, 36);
            lblMand.Name = "lblMand";
            lblMand.Size = new System.Drawing.Size(19, 18);
            lblMand.TabIndex = 2;
            lblMand.Text = "*";
            // 
            // gb2
            // 
            gb2.Controls.Add(label46);
            gb2.Controls.Add(cmbSoapVersion);
            gb2.Controls.Add(lblType);
            gb2.Controls.Add(cmbType);
            gb2.Controls.Add(lblStatus);
            gb2.Controls.Add(cmbStatus);
            gb2.Controls.Add(txtEmail);
            gb2.Controls.Add(lblEmail);
            gb2.Controls.Add(lblEdiFile);
            gb2.Controls.Add(cmbSendMethod);
            gb2.Controls.Add(label1);
            gb2.Location = new System.Drawing.Point(6, 153);
            gb2.Name = "gb2";
            gb2.Size = new System.Drawing.Size(648, 124);
            gb2.TabIndex = 1;
            gb2.TabStop = false;
            // 
            // label46
            // 
            label46.AutoSize = true;
            label46.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label46.Location = new System.Drawing.Point(186, 12);
            label46.Name = "label46";
            label46.Size = new System.Drawing.Size(49, 13);
            label46.TabIndex = 13;
            label46.Text = "Version";
            // 
            // cmbSoapVersion
            // 
            cmbSoapVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbSoapVersion.FormattingEnabled = true;
            cmbSoapVersion.Location = new System.Drawing.Point(184, 27);
            cmbSoapVersion.Name = "cmbSoapVersion";
            cmbSoapVersion.Size = new System.Drawing.Size(138, 24);
            cmbSoapVersion.TabIndex = 12;
            // 
            // lblType
            // 
            lblType.AutoSize = true;
            lblType.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblType.Location = new System.Drawing.Point(328, 59);
            lblType.Name = "lblType";
            lblType.Size = new System.Drawing.Size(34, 13);
            lblType.TabIndex = 11;
            lblType.Text = "Type";
            // 
            // cmbType
            // 
            cmbType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbType.FormattingEnabled = true;
            cmbType.Location = new System.Drawing.Point(328, 75);
            cmbType.Name = "cmbType";
            cmbType.Size = new System.Drawing.Size(136, 24);
            cmbType.TabIndex = 10;
            cmbType.SelectedIndexChanged += CmbType_SelectedIndexChanged;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblStatus.Location = new System.Drawing.Point(328, 13);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(43, 13);
            lblStatus.TabIndex = 9;
            lblStatus.Text = "Status";
            // 
            // cmbStatus
            // 
            cmbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbStatus.FormattingEnabled = true;
            cmbStatus.Location = new System.Drawing.Point(328, 28);
            cmbStatus.Name = "cmbStatus";
            cmbStatus.Size = new System.Drawing.Size(136, 24);
            cmbStatus.TabIndex = 8;
            // 
            // txtEmail
            // 
            txtEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtEmail.Location = new System.Drawing.Point(6, 75);
            txtEmail.Multiline = true;
            txtEmail.Name = "txtEmail";
            txtEmail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtEmail.Size = new System.Drawing.Size(316, 42);
            txtEmail.TabIndex = 4;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblEmail.Location = new System.Drawing.Point(7, 59);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(242, 13);
            lblEmail.TabIndex = 3;
            lblEmail.Text = "E-mail Addresses to send process results";
            // 
            // lblEdiFile
            // 
            lblEdiFile.AutoSize = true;
            lblEdiFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblEdiFile.Location = new System.Drawing.Point(6, 13);
            lblEdiFile.Name = "lblEdiFile";
            lblEdiFile.Size = new System.Drawing.Size(155, 13);
            lblEdiFile.TabIndex = 0;
            lblEdiFile.Text = "EDI File Exchange Method";
            // 
            // cmbSendMethod
            // 
            cmbSendMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmbSendMethod.FormattingEnabled = true;
            cmbSendMethod.Location = new System.Drawing.Point(6, 27);
            cmbSendMethod.Name = "cmbSendMethod";
            cmbSendMethod.Size = new System.Drawing.Size(155, 24);
            cmbSendMethod.TabIndex = 1;
            cmbSendMethod.SelectedIndexChanged += CmbSendMethod_SelectedIndexChanged;
            cmbSendMethod.SelectedValueChanged += CmbSendMethod_SelectedValueChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.ForeColor = System.Drawing.Color.Red;
            label1.Location = new System.Drawing.Point(161, 27);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(19, 18);
            label1.TabIndex = 2;
            label1.Text = "*";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(btnList);
            groupBox1.Controls.Add(btnDelete);
            groupBox1.Controls.Add(lstTP);
            groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            groupBox1.Location = new System.Drawing.Point(661, 8);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(336, 595);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "List of Trading Partner";
            // 
            // btnList
            // 
            btnList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnList.Location = new System.Drawing.Point(228, 555);
            btnList.Name = "btnList";
            btnList.Size = new System.Drawing.Size(100, 30);
            btnList.TabIndex = 6;
            btnList.Text = "Refresh";
            btnList.UseVisualStyleBackColor = true;
            btnList.Click += BtnList_Click;
            // 
            // btnDelete
            // 
            btnDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            btnDelete.Location = new System.Drawing.Point(6, 556);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(100, 30);
            btnDelete.TabIndex = 5;
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += BtnDelete_Click;
            // 
            // lstTP
            // 
            lstTP.FormattingEnabled = true;
            lstTP.ItemHeight = 15;
            lstTP.Location = new System.Drawing.Point(6, 20);
            lstTP.Name = "lstTP";
            lstTP.Size = new System.Drawing.Size(322, 514);
            lstTP.TabIndex = 0;
            lstTP.DoubleClick += LstTP_DoubleClick;
            // 
            // btnSave
            // 
            btnSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSave.Location = new System.Drawing.Point(791, 609);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(100, 30);
            btnSave.TabIndex = 4;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += BtnSave_Click;
            // 
            // btnNew
            // 
            btnNew.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnNew.Location = new System.Drawing.Point(685, 609);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(100, 30);
            btnNew.TabIndex = 5;
            btnNew.Text = "New";
            btnNew.UseVisualStyleBackColor = true;
            btnNew.Click += BtnNew_Click;
            // 
            // btnCancel
            // 
            btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnCancel.Location = new System.Drawing.Point(897, 609);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(100, 30);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancel_Click;
            // 
            // tpFolders
            // 
            tpFolders.Controls.Add(groupBox11);
            tpFolders.Location = new System.Drawing.Point(4, 25);
            tpFolders.Name = "tpFolders";
            tpFolders.Padding = new System.Windows.Forms.Padding(3);
            tpFolders.Size = new System.Drawing.Size(640, 291);
            tpFolders.TabIndex = 4;
            tpFolders.Text = "  Folders  ";
            tpFolders.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            groupBox11.Controls.Add(groupBox8);
            groupBox11.Controls.Add(btnCreateDefaultFolders);
            groupBox11.Controls.Add(btnProcessedPath);
            groupBox11.Controls.Add(txtProcessedRoot);
            groupBox11.Controls.Add(label19);
            groupBox11.Controls.Add(txtProcessedFolder);
            groupBox11.Controls.Add(label22);
            groupBox11.Controls.Add(label23);
            groupBox11.Controls.Add(btnOutPath);
            groupBox11.Controls.Add(txtOutBoxRoot);
            groupBox11.Controls.Add(label29);
            groupBox11.Controls.Add(txtOutFolder);
            groupBox11.Controls.Add(label28);
            groupBox11.Controls.Add(label21);
            groupBox11.Controls.Add(label30);
            groupBox11.Controls.Add(label18);
            groupBox11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox11.Location = new System.Drawing.Point(6, 4);
            groupBox11.Name = "groupBox11";
            groupBox11.Size = new System.Drawing.Size(628, 259);
            groupBox11.TabIndex = 0;
            groupBox11.TabStop = false;
            groupBox11.Text = "Local Directory Settings";
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(btnCustomFileName);
            groupBox8.Controls.Add(cmbFileNaming);
            groupBox8.Location = new System.Drawing.Point(15, 131);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(285, 108);
            groupBox8.TabIndex = 15;
            groupBox8.TabStop = false;
            groupBox8.Text = "File Naming Convention";
            // 
            // btnCustomFileName
            // 
            btnCustomFileName.Font = new System.Drawing.Font("Arial", 9F);
            btnCustomFileName.Location = new System.Drawing.Point(12, 76);
            btnCustomFileName.Name = "btnCustomFileName";
            btnCustomFileName.Size = new System.Drawing.Size(242, 25);
            btnCustomFileName.TabIndex = 1;
            btnCustomFileName.Text = "Custom File Naming";
            btnCustomFileName.UseVisualStyleBackColor = true;
            btnCustomFileName.Click += BtnCustomFileName_Click;
            // 
            // cmbFileNaming
            // 
            cmbFileNaming.FormattingEnabled = true;
            cmbFileNaming.Items.AddRange(new object[] { "- None -", "Custom", "CA", "CMS", "DC", "MD", "FHH", "OR" });
            cmbFileNaming.Location = new System.Drawing.Point(12, 19);
            cmbFileNaming.Name = "cmbFileNaming";
            cmbFileNaming.Size = new System.Drawing.Size(242, 21);
            cmbFileNaming.TabIndex = 0;
            cmbFileNaming.SelectedIndexChanged += CmbFileNaming_SelectedIndexChanged;
            // 
            // btnCreateDefaultFolders
            // 
            btnCreateDefaultFolders.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            btnCreateDefaultFolders.Location = new System.Drawing.Point(339, 131);
            btnCreateDefaultFolders.Name = "btnCreateDefaultFolders";
            btnCreateDefaultFolders.Size = new System.Drawing.Size(268, 25);
            btnCreateDefaultFolders.TabIndex = 14;
            btnCreateDefaultFolders.Text = "Create Folders Using Trading Partner ID";
            btnCreateDefaultFolders.UseVisualStyleBackColor = true;
            btnCreateDefaultFolders.Click += BtnCreateDefaultFolders_Click;
            // 
            // btnProcessedPath
            // 
            btnProcessedPath.Location = new System.Drawing.Point(580, 91);
            btnProcessedPath.Name = "btnProcessedPath";
            btnProcessedPath.Size = new System.Drawing.Size(27, 23);
            btnProcessedPath.TabIndex = 12;
            btnProcessedPath.Text = "...";
            btnProcessedPath.UseVisualStyleBackColor = true;
            btnProcessedPath.Click += BtnProcessedPath_Click;
            // 
            // txtProcessedRoot
            // 
            txtProcessedRoot.BackColor = System.Drawing.SystemColors.Window;
            txtProcessedRoot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtProcessedRoot.Location = new System.Drawing.Point(6, 92);
            txtProcessedRoot.Name = "txtProcessedRoot";
            txtProcessedRoot.ReadOnly = true;
            txtProcessedRoot.Size = new System.Drawing.Size(306, 22);
            txtProcessedRoot.TabIndex = 8;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label19.Location = new System.Drawing.Point(6, 74);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(124, 13);
            label19.TabIndex = 7;
            label19.Text = "Processed Files Root";
            // 
            // txtProcessedFolder
            // 
            txtProcessedFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtProcessedFolder.Location = new System.Drawing.Point(339, 92);
            txtProcessedFolder.Name = "txtProcessedFolder";
            txtProcessedFolder.Size = new System.Drawing.Size(235, 22);
            txtProcessedFolder.TabIndex = 11;
            txtProcessedFolder.Validating += TxtProcessedFolder_Validating;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label22.Location = new System.Drawing.Point(336, 76);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(169, 13);
            label22.TabIndex = 10;
            label22.Text = "Trading Partner's Repository";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label23.Location = new System.Drawing.Point(319, 95);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(15, 13);
            label23.TabIndex = 9;
            label23.Text = "\\";
            // 
            // btnOutPath
            // 
            btnOutPath.Location = new System.Drawing.Point(580, 42);
            btnOutPath.Name = "btnOutPath";
            btnOutPath.Size = new System.Drawing.Size(27, 23);
            btnOutPath.TabIndex = 5;
            btnOutPath.Text = "...";
            btnOutPath.UseVisualStyleBackColor = true;
            btnOutPath.Click += BtnOutPath_Click;
            // 
            // txtOutBoxRoot
            // 
            txtOutBoxRoot.BackColor = System.Drawing.SystemColors.Window;
            txtOutBoxRoot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtOutBoxRoot.Location = new System.Drawing.Point(8, 44);
            txtOutBoxRoot.Name = "txtOutBoxRoot";
            txtOutBoxRoot.ReadOnly = true;
            txtOutBoxRoot.Size = new System.Drawing.Size(305, 22);
            txtOutBoxRoot.TabIndex = 1;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label29.Location = new System.Drawing.Point(8, 26);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(117, 13);
            label29.TabIndex = 0;
            label29.Text = "Outgoing Files Root";
            // 
            // txtOutFolder
            // 
            txtOutFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtOutFolder.Location = new System.Drawing.Point(339, 44);
            txtOutFolder.Name = "txtOutFolder";
            txtOutFolder.Size = new System.Drawing.Size(235, 22);
            txtOutFolder.TabIndex = 4;
            txtOutFolder.Validating += TxtOutFolder_Validating;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label28.Location = new System.Drawing.Point(336, 28);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(149, 13);
            label28.TabIndex = 3;
            label28.Text = "Trading Partner's Outbox";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label21.Location = new System.Drawing.Point(319, 47);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(15, 13);
            label21.TabIndex = 2;
            label21.Text = "\\";
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label30.ForeColor = System.Drawing.Color.Red;
            label30.Location = new System.Drawing.Point(603, 44);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(19, 18);
            label30.TabIndex = 6;
            label30.Text = "*";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label18.ForeColor = System.Drawing.Color.Red;
            label18.Location = new System.Drawing.Point(602, 92);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(19, 18);
            label18.TabIndex = 13;
            label18.Text = "*";
            // 
            // tpEncryption
            // 
            tpEncryption.Controls.Add(groupBox7);
            tpEncryption.Location = new System.Drawing.Point(4, 25);
            tpEncryption.Name = "tpEncryption";
            tpEncryption.Padding = new System.Windows.Forms.Padding(3);
            tpEncryption.Size = new System.Drawing.Size(640, 291);
            tpEncryption.TabIndex = 3;
            tpEncryption.Text = "Encryption";
            tpEncryption.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(groupBox10);
            groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox7.Location = new System.Drawing.Point(6, 6);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(627, 259);
            groupBox7.TabIndex = 0;
            groupBox7.TabStop = false;
            groupBox7.Text = "Encryption Setup";
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(txtCertificate);
            groupBox10.Controls.Add(rdbEncryption);
            groupBox10.Controls.Add(label20);
            groupBox10.Controls.Add(rdbPGP);
            groupBox10.Location = new System.Drawing.Point(13, 19);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new System.Drawing.Size(601, 98);
            groupBox10.TabIndex = 2;
            groupBox10.TabStop = false;
            groupBox10.Text = "Asymetrical Encryption";
            // 
            // txtCertificate
            // 
            txtCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCertificate.Location = new System.Drawing.Point(238, 27);
            txtCertificate.Name = "txtCertificate";
            txtCertificate.Size = new System.Drawing.Size(357, 22);
            txtCertificate.TabIndex = 3;
            // 
            // rdbEncryption
            // 
            rdbEncryption.AutoSize = true;
            rdbEncryption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            rdbEncryption.Location = new System.Drawing.Point(12, 60);
            rdbEncryption.Name = "rdbEncryption";
            rdbEncryption.Size = new System.Drawing.Size(92, 17);
            rdbEncryption.TabIndex = 0;
            rdbEncryption.TabStop = true;
            rdbEncryption.Text = "No Encryption";
            rdbEncryption.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label20.Location = new System.Drawing.Point(237, 11);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(202, 13);
            label20.TabIndex = 2;
            label20.Text = "Key (email address of key owner)";
            // 
            // rdbPGP
            // 
            rdbPGP.AutoSize = true;
            rdbPGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            rdbPGP.Location = new System.Drawing.Point(12, 28);
            rdbPGP.Name = "rdbPGP";
            rdbPGP.Size = new System.Drawing.Size(175, 17);
            rdbPGP.TabIndex = 1;
            rdbPGP.TabStop = true;
            rdbPGP.Text = "Private Key Infrastructure (PGP)";
            rdbPGP.UseVisualStyleBackColor = true;
            // 
            // tpContact
            // 
            tpContact.Controls.Add(groupBox6);
            tpContact.Controls.Add(groupBox5);
            tpContact.Location = new System.Drawing.Point(4, 25);
            tpContact.Name = "tpContact";
            tpContact.Padding = new System.Windows.Forms.Padding(3);
            tpContact.Size = new System.Drawing.Size(640, 291);
            tpContact.TabIndex = 2;
            tpContact.Text = "   Contact   ";
            tpContact.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(label17);
            groupBox6.Controls.Add(dgUsers);
            groupBox6.Controls.Add(btnAddUser);
            groupBox6.Controls.Add(txtPassword);
            groupBox6.Controls.Add(lblPassword);
            groupBox6.Controls.Add(txtUserName);
            groupBox6.Controls.Add(lblUSer);
            groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox6.Location = new System.Drawing.Point(8, 159);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(628, 124);
            groupBox6.TabIndex = 1;
            groupBox6.TabStop = false;
            groupBox6.Text = "Local Access for FTP and HIPAAsuite Web";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label17.Location = new System.Drawing.Point(334, 13);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(104, 13);
            label17.TabIndex = 12;
            label17.Text = "Registered Users";
            // 
            // dgUsers
            // 
            dgUsers.AllowUserToAddRows = false;
            dgUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgUsers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { User, pwd });
            dgUsers.Location = new System.Drawing.Point(328, 29);
            dgUsers.Name = "dgUsers";
            dgUsers.ReadOnly = true;
            dgUsers.RowHeadersWidth = 82;
            dgUsers.Size = new System.Drawing.Size(291, 88);
            dgUsers.TabIndex = 11;
            // 
            // User
            // 
            User.HeaderText = "User";
            User.MinimumWidth = 10;
            User.Name = "User";
            User.ReadOnly = true;
            User.Width = 125;
            // 
            // pwd
            // 
            pwd.HeaderText = "Password";
            pwd.MinimumWidth = 10;
            pwd.Name = "pwd";
            pwd.ReadOnly = true;
            pwd.Width = 118;
            // 
            // btnAddUser
            // 
            btnAddUser.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnAddUser.Location = new System.Drawing.Point(237, 91);
            btnAddUser.Name = "btnAddUser";
            btnAddUser.Size = new System.Drawing.Size(75, 25);
            btnAddUser.TabIndex = 11;
            btnAddUser.Text = "Add";
            btnAddUser.UseVisualStyleBackColor = true;
            btnAddUser.Click += BtnAddUser_Click;
            // 
            // txtPassword
            // 
            txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtPassword.Location = new System.Drawing.Point(6, 77);
            txtPassword.MaxLength = 20;
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new System.Drawing.Size(225, 22);
            txtPassword.TabIndex = 7;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPassword.Location = new System.Drawing.Point(6, 59);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(61, 13);
            lblPassword.TabIndex = 6;
            lblPassword.Text = "Password";
            // 
            // txtUserName
            // 
            txtUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtUserName.Location = new System.Drawing.Point(6, 34);
            txtUserName.MaxLength = 20;
            txtUserName.Name = "txtUserName";
            txtUserName.Size = new System.Drawing.Size(225, 22);
            txtUserName.TabIndex = 5;
            // 
            // lblUSer
            // 
            lblUSer.AutoSize = true;
            lblUSer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblUSer.Location = new System.Drawing.Point(6, 16);
            lblUSer.Name = "lblUSer";
            lblUSer.Size = new System.Drawing.Size(70, 13);
            lblUSer.TabIndex = 4;
            lblUSer.Text = "User Name";
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(dgComm);
            groupBox5.Controls.Add(label16);
            groupBox5.Controls.Add(txtContact);
            groupBox5.Controls.Add(label13);
            groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox5.Location = new System.Drawing.Point(6, 4);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(628, 143);
            groupBox5.TabIndex = 0;
            groupBox5.TabStop = false;
            groupBox5.Text = "Contact Information";
            // 
            // dgComm
            // 
            dgComm.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgComm.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colType, Number });
            dgComm.Location = new System.Drawing.Point(110, 41);
            dgComm.Name = "dgComm";
            dgComm.RowHeadersWidth = 82;
            dgComm.Size = new System.Drawing.Size(511, 96);
            dgComm.TabIndex = 10;
            dgComm.RowValidating += DgComm_RowValidating;
            // 
            // colType
            // 
            colType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            colType.HeaderText = "Type";
            colType.MinimumWidth = 10;
            colType.Name = "colType";
            colType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            colType.Width = 200;
            // 
            // Number
            // 
            Number.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Number.HeaderText = "Number";
            Number.MaxInputLength = 256;
            Number.MinimumWidth = 10;
            Number.Name = "Number";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label16.Location = new System.Drawing.Point(8, 41);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(96, 26);
            label16.TabIndex = 9;
            label16.Text = "Communication\r\nNumbers";
            // 
            // txtContact
            // 
            txtContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtContact.Location = new System.Drawing.Point(110, 13);
            txtContact.MaxLength = 60;
            txtContact.Name = "txtContact";
            txtContact.Size = new System.Drawing.Size(511, 22);
            txtContact.TabIndex = 3;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label13.Location = new System.Drawing.Point(6, 16);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(88, 13);
            label13.TabIndex = 2;
            label13.Text = "Contact Name";
            // 
            // tpFtp
            // 
            tpFtp.Controls.Add(chkSFTP_privateauth);
            tpFtp.Controls.Add(chkSFTPuserpw);
            tpFtp.Controls.Add(groupBox9);
            tpFtp.Controls.Add(panel1);
            tpFtp.Controls.Add(optSFTP);
            tpFtp.Controls.Add(optFTP);
            tpFtp.Controls.Add(groupBox4);
            tpFtp.Location = new System.Drawing.Point(4, 25);
            tpFtp.Name = "tpFtp";
            tpFtp.Padding = new System.Windows.Forms.Padding(3);
            tpFtp.Size = new System.Drawing.Size(640, 291);
            tpFtp.TabIndex = 1;
            tpFtp.Text = "Remote FTP";
            tpFtp.UseVisualStyleBackColor = true;
            // 
            // chkSFTP_privateauth
            // 
            chkSFTP_privateauth.AutoSize = true;
            chkSFTP_privateauth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkSFTP_privateauth.Location = new System.Drawing.Point(31, 160);
            chkSFTP_privateauth.Name = "chkSFTP_privateauth";
            chkSFTP_privateauth.Size = new System.Drawing.Size(104, 17);
            chkSFTP_privateauth.TabIndex = 4;
            chkSFTP_privateauth.Text = "private Key Auth";
            chkSFTP_privateauth.UseVisualStyleBackColor = true;
            // 
            // chkSFTPuserpw
            // 
            chkSFTPuserpw.AutoSize = true;
            chkSFTPuserpw.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkSFTPuserpw.Location = new System.Drawing.Point(31, 134);
            chkSFTPuserpw.Name = "chkSFTPuserpw";
            chkSFTPuserpw.Size = new System.Drawing.Size(130, 17);
            chkSFTPuserpw.TabIndex = 3;
            chkSFTPuserpw.Text = "User + password Auth";
            chkSFTPuserpw.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            groupBox9.Controls.Add(txtArchive);
            groupBox9.Controls.Add(rbMoveOnFTP);
            groupBox9.Controls.Add(rbDeleteOnFTP);
            groupBox9.Location = new System.Drawing.Point(6, 180);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new System.Drawing.Size(149, 105);
            groupBox9.TabIndex = 5;
            groupBox9.TabStop = false;
            groupBox9.Text = "After Download";
            // 
            // txtArchive
            // 
            txtArchive.Location = new System.Drawing.Point(6, 74);
            txtArchive.MaxLength = 20;
            txtArchive.Name = "txtArchive";
            txtArchive.Size = new System.Drawing.Size(137, 22);
            txtArchive.TabIndex = 2;
            // 
            // rbMoveOnFTP
            // 
            rbMoveOnFTP.AutoSize = true;
            rbMoveOnFTP.Location = new System.Drawing.Point(5, 47);
            rbMoveOnFTP.Name = "rbMoveOnFTP";
            rbMoveOnFTP.Size = new System.Drawing.Size(129, 20);
            rbMoveOnFTP.TabIndex = 1;
            rbMoveOnFTP.TabStop = true;
            rbMoveOnFTP.Text = "Move to Folder";
            rbMoveOnFTP.UseVisualStyleBackColor = true;
            // 
            // rbDeleteOnFTP
            // 
            rbDeleteOnFTP.AutoSize = true;
            rbDeleteOnFTP.Checked = true;
            rbDeleteOnFTP.Location = new System.Drawing.Point(6, 21);
            rbDeleteOnFTP.Name = "rbDeleteOnFTP";
            rbDeleteOnFTP.Size = new System.Drawing.Size(109, 20);
            rbDeleteOnFTP.TabIndex = 0;
            rbDeleteOnFTP.TabStop = true;
            rbDeleteOnFTP.Text = "Delete Files";
            rbDeleteOnFTP.UseVisualStyleBackColor = true;
            rbDeleteOnFTP.CheckedChanged += RbDeleteOnFTP_CheckedChanged;
            // 
            // panel1
            // 
            panel1.Controls.Add(optImplicitFTPS);
            panel1.Controls.Add(optExplicitFTPS);
            panel1.Controls.Add(chkSSL);
            panel1.Location = new System.Drawing.Point(25, 26);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(132, 84);
            panel1.TabIndex = 1;
            // 
            // optImplicitFTPS
            // 
            optImplicitFTPS.AutoSize = true;
            optImplicitFTPS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            optImplicitFTPS.Location = new System.Drawing.Point(27, 59);
            optImplicitFTPS.Name = "optImplicitFTPS";
            optImplicitFTPS.Size = new System.Drawing.Size(87, 17);
            optImplicitFTPS.TabIndex = 2;
            optImplicitFTPS.TabStop = true;
            optImplicitFTPS.Text = "Implicit FTPS";
            optImplicitFTPS.UseVisualStyleBackColor = true;
            // 
            // optExplicitFTPS
            // 
            optExplicitFTPS.AutoSize = true;
            optExplicitFTPS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            optExplicitFTPS.Location = new System.Drawing.Point(27, 30);
            optExplicitFTPS.Name = "optExplicitFTPS";
            optExplicitFTPS.Size = new System.Drawing.Size(88, 17);
            optExplicitFTPS.TabIndex = 1;
            optExplicitFTPS.TabStop = true;
            optExplicitFTPS.Text = "Explicit FTPS";
            optExplicitFTPS.UseVisualStyleBackColor = true;
            // 
            // chkSSL
            // 
            chkSSL.AutoSize = true;
            chkSSL.Location = new System.Drawing.Point(6, 4);
            chkSSL.Name = "chkSSL";
            chkSSL.Size = new System.Drawing.Size(108, 20);
            chkSSL.TabIndex = 0;
            chkSSL.Text = "Secure FTP";
            chkSSL.UseVisualStyleBackColor = true;
            chkSSL.CheckedChanged += ChkSSL_CheckedChanged;
            // 
            // optSFTP
            // 
            optSFTP.AutoSize = true;
            optSFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            optSFTP.Location = new System.Drawing.Point(12, 109);
            optSFTP.Name = "optSFTP";
            optSFTP.Size = new System.Drawing.Size(64, 20);
            optSFTP.TabIndex = 2;
            optSFTP.Text = "SFTP";
            optSFTP.UseVisualStyleBackColor = true;
            // 
            // optFTP
            // 
            optFTP.AutoSize = true;
            optFTP.Checked = true;
            optFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            optFTP.Location = new System.Drawing.Point(12, 6);
            optFTP.Name = "optFTP";
            optFTP.Size = new System.Drawing.Size(54, 20);
            optFTP.TabIndex = 0;
            optFTP.TabStop = true;
            optFTP.Text = "FTP";
            optFTP.UseVisualStyleBackColor = true;
            optFTP.CheckedChanged += OptFTP_CheckedChanged;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(linkInbox);
            groupBox4.Controls.Add(linkOutbox);
            groupBox4.Controls.Add(txtPort2);
            groupBox4.Controls.Add(label10);
            groupBox4.Controls.Add(txtPassword2);
            groupBox4.Controls.Add(label26);
            groupBox4.Controls.Add(txtUser2);
            groupBox4.Controls.Add(label27);
            groupBox4.Controls.Add(txtFTP2);
            groupBox4.Controls.Add(label31);
            groupBox4.Controls.Add(chkDifDownloadServer);
            groupBox4.Controls.Add(txtPort);
            groupBox4.Controls.Add(label24);
            groupBox4.Controls.Add(btnTestGet);
            groupBox4.Controls.Add(btnTestPut);
            groupBox4.Controls.Add(txtGet);
            groupBox4.Controls.Add(label12);
            groupBox4.Controls.Add(txtRemotePassword);
            groupBox4.Controls.Add(label11);
            groupBox4.Controls.Add(txtPut);
            groupBox4.Controls.Add(label9);
            groupBox4.Controls.Add(txtRemoteUser);
            groupBox4.Controls.Add(label8);
            groupBox4.Controls.Add(txtFTP);
            groupBox4.Controls.Add(label7);
            groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox4.Location = new System.Drawing.Point(167, 6);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(466, 279);
            groupBox4.TabIndex = 6;
            groupBox4.TabStop = false;
            groupBox4.Text = "Remote Connection and Directories";
            // 
            // linkInbox
            // 
            linkInbox.AutoSize = true;
            linkInbox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            linkInbox.Location = new System.Drawing.Point(7, 261);
            linkInbox.Name = "linkInbox";
            linkInbox.Size = new System.Drawing.Size(182, 15);
            linkInbox.TabIndex = 26;
            linkInbox.TabStop = true;
            linkInbox.Text = "Type Specific Inbox Directories";
            linkInbox.LinkClicked += LinkInbox_LinkClicked;
            // 
            // linkOutbox
            // 
            linkOutbox.AutoSize = true;
            linkOutbox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            linkOutbox.Location = new System.Drawing.Point(237, 261);
            linkOutbox.Name = "linkOutbox";
            linkOutbox.Size = new System.Drawing.Size(114, 15);
            linkOutbox.TabIndex = 25;
            linkOutbox.TabStop = true;
            linkOutbox.Text = "Outbox Directories";
            linkOutbox.LinkClicked += LinkOutbox_LinkClicked;
            // 
            // txtPort2
            // 
            txtPort2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtPort2.Location = new System.Drawing.Point(235, 164);
            txtPort2.MaxLength = 5;
            txtPort2.Name = "txtPort2";
            txtPort2.Size = new System.Drawing.Size(90, 22);
            txtPort2.TabIndex = 19;
            txtPort2.Visible = false;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label10.Location = new System.Drawing.Point(235, 148);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(35, 13);
            label10.TabIndex = 18;
            label10.Text = "Port:";
            label10.Visible = false;
            // 
            // txtPassword2
            // 
            txtPassword2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtPassword2.Location = new System.Drawing.Point(235, 121);
            txtPassword2.MaxLength = 40;
            txtPassword2.Name = "txtPassword2";
            txtPassword2.PasswordChar = '*';
            txtPassword2.Size = new System.Drawing.Size(218, 22);
            txtPassword2.TabIndex = 17;
            txtPassword2.Visible = false;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label26.Location = new System.Drawing.Point(235, 103);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(61, 13);
            label26.TabIndex = 16;
            label26.Text = "Password";
            label26.Visible = false;
            // 
            // txtUser2
            // 
            txtUser2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtUser2.Location = new System.Drawing.Point(235, 80);
            txtUser2.MaxLength = 40;
            txtUser2.Name = "txtUser2";
            txtUser2.Size = new System.Drawing.Size(218, 22);
            txtUser2.TabIndex = 15;
            txtUser2.Visible = false;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label27.Location = new System.Drawing.Point(235, 64);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(70, 13);
            label27.TabIndex = 14;
            label27.Text = "User Name";
            label27.Visible = false;
            // 
            // txtFTP2
            // 
            txtFTP2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtFTP2.Location = new System.Drawing.Point(235, 38);
            txtFTP2.MaxLength = 50;
            txtFTP2.Name = "txtFTP2";
            txtFTP2.Size = new System.Drawing.Size(218, 22);
            txtFTP2.TabIndex = 13;
            txtFTP2.Visible = false;
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label31.Location = new System.Drawing.Point(235, 20);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(77, 13);
            label31.TabIndex = 12;
            label31.Text = "FTP Address";
            label31.Visible = false;
            // 
            // chkDifDownloadServer
            // 
            chkDifDownloadServer.AutoSize = true;
            chkDifDownloadServer.Location = new System.Drawing.Point(235, 6);
            chkDifDownloadServer.Name = "chkDifDownloadServer";
            chkDifDownloadServer.Size = new System.Drawing.Size(176, 17);
            chkDifDownloadServer.TabIndex = 11;
            chkDifDownloadServer.Text = "Different Download Server";
            chkDifDownloadServer.UseVisualStyleBackColor = true;
            chkDifDownloadServer.CheckedChanged += CheckBox1_CheckedChanged;
            // 
            // txtPort
            // 
            txtPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtPort.Location = new System.Drawing.Point(6, 164);
            txtPort.MaxLength = 5;
            txtPort.Name = "txtPort";
            txtPort.Size = new System.Drawing.Size(90, 22);
            txtPort.TabIndex = 7;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label24.Location = new System.Drawing.Point(6, 148);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(35, 13);
            label24.TabIndex = 6;
            label24.Text = "Port:";
            // 
            // btnTestGet
            // 
            btnTestGet.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnTestGet.Location = new System.Drawing.Point(235, 232);
            btnTestGet.Name = "btnTestGet";
            btnTestGet.Size = new System.Drawing.Size(189, 23);
            btnTestGet.TabIndex = 22;
            btnTestGet.Text = "Test Download Connection";
            btnTestGet.UseVisualStyleBackColor = true;
            btnTestGet.Click += BtnTestGet_Click;
            // 
            // btnTestPut
            // 
            btnTestPut.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnTestPut.Location = new System.Drawing.Point(6, 232);
            btnTestPut.Name = "btnTestPut";
            btnTestPut.Size = new System.Drawing.Size(191, 23);
            btnTestPut.TabIndex = 10;
            btnTestPut.Text = "Test  Upload Connection";
            btnTestPut.UseVisualStyleBackColor = true;
            btnTestPut.Click += BtnTestPut_Click;
            // 
            // txtGet
            // 
            txtGet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtGet.Location = new System.Drawing.Point(235, 206);
            txtGet.MaxLength = 50;
            txtGet.Name = "txtGet";
            txtGet.Size = new System.Drawing.Size(218, 22);
            txtGet.TabIndex = 21;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label12.Location = new System.Drawing.Point(235, 187);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(84, 13);
            label12.TabIndex = 20;
            label12.Text = "Get Directory";
            // 
            // txtRemotePassword
            // 
            txtRemotePassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtRemotePassword.Location = new System.Drawing.Point(6, 121);
            txtRemotePassword.MaxLength = 40;
            txtRemotePassword.Name = "txtRemotePassword";
            txtRemotePassword.PasswordChar = '*';
            txtRemotePassword.Size = new System.Drawing.Size(218, 22);
            txtRemotePassword.TabIndex = 5;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label11.Location = new System.Drawing.Point(6, 103);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(61, 13);
            label11.TabIndex = 4;
            label11.Text = "Password";
            // 
            // txtPut
            // 
            txtPut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtPut.Location = new System.Drawing.Point(6, 206);
            txtPut.MaxLength = 50;
            txtPut.Name = "txtPut";
            txtPut.Size = new System.Drawing.Size(218, 22);
            txtPut.TabIndex = 9;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label9.Location = new System.Drawing.Point(6, 187);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(82, 13);
            label9.TabIndex = 8;
            label9.Text = "Put Directory";
            // 
            // txtRemoteUser
            // 
            txtRemoteUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtRemoteUser.Location = new System.Drawing.Point(6, 80);
            txtRemoteUser.MaxLength = 40;
            txtRemoteUser.Name = "txtRemoteUser";
            txtRemoteUser.Size = new System.Drawing.Size(218, 22);
            txtRemoteUser.TabIndex = 3;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label8.Location = new System.Drawing.Point(6, 64);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(70, 13);
            label8.TabIndex = 2;
            label8.Text = "User Name";
            // 
            // txtFTP
            // 
            txtFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtFTP.Location = new System.Drawing.Point(6, 38);
            txtFTP.MaxLength = 50;
            txtFTP.Name = "txtFTP";
            txtFTP.Size = new System.Drawing.Size(218, 22);
            txtFTP.TabIndex = 1;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label7.Location = new System.Drawing.Point(6, 20);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(77, 13);
            label7.TabIndex = 0;
            label7.Text = "FTP Address";
            // 
            // tpEdiId
            // 
            tpEdiId.Controls.Add(grpInfoSource);
            tpEdiId.Controls.Add(groupBox3);
            tpEdiId.Location = new System.Drawing.Point(4, 25);
            tpEdiId.Name = "tpEdiId";
            tpEdiId.Padding = new System.Windows.Forms.Padding(3);
            tpEdiId.Size = new System.Drawing.Size(640, 291);
            tpEdiId.TabIndex = 0;
            tpEdiId.Text = "EDI Identifiers";
            tpEdiId.UseVisualStyleBackColor = true;
            // 
            // grpInfoSource
            // 
            grpInfoSource.Controls.Add(txtSourceName);
            grpInfoSource.Controls.Add(txtSourceID);
            grpInfoSource.Controls.Add(label42);
            grpInfoSource.Controls.Add(label43);
            grpInfoSource.Controls.Add(cboSourceIDQual);
            grpInfoSource.Controls.Add(label41);
            grpInfoSource.Controls.Add(cboSourceEntity);
            grpInfoSource.Controls.Add(label40);
            grpInfoSource.Controls.Add(starSourceID);
            grpInfoSource.Controls.Add(starSourceName);
            grpInfoSource.Controls.Add(starSourceIDQual);
            grpInfoSource.Controls.Add(starSourceEntityID);
            grpInfoSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            grpInfoSource.Location = new System.Drawing.Point(7, 209);
            grpInfoSource.Name = "grpInfoSource";
            grpInfoSource.Size = new System.Drawing.Size(625, 75);
            grpInfoSource.TabIndex = 2;
            grpInfoSource.TabStop = false;
            grpInfoSource.Text = "Information Source for 270,276 and 278";
            // 
            // txtSourceName
            // 
            txtSourceName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtSourceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            txtSourceName.Location = new System.Drawing.Point(399, 20);
            txtSourceName.MaxLength = 60;
            txtSourceName.Name = "txtSourceName";
            txtSourceName.Size = new System.Drawing.Size(207, 22);
            txtSourceName.TabIndex = 18;
            // 
            // txtSourceID
            // 
            txtSourceID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtSourceID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            txtSourceID.Location = new System.Drawing.Point(399, 45);
            txtSourceID.MaxLength = 50;
            txtSourceID.Name = "txtSourceID";
            txtSourceID.Size = new System.Drawing.Size(207, 22);
            txtSourceID.TabIndex = 17;
            // 
            // label42
            // 
            label42.AutoSize = true;
            label42.Font = new System.Drawing.Font("Verdana", 8.25F);
            label42.Location = new System.Drawing.Point(333, 50);
            label42.Name = "label42";
            label42.Size = new System.Drawing.Size(65, 13);
            label42.TabIndex = 5;
            label42.Text = "Source ID";
            // 
            // label43
            // 
            label43.AutoSize = true;
            label43.Font = new System.Drawing.Font("Verdana", 8.25F);
            label43.Location = new System.Drawing.Point(315, 25);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(84, 13);
            label43.TabIndex = 4;
            label43.Text = "Source Name";
            // 
            // cboSourceIDQual
            // 
            cboSourceIDQual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            cboSourceIDQual.FormattingEnabled = true;
            cboSourceIDQual.Location = new System.Drawing.Point(125, 44);
            cboSourceIDQual.Name = "cboSourceIDQual";
            cboSourceIDQual.Size = new System.Drawing.Size(171, 24);
            cboSourceIDQual.TabIndex = 3;
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.Font = new System.Drawing.Font("Verdana", 8.25F);
            label41.Location = new System.Drawing.Point(7, 50);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(117, 13);
            label41.TabIndex = 2;
            label41.Text = "Source ID Qualifier";
            // 
            // cboSourceEntity
            // 
            cboSourceEntity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            cboSourceEntity.FormattingEnabled = true;
            cboSourceEntity.Location = new System.Drawing.Point(125, 19);
            cboSourceEntity.Name = "cboSourceEntity";
            cboSourceEntity.Size = new System.Drawing.Size(171, 24);
            cboSourceEntity.TabIndex = 1;
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Font = new System.Drawing.Font("Verdana", 8.25F);
            label40.Location = new System.Drawing.Point(20, 25);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(104, 13);
            label40.TabIndex = 0;
            label40.Text = "Source Enitity ID";
            // 
            // starSourceID
            // 
            starSourceID.AutoSize = true;
            starSourceID.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            starSourceID.ForeColor = System.Drawing.Color.Red;
            starSourceID.Location = new System.Drawing.Point(604, 45);
            starSourceID.Name = "starSourceID";
            starSourceID.Size = new System.Drawing.Size(18, 17);
            starSourceID.TabIndex = 35;
            starSourceID.Text = "*";
            // 
            // starSourceName
            // 
            starSourceName.AutoSize = true;
            starSourceName.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            starSourceName.ForeColor = System.Drawing.Color.Red;
            starSourceName.Location = new System.Drawing.Point(604, 19);
            starSourceName.Name = "starSourceName";
            starSourceName.Size = new System.Drawing.Size(18, 17);
            starSourceName.TabIndex = 33;
            starSourceName.Text = "*";
            // 
            // starSourceIDQual
            // 
            starSourceIDQual.AutoSize = true;
            starSourceIDQual.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            starSourceIDQual.ForeColor = System.Drawing.Color.Red;
            starSourceIDQual.Location = new System.Drawing.Point(295, 45);
            starSourceIDQual.Name = "starSourceIDQual";
            starSourceIDQual.Size = new System.Drawing.Size(18, 17);
            starSourceIDQual.TabIndex = 34;
            starSourceIDQual.Text = "*";
            // 
            // starSourceEntityID
            // 
            starSourceEntityID.AutoSize = true;
            starSourceEntityID.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            starSourceEntityID.ForeColor = System.Drawing.Color.Red;
            starSourceEntityID.Location = new System.Drawing.Point(295, 19);
            starSourceEntityID.Name = "starSourceEntityID";
            starSourceEntityID.Size = new System.Drawing.Size(18, 17);
            starSourceEntityID.TabIndex = 32;
            starSourceEntityID.Text = "*";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(cmbISA03);
            groupBox3.Controls.Add(txtISA04);
            groupBox3.Controls.Add(label45);
            groupBox3.Controls.Add(cmbISA01);
            groupBox3.Controls.Add(txtISA02);
            groupBox3.Controls.Add(label44);
            groupBox3.Controls.Add(cmbReceiverIDQual);
            groupBox3.Controls.Add(groupBox2);
            groupBox3.Controls.Add(label25);
            groupBox3.Controls.Add(txtAssignedID);
            groupBox3.Controls.Add(txtReceiverAppCode);
            groupBox3.Controls.Add(label6);
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(txtIDQual);
            groupBox3.Controls.Add(txtEDINo);
            groupBox3.Controls.Add(txtAppCode);
            groupBox3.Controls.Add(label3);
            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(label2);
            groupBox3.Controls.Add(txtReceiverID);
            groupBox3.Controls.Add(lblISA);
            groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox3.Location = new System.Drawing.Point(6, 3);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(627, 204);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "EDI Identifiers and Qualifier";
            // 
            // cmbISA03
            // 
            cmbISA03.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbISA03.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbISA03.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            cmbISA03.FormattingEnabled = true;
            cmbISA03.Items.AddRange(new object[] { "00", "01" });
            cmbISA03.Location = new System.Drawing.Point(464, 88);
            cmbISA03.Name = "cmbISA03";
            cmbISA03.Size = new System.Drawing.Size(56, 24);
            cmbISA03.TabIndex = 10;
            cmbISA03.SelectedIndexChanged += CmbISA03_SelectedIndexChanged;
            // 
            // txtISA04
            // 
            txtISA04.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtISA04.Location = new System.Drawing.Point(291, 89);
            txtISA04.MaxLength = 10;
            txtISA04.Name = "txtISA04";
            txtISA04.Size = new System.Drawing.Size(164, 22);
            txtISA04.TabIndex = 9;
            txtISA04.TextChanged += TxtISA04_TextChanged;
            // 
            // label45
            // 
            label45.AutoSize = true;
            label45.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label45.Location = new System.Drawing.Point(291, 71);
            label45.Name = "label45";
            label45.Size = new System.Drawing.Size(227, 13);
            label45.TabIndex = 8;
            label45.Text = "ISA Security Information and Qualifier";
            // 
            // cmbISA01
            // 
            cmbISA01.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbISA01.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbISA01.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            cmbISA01.FormattingEnabled = true;
            cmbISA01.Items.AddRange(new object[] { "00", "03" });
            cmbISA01.Location = new System.Drawing.Point(179, 87);
            cmbISA01.Name = "cmbISA01";
            cmbISA01.Size = new System.Drawing.Size(56, 24);
            cmbISA01.TabIndex = 7;
            cmbISA01.SelectedIndexChanged += CmbISA01_SelectedIndexChanged;
            // 
            // txtISA02
            // 
            txtISA02.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtISA02.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtISA02.Location = new System.Drawing.Point(6, 88);
            txtISA02.MaxLength = 10;
            txtISA02.Name = "txtISA02";
            txtISA02.Size = new System.Drawing.Size(164, 22);
            txtISA02.TabIndex = 6;
            txtISA02.TextChanged += TxtISA02_TextChanged;
            // 
            // label44
            // 
            label44.AutoSize = true;
            label44.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label44.Location = new System.Drawing.Point(6, 70);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(255, 13);
            label44.TabIndex = 5;
            label44.Text = "ISA Authorization Information and Qualifier";
            // 
            // cmbReceiverIDQual
            // 
            cmbReceiverIDQual.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            cmbReceiverIDQual.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbReceiverIDQual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            cmbReceiverIDQual.FormattingEnabled = true;
            cmbReceiverIDQual.Items.AddRange(new object[] { "01", "14", "20", "27", "28", "29", "30", "33", "ZZ" });
            cmbReceiverIDQual.Location = new System.Drawing.Point(179, 41);
            cmbReceiverIDQual.Name = "cmbReceiverIDQual";
            cmbReceiverIDQual.Size = new System.Drawing.Size(56, 24);
            cmbReceiverIDQual.TabIndex = 2;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(rdb5010);
            groupBox2.Controls.Add(rdb4010);
            groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox2.Location = new System.Drawing.Point(294, 14);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(170, 45);
            groupBox2.TabIndex = 4;
            groupBox2.TabStop = false;
            groupBox2.Text = "EDI Version";
            // 
            // rdb5010
            // 
            rdb5010.AutoSize = true;
            rdb5010.Checked = true;
            rdb5010.Location = new System.Drawing.Point(92, 20);
            rdb5010.Name = "rdb5010";
            rdb5010.Size = new System.Drawing.Size(53, 17);
            rdb5010.TabIndex = 1;
            rdb5010.TabStop = true;
            rdb5010.Text = "5010";
            rdb5010.UseVisualStyleBackColor = true;
            // 
            // rdb4010
            // 
            rdb4010.AutoSize = true;
            rdb4010.Location = new System.Drawing.Point(6, 19);
            rdb4010.Name = "rdb4010";
            rdb4010.Size = new System.Drawing.Size(53, 17);
            rdb4010.TabIndex = 0;
            rdb4010.Text = "4010";
            rdb4010.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label25.Location = new System.Drawing.Point(291, 157);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(140, 13);
            label25.TabIndex = 19;
            label25.Text = "Trading Partner Assigned ID";
            // 
            // txtAssignedID
            // 
            txtAssignedID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtAssignedID.Location = new System.Drawing.Point(291, 175);
            txtAssignedID.MaxLength = 15;
            txtAssignedID.Name = "txtAssignedID";
            txtAssignedID.Size = new System.Drawing.Size(198, 22);
            txtAssignedID.TabIndex = 20;
            // 
            // txtReceiverAppCode
            // 
            txtReceiverAppCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtReceiverAppCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtReceiverAppCode.Location = new System.Drawing.Point(6, 175);
            txtReceiverAppCode.MaxLength = 20;
            txtReceiverAppCode.Name = "txtReceiverAppCode";
            txtReceiverAppCode.Size = new System.Drawing.Size(164, 22);
            txtReceiverAppCode.TabIndex = 17;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.Location = new System.Drawing.Point(6, 157);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(241, 13);
            label6.TabIndex = 16;
            label6.Text = "Application Receiver Code (GS03) to use";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.Color.Red;
            label4.Location = new System.Drawing.Point(172, 175);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(19, 18);
            label4.TabIndex = 18;
            label4.Text = "*";
            // 
            // txtIDQual
            // 
            txtIDQual.BackColor = System.Drawing.SystemColors.Window;
            txtIDQual.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtIDQual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtIDQual.Location = new System.Drawing.Point(179, 134);
            txtIDQual.Name = "txtIDQual";
            txtIDQual.ReadOnly = true;
            txtIDQual.Size = new System.Drawing.Size(56, 22);
            txtIDQual.TabIndex = 13;
            txtIDQual.Text = "46";
            // 
            // txtEDINo
            // 
            txtEDINo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtEDINo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtEDINo.Location = new System.Drawing.Point(6, 134);
            txtEDINo.Name = "txtEDINo";
            txtEDINo.Size = new System.Drawing.Size(164, 22);
            txtEDINo.TabIndex = 12;
            // 
            // txtAppCode
            // 
            txtAppCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtAppCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtAppCode.Location = new System.Drawing.Point(291, 134);
            txtAppCode.MaxLength = 20;
            txtAppCode.Name = "txtAppCode";
            txtAppCode.Size = new System.Drawing.Size(198, 22);
            txtAppCode.TabIndex = 15;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(6, 116);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(228, 13);
            label3.TabIndex = 11;
            label3.Text = "ETIN  Number       and           Qualifier";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label5.Location = new System.Drawing.Point(291, 116);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(232, 13);
            label5.TabIndex = 14;
            label5.Text = "Application Sender Code (GS02) to use";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.ForeColor = System.Drawing.Color.Red;
            label2.Location = new System.Drawing.Point(234, 41);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(19, 18);
            label2.TabIndex = 3;
            label2.Text = "*";
            // 
            // txtReceiverID
            // 
            txtReceiverID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtReceiverID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtReceiverID.Location = new System.Drawing.Point(6, 42);
            txtReceiverID.MaxLength = 15;
            txtReceiverID.Name = "txtReceiverID";
            txtReceiverID.Size = new System.Drawing.Size(164, 22);
            txtReceiverID.TabIndex = 1;
            // 
            // lblISA
            // 
            lblISA.AutoSize = true;
            lblISA.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblISA.Location = new System.Drawing.Point(6, 24);
            lblISA.Name = "lblISA";
            lblISA.Size = new System.Drawing.Size(241, 13);
            lblISA.TabIndex = 0;
            lblISA.Text = "ISA Identifier and Qualifier (Record Key)";
            // 
            // ssTab
            // 
            ssTab.Controls.Add(tpEdiId);
            ssTab.Controls.Add(tabOptions);
            ssTab.Controls.Add(tpFtp);
            ssTab.Controls.Add(tpContact);
            ssTab.Controls.Add(tpEncryption);
            ssTab.Controls.Add(tpFolders);
            ssTab.Controls.Add(tpCore);
            ssTab.Controls.Add(generationOptionsTab);
            ssTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ssTab.ItemSize = new System.Drawing.Size(107, 21);
            ssTab.Location = new System.Drawing.Point(6, 283);
            ssTab.Name = "ssTab";
            ssTab.SelectedIndex = 0;
            ssTab.Size = new System.Drawing.Size(648, 320);
            ssTab.TabIndex = 2;
            ssTab.Click += SsTab_Click;
            // 
            // tabOptions
            // 
            tabOptions.Controls.Add(chkAddCRLFAfterST);
            tabOptions.Controls.Add(chkZipPayload);
            tabOptions.Controls.Add(chkReceiveDateInBHT04);
            tabOptions.Controls.Add(chkCopySTintoBGN);
            tabOptions.Controls.Add(chkSeparateClaims);
            tabOptions.Controls.Add(chkSendAck);
            tabOptions.Controls.Add(chk277CA);
            tabOptions.Controls.Add(chkFileAck);
            tabOptions.Controls.Add(chkSendResults);
            tabOptions.Controls.Add(chk997);
            tabOptions.Controls.Add(chkRejectBadFiles);
            tabOptions.Location = new System.Drawing.Point(4, 25);
            tabOptions.Name = "tabOptions";
            tabOptions.Size = new System.Drawing.Size(640, 291);
            tabOptions.TabIndex = 5;
            tabOptions.Text = "   Options   ";
            tabOptions.UseVisualStyleBackColor = true;
            // 
            // chkAddCRLFAfterST
            // 
            chkAddCRLFAfterST.AutoSize = true;
            chkAddCRLFAfterST.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkAddCRLFAfterST.Location = new System.Drawing.Point(33, 26);
            chkAddCRLFAfterST.Name = "chkAddCRLFAfterST";
            chkAddCRLFAfterST.Size = new System.Drawing.Size(234, 20);
            chkAddCRLFAfterST.TabIndex = 20;
            chkAddCRLFAfterST.Text = "Add CRLF after segment terminator";
            chkAddCRLFAfterST.UseVisualStyleBackColor = true;
            // 
            // chkZipPayload
            // 
            chkZipPayload.AutoSize = true;
            chkZipPayload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkZipPayload.Location = new System.Drawing.Point(33, 246);
            chkZipPayload.Name = "chkZipPayload";
            chkZipPayload.Size = new System.Drawing.Size(98, 20);
            chkZipPayload.TabIndex = 19;
            chkZipPayload.Text = "Zip payload";
            chkZipPayload.UseVisualStyleBackColor = true;
            // 
            // chkReceiveDateInBHT04
            // 
            chkReceiveDateInBHT04.AutoSize = true;
            chkReceiveDateInBHT04.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkReceiveDateInBHT04.Location = new System.Drawing.Point(33, 114);
            chkReceiveDateInBHT04.Name = "chkReceiveDateInBHT04";
            chkReceiveDateInBHT04.Size = new System.Drawing.Size(324, 20);
            chkReceiveDateInBHT04.TabIndex = 18;
            chkReceiveDateInBHT04.Text = "Put Receive Date and Time into to BHT_04 and 05";
            chkReceiveDateInBHT04.UseVisualStyleBackColor = true;
            // 
            // chkCopySTintoBGN
            // 
            chkCopySTintoBGN.AutoSize = true;
            chkCopySTintoBGN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkCopySTintoBGN.Location = new System.Drawing.Point(33, 48);
            chkCopySTintoBGN.Name = "chkCopySTintoBGN";
            chkCopySTintoBGN.Size = new System.Drawing.Size(177, 20);
            chkCopySTintoBGN.TabIndex = 17;
            chkCopySTintoBGN.Text = "Copy ST_02 into BGN_02";
            chkCopySTintoBGN.UseVisualStyleBackColor = true;
            // 
            // chkSeparateClaims
            // 
            chkSeparateClaims.AutoSize = true;
            chkSeparateClaims.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkSeparateClaims.Location = new System.Drawing.Point(33, 92);
            chkSeparateClaims.Name = "chkSeparateClaims";
            chkSeparateClaims.Size = new System.Drawing.Size(182, 20);
            chkSeparateClaims.TabIndex = 16;
            chkSeparateClaims.Text = "One ST-SE loop per claim";
            chkSeparateClaims.UseVisualStyleBackColor = true;
            chkSeparateClaims.CheckedChanged += ChkSeparateClaims_CheckedChanged;
            // 
            // chkSendAck
            // 
            chkSendAck.AutoSize = true;
            chkSendAck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkSendAck.Location = new System.Drawing.Point(33, 202);
            chkSendAck.Name = "chkSendAck";
            chkSendAck.Size = new System.Drawing.Size(276, 20);
            chkSendAck.TabIndex = 13;
            chkSendAck.Text = "Send e-mail notification when sending files";
            chkSendAck.UseVisualStyleBackColor = true;
            // 
            // chk277CA
            // 
            chk277CA.AutoSize = true;
            chk277CA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chk277CA.Location = new System.Drawing.Point(33, 70);
            chk277CA.Name = "chk277CA";
            chk277CA.Size = new System.Drawing.Size(205, 20);
            chk277CA.TabIndex = 14;
            chk277CA.Text = "Create a 277CA for 837 Claims";
            chk277CA.UseVisualStyleBackColor = true;
            // 
            // chkFileAck
            // 
            chkFileAck.AutoSize = true;
            chkFileAck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkFileAck.Location = new System.Drawing.Point(33, 180);
            chkFileAck.Name = "chkFileAck";
            chkFileAck.Size = new System.Drawing.Size(283, 20);
            chkFileAck.TabIndex = 12;
            chkFileAck.Text = "Send e-mail notification when receiving files";
            chkFileAck.UseVisualStyleBackColor = true;
            // 
            // chkSendResults
            // 
            chkSendResults.AutoSize = true;
            chkSendResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkSendResults.Location = new System.Drawing.Point(33, 224);
            chkSendResults.Name = "chkSendResults";
            chkSendResults.Size = new System.Drawing.Size(355, 20);
            chkSendResults.TabIndex = 11;
            chkSendResults.Text = "Send e-mail with compliance check and process results";
            chkSendResults.UseVisualStyleBackColor = true;
            // 
            // chk997
            // 
            chk997.AutoSize = true;
            chk997.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chk997.Location = new System.Drawing.Point(33, 158);
            chk997.Name = "chk997";
            chk997.Size = new System.Drawing.Size(268, 20);
            chk997.TabIndex = 10;
            chk997.Text = "Send EDI Acknowledgement (997 or 999)";
            chk997.UseVisualStyleBackColor = true;
            // 
            // chkRejectBadFiles
            // 
            chkRejectBadFiles.AutoSize = true;
            chkRejectBadFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkRejectBadFiles.Location = new System.Drawing.Point(33, 136);
            chkRejectBadFiles.Name = "chkRejectBadFiles";
            chkRejectBadFiles.Size = new System.Drawing.Size(332, 20);
            chkRejectBadFiles.TabIndex = 15;
            chkRejectBadFiles.Text = "Reject Files with Compliance Errors (EDI Exchange)";
            chkRejectBadFiles.UseVisualStyleBackColor = true;
            // 
            // tpCore
            // 
            tpCore.Controls.Add(grpCore);
            tpCore.Location = new System.Drawing.Point(4, 25);
            tpCore.Name = "tpCore";
            tpCore.Padding = new System.Windows.Forms.Padding(3);
            tpCore.Size = new System.Drawing.Size(640, 291);
            tpCore.TabIndex = 6;
            tpCore.Text = "    CORE    ";
            tpCore.UseVisualStyleBackColor = true;
            // 
            // grpCore
            // 
            grpCore.Controls.Add(txtSSLCertificate);
            grpCore.Controls.Add(label15);
            grpCore.Controls.Add(groupBox14);
            grpCore.Controls.Add(groupBox13);
            grpCore.Controls.Add(txtCorePassword);
            grpCore.Controls.Add(label14);
            grpCore.Controls.Add(txtCoreUser);
            grpCore.Controls.Add(label34);
            grpCore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            grpCore.Location = new System.Drawing.Point(6, 6);
            grpCore.Name = "grpCore";
            grpCore.Size = new System.Drawing.Size(628, 279);
            grpCore.TabIndex = 1;
            grpCore.TabStop = false;
            grpCore.Text = "CORE Settings";
            // 
            // txtSSLCertificate
            // 
            txtSSLCertificate.BackColor = System.Drawing.SystemColors.Window;
            txtSSLCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtSSLCertificate.Location = new System.Drawing.Point(11, 114);
            txtSSLCertificate.MaxLength = 100;
            txtSSLCertificate.Name = "txtSSLCertificate";
            txtSSLCertificate.Size = new System.Drawing.Size(283, 22);
            txtSSLCertificate.TabIndex = 18;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label15.Location = new System.Drawing.Point(11, 98);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(219, 13);
            label15.TabIndex = 17;
            label15.Text = "SSL Certificate Thumbprint For mTLS";
            // 
            // groupBox14
            // 
            groupBox14.Controls.Add(btnRTTest);
            groupBox14.Controls.Add(txtCoreRTSoapAddr);
            groupBox14.Controls.Add(label33);
            groupBox14.Controls.Add(label39);
            groupBox14.Controls.Add(txtCoreRTMimeAddr);
            groupBox14.Location = new System.Drawing.Point(6, 142);
            groupBox14.Name = "groupBox14";
            groupBox14.Size = new System.Drawing.Size(298, 131);
            groupBox14.TabIndex = 16;
            groupBox14.TabStop = false;
            groupBox14.Text = "RealTime ";
            // 
            // btnRTTest
            // 
            btnRTTest.Font = new System.Drawing.Font("Arial", 9F);
            btnRTTest.Location = new System.Drawing.Point(213, 13);
            btnRTTest.Name = "btnRTTest";
            btnRTTest.Size = new System.Drawing.Size(75, 23);
            btnRTTest.TabIndex = 29;
            btnRTTest.Text = "Test";
            btnRTTest.UseVisualStyleBackColor = true;
            btnRTTest.Click += BtnRTTest_Click;
            // 
            // txtCoreRTSoapAddr
            // 
            txtCoreRTSoapAddr.BackColor = System.Drawing.SystemColors.Window;
            txtCoreRTSoapAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCoreRTSoapAddr.Location = new System.Drawing.Point(5, 89);
            txtCoreRTSoapAddr.MaxLength = 100;
            txtCoreRTSoapAddr.Name = "txtCoreRTSoapAddr";
            txtCoreRTSoapAddr.Size = new System.Drawing.Size(283, 22);
            txtCoreRTSoapAddr.TabIndex = 20;
            txtCoreRTSoapAddr.Validated += TxtCoreRTSoapAddr_Validated;
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label33.Location = new System.Drawing.Point(5, 23);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(87, 13);
            label33.TabIndex = 17;
            label33.Text = "MIME Address";
            // 
            // label39
            // 
            label39.AutoSize = true;
            label39.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label39.Location = new System.Drawing.Point(5, 71);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(89, 13);
            label39.TabIndex = 19;
            label39.Text = "SOAP Address";
            // 
            // txtCoreRTMimeAddr
            // 
            txtCoreRTMimeAddr.BackColor = System.Drawing.SystemColors.Window;
            txtCoreRTMimeAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCoreRTMimeAddr.Location = new System.Drawing.Point(5, 39);
            txtCoreRTMimeAddr.MaxLength = 100;
            txtCoreRTMimeAddr.Name = "txtCoreRTMimeAddr";
            txtCoreRTMimeAddr.Size = new System.Drawing.Size(283, 22);
            txtCoreRTMimeAddr.TabIndex = 18;
            txtCoreRTMimeAddr.Validated += TxtCoreRTMimeAddr_Validated;
            // 
            // groupBox13
            // 
            groupBox13.Controls.Add(btnBatchTest);
            groupBox13.Controls.Add(txtCoreBatchSoapRe);
            groupBox13.Controls.Add(txtCoreBatchSoapSub);
            groupBox13.Controls.Add(label38);
            groupBox13.Controls.Add(label37);
            groupBox13.Controls.Add(txtCoreBatchMimeRe);
            groupBox13.Controls.Add(label36);
            groupBox13.Controls.Add(label35);
            groupBox13.Controls.Add(txtCoreBatchMimeSub);
            groupBox13.Location = new System.Drawing.Point(321, 32);
            groupBox13.Name = "groupBox13";
            groupBox13.Size = new System.Drawing.Size(301, 230);
            groupBox13.TabIndex = 15;
            groupBox13.TabStop = false;
            groupBox13.Text = "Batch";
            // 
            // btnBatchTest
            // 
            btnBatchTest.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnBatchTest.Location = new System.Drawing.Point(217, 14);
            btnBatchTest.Name = "btnBatchTest";
            btnBatchTest.Size = new System.Drawing.Size(75, 23);
            btnBatchTest.TabIndex = 19;
            btnBatchTest.Text = "Test";
            btnBatchTest.UseVisualStyleBackColor = true;
            btnBatchTest.Click += BtnBatchTest_Click;
            // 
            // txtCoreBatchSoapRe
            // 
            txtCoreBatchSoapRe.BackColor = System.Drawing.SystemColors.Window;
            txtCoreBatchSoapRe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCoreBatchSoapRe.Location = new System.Drawing.Point(9, 194);
            txtCoreBatchSoapRe.MaxLength = 100;
            txtCoreBatchSoapRe.Name = "txtCoreBatchSoapRe";
            txtCoreBatchSoapRe.Size = new System.Drawing.Size(283, 22);
            txtCoreBatchSoapRe.TabIndex = 28;
            txtCoreBatchSoapRe.Validated += TxtCoreBatchSoapRe_Validated;
            // 
            // txtCoreBatchSoapSub
            // 
            txtCoreBatchSoapSub.BackColor = System.Drawing.SystemColors.Window;
            txtCoreBatchSoapSub.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCoreBatchSoapSub.Location = new System.Drawing.Point(9, 151);
            txtCoreBatchSoapSub.MaxLength = 100;
            txtCoreBatchSoapSub.Name = "txtCoreBatchSoapSub";
            txtCoreBatchSoapSub.Size = new System.Drawing.Size(283, 22);
            txtCoreBatchSoapSub.TabIndex = 26;
            txtCoreBatchSoapSub.Validated += TxtCoreBatchSoapSub_Validated;
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label38.Location = new System.Drawing.Point(9, 133);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(158, 13);
            label38.TabIndex = 25;
            label38.Text = "SOAP Submission Address";
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label37.Location = new System.Drawing.Point(9, 176);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(144, 13);
            label37.TabIndex = 27;
            label37.Text = "SOAP Retrieval Address";
            // 
            // txtCoreBatchMimeRe
            // 
            txtCoreBatchMimeRe.BackColor = System.Drawing.SystemColors.Window;
            txtCoreBatchMimeRe.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCoreBatchMimeRe.Location = new System.Drawing.Point(9, 91);
            txtCoreBatchMimeRe.MaxLength = 100;
            txtCoreBatchMimeRe.Name = "txtCoreBatchMimeRe";
            txtCoreBatchMimeRe.Size = new System.Drawing.Size(283, 22);
            txtCoreBatchMimeRe.TabIndex = 24;
            txtCoreBatchMimeRe.Validated += TxtCoreBatchMimeRe_Validated;
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label36.Location = new System.Drawing.Point(9, 25);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(156, 13);
            label36.TabIndex = 21;
            label36.Text = "MIME Submission Address";
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label35.Location = new System.Drawing.Point(9, 73);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(142, 13);
            label35.TabIndex = 23;
            label35.Text = "MIME Retrieval Address";
            // 
            // txtCoreBatchMimeSub
            // 
            txtCoreBatchMimeSub.BackColor = System.Drawing.SystemColors.Window;
            txtCoreBatchMimeSub.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCoreBatchMimeSub.Location = new System.Drawing.Point(9, 43);
            txtCoreBatchMimeSub.MaxLength = 100;
            txtCoreBatchMimeSub.Name = "txtCoreBatchMimeSub";
            txtCoreBatchMimeSub.Size = new System.Drawing.Size(283, 22);
            txtCoreBatchMimeSub.TabIndex = 22;
            txtCoreBatchMimeSub.Validated += TxtCoreBatchMimeSub_Validated;
            // 
            // txtCorePassword
            // 
            txtCorePassword.BackColor = System.Drawing.SystemColors.Window;
            txtCorePassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCorePassword.Location = new System.Drawing.Point(11, 73);
            txtCorePassword.MaxLength = 50;
            txtCorePassword.Name = "txtCorePassword";
            txtCorePassword.Size = new System.Drawing.Size(283, 22);
            txtCorePassword.TabIndex = 8;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label14.Location = new System.Drawing.Point(11, 57);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(61, 13);
            label14.TabIndex = 7;
            label14.Text = "Password";
            // 
            // txtCoreUser
            // 
            txtCoreUser.BackColor = System.Drawing.SystemColors.Window;
            txtCoreUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtCoreUser.Location = new System.Drawing.Point(11, 32);
            txtCoreUser.MaxLength = 50;
            txtCoreUser.Name = "txtCoreUser";
            txtCoreUser.Size = new System.Drawing.Size(283, 22);
            txtCoreUser.TabIndex = 1;
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label34.Location = new System.Drawing.Point(11, 16);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(66, 13);
            label34.TabIndex = 0;
            label34.Text = "UserName";
            // 
            // generationOptionsTab
            // 
            generationOptionsTab.Controls.Add(groupBox12);
            generationOptionsTab.Location = new System.Drawing.Point(4, 25);
            generationOptionsTab.Margin = new System.Windows.Forms.Padding(2);
            generationOptionsTab.Name = "generationOptionsTab";
            generationOptionsTab.Padding = new System.Windows.Forms.Padding(2);
            generationOptionsTab.Size = new System.Drawing.Size(640, 291);
            generationOptionsTab.TabIndex = 7;
            generationOptionsTab.Text = "Generation Options";
            generationOptionsTab.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            groupBox12.Controls.Add(groupBox15);
            groupBox12.Controls.Add(groupBox16);
            groupBox12.Location = new System.Drawing.Point(6, 6);
            groupBox12.Name = "groupBox12";
            groupBox12.Size = new System.Drawing.Size(626, 285);
            groupBox12.TabIndex = 17;
            groupBox12.TabStop = false;
            groupBox12.Text = "Claim Master - Claims Generation Options";
            // 
            // groupBox15
            // 
            groupBox15.Controls.Add(LimitClaimsPerTransactionSetNumeric);
            groupBox15.Controls.Add(label47);
            groupBox15.Controls.Add(LimitClaimsPerTransactionSetCbx);
            groupBox15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            groupBox15.Location = new System.Drawing.Point(289, 21);
            groupBox15.Margin = new System.Windows.Forms.Padding(2);
            groupBox15.Name = "groupBox15";
            groupBox15.Padding = new System.Windows.Forms.Padding(2);
            groupBox15.Size = new System.Drawing.Size(271, 69);
            groupBox15.TabIndex = 14;
            groupBox15.TabStop = false;
            groupBox15.Text = "Claims per TransactionSet (ST-SE)";
            // 
            // LimitClaimsPerTransactionSetNumeric
            // 
            LimitClaimsPerTransactionSetNumeric.Location = new System.Drawing.Point(171, 40);
            LimitClaimsPerTransactionSetNumeric.Margin = new System.Windows.Forms.Padding(2);
            LimitClaimsPerTransactionSetNumeric.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            LimitClaimsPerTransactionSetNumeric.Name = "LimitClaimsPerTransactionSetNumeric";
            LimitClaimsPerTransactionSetNumeric.Size = new System.Drawing.Size(73, 21);
            LimitClaimsPerTransactionSetNumeric.TabIndex = 5;
            // 
            // label47
            // 
            label47.AutoSize = true;
            label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            label47.Location = new System.Drawing.Point(10, 43);
            label47.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label47.Name = "label47";
            label47.Size = new System.Drawing.Size(152, 15);
            label47.TabIndex = 4;
            label47.Text = "Claims Per TransactionSet";
            // 
            // LimitClaimsPerTransactionSetCbx
            // 
            LimitClaimsPerTransactionSetCbx.AutoSize = true;
            LimitClaimsPerTransactionSetCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            LimitClaimsPerTransactionSetCbx.Location = new System.Drawing.Point(10, 18);
            LimitClaimsPerTransactionSetCbx.Margin = new System.Windows.Forms.Padding(2);
            LimitClaimsPerTransactionSetCbx.Name = "LimitClaimsPerTransactionSetCbx";
            LimitClaimsPerTransactionSetCbx.Size = new System.Drawing.Size(211, 19);
            LimitClaimsPerTransactionSetCbx.TabIndex = 0;
            LimitClaimsPerTransactionSetCbx.Text = " Limit Claims Per TransactionSet?";
            LimitClaimsPerTransactionSetCbx.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            groupBox16.Controls.Add(label48);
            groupBox16.Controls.Add(LimitClaimsPerInterchangeNumeric);
            groupBox16.Controls.Add(LimitClaimsPerInterchangeCbx);
            groupBox16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            groupBox16.Location = new System.Drawing.Point(13, 21);
            groupBox16.Margin = new System.Windows.Forms.Padding(2);
            groupBox16.Name = "groupBox16";
            groupBox16.Padding = new System.Windows.Forms.Padding(2);
            groupBox16.Size = new System.Drawing.Size(271, 69);
            groupBox16.TabIndex = 13;
            groupBox16.TabStop = false;
            groupBox16.Text = "Claims per Interchange (ISA-IEA)";
            // 
            // label48
            // 
            label48.AutoSize = true;
            label48.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            label48.Location = new System.Drawing.Point(5, 43);
            label48.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label48.Name = "label48";
            label48.Size = new System.Drawing.Size(135, 15);
            label48.TabIndex = 5;
            label48.Text = "Claims Per Interchange";
            // 
            // LimitClaimsPerInterchangeNumeric
            // 
            LimitClaimsPerInterchangeNumeric.Location = new System.Drawing.Point(154, 42);
            LimitClaimsPerInterchangeNumeric.Margin = new System.Windows.Forms.Padding(2);
            LimitClaimsPerInterchangeNumeric.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            LimitClaimsPerInterchangeNumeric.Name = "LimitClaimsPerInterchangeNumeric";
            LimitClaimsPerInterchangeNumeric.Size = new System.Drawing.Size(73, 21);
            LimitClaimsPerInterchangeNumeric.TabIndex = 1;
            // 
            // LimitClaimsPerInterchangeCbx
            // 
            LimitClaimsPerInterchangeCbx.AutoSize = true;
            LimitClaimsPerInterchangeCbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            LimitClaimsPerInterchangeCbx.Location = new System.Drawing.Point(7, 18);
            LimitClaimsPerInterchangeCbx.Margin = new System.Windows.Forms.Padding(2);
            LimitClaimsPerInterchangeCbx.Name = "LimitClaimsPerInterchangeCbx";
            LimitClaimsPerInterchangeCbx.Size = new System.Drawing.Size(182, 19);
            LimitClaimsPerInterchangeCbx.TabIndex = 0;
            LimitClaimsPerInterchangeCbx.Text = "Limit Claims in Interchange?";
            LimitClaimsPerInterchangeCbx.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            btnHelp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnHelp.Location = new System.Drawing.Point(10, 609);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new System.Drawing.Size(100, 30);
            btnHelp.TabIndex = 7;
            btnHelp.Text = "Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += BtnHelp_Click;
            // 
            // FrmTradingPartner
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(1004, 610);
            Controls.Add(btnHelp);
            Controls.Add(btnCancel);
            Controls.Add(btnNew);
            Controls.Add(btnSave);
            Controls.Add(groupBox1);
            Controls.Add(ssTab);
            Controls.Add(gb2);
            Controls.Add(gbName);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmTradingPartner";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Trading Partners";
            FormClosing += TradingPartner_FormClosing;
            Load += FrmTradingPartner_Load;
            HelpRequested += FrmTradingPartner_HelpRequested;
            gbName.ResumeLayout(false);
            gbName.PerformLayout();
            gb2.ResumeLayout(false);
            gb2.PerformLayout();
            groupBox1.ResumeLayout(false);
            tpFolders.ResumeLayout(false);
            groupBox11.ResumeLayout(false);
            groupBox11.PerformLayout();
            groupBox8.ResumeLayout(false);
            tpEncryption.ResumeLayout(false);
            groupBox7.ResumeLayout(false);
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            tpContact.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgUsers)).EndInit();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgComm)).EndInit();
            tpFtp.ResumeLayout(false);
            tpFtp.PerformLayout();
            groupBox9.ResumeLayout(false);
            groupBox9.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            tpEdiId.ResumeLayout(false);
            grpInfoSource.ResumeLayout(false);
            grpInfoSource.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ssTab.ResumeLayout(false);
            tabOptions.ResumeLayout(false);
            tabOptions.PerformLayout();
            tpCore.ResumeLayout(false);
            grpCore.ResumeLayout(false);
            grpCore.PerformLayout();
            groupBox14.ResumeLayout(false);
            groupBox14.PerformLayout();
            groupBox13.ResumeLayout(false);
            groupBox13.PerformLayout();
            generationOptionsTab.ResumeLayout(false);
            groupBox12.ResumeLayout(false);
            groupBox15.ResumeLayout(false);
            groupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(LimitClaimsPerTransactionSetNumeric)).EndInit();
            groupBox16.ResumeLayout(false);
            groupBox16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(LimitClaimsPerInterchangeNumeric)).EndInit();
            ResumeLayout(false);
        }
    }
}
