namespace HIPAAUtilities.Database
{
    partial class FrmSQLWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSQLWizard));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.wizardPagesCntrl = new HipaaCustomControls.WizardPages();
            this.tabPageIntro = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPageDbType = new System.Windows.Forms.TabPage();
            this.panelType = new System.Windows.Forms.TableLayoutPanel();
            this.rbSqlServer = new System.Windows.Forms.RadioButton();
            this.rbDb2 = new System.Windows.Forms.RadioButton();
            this.rbODBC = new System.Windows.Forms.RadioButton();
            this.rbOracleDirect = new System.Windows.Forms.RadioButton();
            this.rbOracleOdbc = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageCredentials = new System.Windows.Forms.TabPage();
            this.panelSQL = new System.Windows.Forms.TableLayoutPanel();
            this.rbWinAuth = new System.Windows.Forms.RadioButton();
            this.rbSqlAuth = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblDsnSql = new System.Windows.Forms.Label();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.txtPswdSql = new System.Windows.Forms.TextBox();
            this.txtUserSql = new System.Windows.Forms.TextBox();
            this.txtDsnSql = new System.Windows.Forms.TextBox();
            this.lblConType = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblCredentials = new System.Windows.Forms.Label();
            this.pnlOracle = new System.Windows.Forms.Panel();
            this.txtTSN = new System.Windows.Forms.TextBox();
            this.lblTSN = new System.Windows.Forms.Label();
            this.btnTestOrclConnection = new System.Windows.Forms.Button();
            this.txtDSN = new System.Windows.Forms.TextBox();
            this.txtSQLPassword = new System.Windows.Forms.TextBox();
            this.txtSQLUser = new System.Windows.Forms.TextBox();
            this.chkDirect = new System.Windows.Forms.CheckBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblDSN = new System.Windows.Forms.Label();
            this.nmbPort = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictConnection = new System.Windows.Forms.PictureBox();
            this.tabPageDB = new System.Windows.Forms.TabPage();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnCreateDB = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.lblTypeDb = new System.Windows.Forms.Label();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.lbDB = new System.Windows.Forms.ListBox();
            this.lblChooseDb = new System.Windows.Forms.Label();
            this.lblDbListError = new System.Windows.Forms.Label();
            this.tabPageOptions = new System.Windows.Forms.TabPage();
            this.pnlCreateResponse = new System.Windows.Forms.Panel();
            this.rbUseSourceTables = new System.Windows.Forms.RadioButton();
            this.rbUseClaimTables = new System.Windows.Forms.RadioButton();
            this.chkCreateResponseAuto = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.chkSaveResponse = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPageTables = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.dgvTables = new System.Windows.Forms.DataGridView();
            this.colDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChecked = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabPageFields = new System.Windows.Forms.TabPage();
            this.rbFieldsManual = new System.Windows.Forms.RadioButton();
            this.rbFieldsDefault = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.tabPageSetupCompany = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.btnSetupCompany = new System.Windows.Forms.Button();
            this.tabPageEDIExchange = new System.Windows.Forms.TabPage();
            this.dgvEdiExchangeTables = new System.Windows.Forms.DataGridView();
            this.colEdiExchDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEdiExchTableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEdiExchCheck = new System.Windows.Forms.DataGridViewImageColumn();
            this.chkEdiExchangeTable = new System.Windows.Forms.CheckBox();
            this.tabPage999Tables = new System.Windows.Forms.TabPage();
            this.dgv999Tables = new System.Windows.Forms.DataGridView();
            this.col999Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col999TableName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col999Check = new System.Windows.Forms.DataGridViewImageColumn();
            this.chk999FileTable = new System.Windows.Forms.CheckBox();
            this.tabPageSuccess = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.lblReadyToUse = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.wizardPagesCntrl.SuspendLayout();
            this.tabPageIntro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPageDbType.SuspendLayout();
            this.panelType.SuspendLayout();
            this.tabPageCredentials.SuspendLayout();
            this.panelSQL.SuspendLayout();
            this.pnlOracle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmbPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictConnection)).BeginInit();
            this.tabPageDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabPageOptions.SuspendLayout();
            this.pnlCreateResponse.SuspendLayout();
            this.tabPageTables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).BeginInit();
            this.tabPageFields.SuspendLayout();
            this.tabPageSetupCompany.SuspendLayout();
            this.tabPageEDIExchange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdiExchangeTables)).BeginInit();
            this.tabPage999Tables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv999Tables)).BeginInit();
            this.tabPageSuccess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBack.Location = new System.Drawing.Point(222, 290);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 26);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "<   Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnNext.Location = new System.Drawing.Point(302, 290);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 26);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next  >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.Location = new System.Drawing.Point(395, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHelp.Location = new System.Drawing.Point(7, 290);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(80, 26);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(-2, 277);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(488, 10);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // wizardPagesCntrl
            // 
            this.wizardPagesCntrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPagesCntrl.Controls.Add(this.tabPageIntro);
            this.wizardPagesCntrl.Controls.Add(this.tabPageDbType);
            this.wizardPagesCntrl.Controls.Add(this.tabPageCredentials);
            this.wizardPagesCntrl.Controls.Add(this.tabPageDB);
            this.wizardPagesCntrl.Controls.Add(this.tabPageOptions);
            this.wizardPagesCntrl.Controls.Add(this.tabPageTables);
            this.wizardPagesCntrl.Controls.Add(this.tabPageFields);
            this.wizardPagesCntrl.Controls.Add(this.tabPageSetupCompany);
            this.wizardPagesCntrl.Controls.Add(this.tabPageEDIExchange);
            this.wizardPagesCntrl.Controls.Add(this.tabPage999Tables);
            this.wizardPagesCntrl.Controls.Add(this.tabPageSuccess);
            this.wizardPagesCntrl.Location = new System.Drawing.Point(2, 21);
            this.wizardPagesCntrl.Name = "wizardPagesCntrl";
            this.wizardPagesCntrl.SelectedIndex = 0;
            this.wizardPagesCntrl.ShowTabs = false;
            this.wizardPagesCntrl.Size = new System.Drawing.Size(479, 258);
            this.wizardPagesCntrl.TabIndex = 1;
            // 
            // tabPageIntro
            // 
            this.tabPageIntro.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageIntro.Controls.Add(this.label9);
            this.tabPageIntro.Controls.Add(this.label5);
            this.tabPageIntro.Controls.Add(this.pictureBox1);
            this.tabPageIntro.Location = new System.Drawing.Point(0, 0);
            this.tabPageIntro.Name = "tabPageIntro";
            this.tabPageIntro.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIntro.Size = new System.Drawing.Size(479, 258);
            this.tabPageIntro.TabIndex = 5;
            this.tabPageIntro.Text = "Introduction";
            this.tabPageIntro.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Malgun Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(123, 12);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(233, 21);
            this.label9.TabIndex = 2;
            this.label9.Text = "Database Connection Wizard";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(196, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(258, 152);
            this.label5.TabIndex = 1;
            this.label5.Text = resources.GetString("label5.Text");
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(23, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(167, 151);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tabPageDbType
            // 
            this.tabPageDbType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageDbType.Controls.Add(this.panelType);
            this.tabPageDbType.Controls.Add(this.label1);
            this.tabPageDbType.Location = new System.Drawing.Point(0, 0);
            this.tabPageDbType.Name = "tabPageDbType";
            this.tabPageDbType.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDbType.Size = new System.Drawing.Size(479, 258);
            this.tabPageDbType.TabIndex = 0;
            this.tabPageDbType.Text = "Type";
            this.tabPageDbType.UseVisualStyleBackColor = true;
            // 
            // panelType
            // 
            this.panelType.AutoSize = true;
            this.panelType.ColumnCount = 1;
            this.panelType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelType.Controls.Add(this.rbSqlServer, 0, 0);
            this.panelType.Controls.Add(this.rbDb2, 0, 4);
            this.panelType.Controls.Add(this.rbODBC, 0, 1);
            this.panelType.Controls.Add(this.rbOracleDirect, 0, 3);
            this.panelType.Controls.Add(this.rbOracleOdbc, 0, 2);
            this.panelType.Location = new System.Drawing.Point(55, 48);
            this.panelType.Name = "panelType";
            this.panelType.RowCount = 5;
            this.panelType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelType.Size = new System.Drawing.Size(316, 145);
            this.panelType.TabIndex = 7;
            // 
            // rbSqlServer
            // 
            this.rbSqlServer.AutoSize = true;
            this.rbSqlServer.Checked = true;
            this.rbSqlServer.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbSqlServer.Location = new System.Drawing.Point(3, 3);
            this.rbSqlServer.Name = "rbSqlServer";
            this.rbSqlServer.Size = new System.Drawing.Size(161, 23);
            this.rbSqlServer.TabIndex = 1;
            this.rbSqlServer.TabStop = true;
            this.rbSqlServer.Text = "Microsoft SQL Server";
            this.rbSqlServer.UseVisualStyleBackColor = true;
            this.rbSqlServer.CheckedChanged += new System.EventHandler(this.RbSqlServer_CheckedChanged);
            // 
            // rbDb2
            // 
            this.rbDb2.AutoSize = true;
            this.rbDb2.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbDb2.Location = new System.Drawing.Point(3, 119);
            this.rbDb2.Name = "rbDb2";
            this.rbDb2.Size = new System.Drawing.Size(118, 23);
            this.rbDb2.TabIndex = 6;
            this.rbDb2.Text = "ODBC for DB2";
            this.rbDb2.UseVisualStyleBackColor = true;
            this.rbDb2.CheckedChanged += new System.EventHandler(this.RbDb2_CheckedChanged);
            // 
            // rbODBC
            // 
            this.rbODBC.AutoSize = true;
            this.rbODBC.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbODBC.Location = new System.Drawing.Point(3, 32);
            this.rbODBC.Name = "rbODBC";
            this.rbODBC.Size = new System.Drawing.Size(310, 23);
            this.rbODBC.TabIndex = 3;
            this.rbODBC.Text = "Generic ODBC i.e. MySQL, DB2, PostGres etc";
            this.rbODBC.UseVisualStyleBackColor = true;
            this.rbODBC.CheckedChanged += new System.EventHandler(this.RbODBC_CheckedChanged);
            // 
            // rbOracleDirect
            // 
            this.rbOracleDirect.AutoSize = true;
            this.rbOracleDirect.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbOracleDirect.Location = new System.Drawing.Point(3, 90);
            this.rbOracleDirect.Name = "rbOracleDirect";
            this.rbOracleDirect.Size = new System.Drawing.Size(188, 23);
            this.rbOracleDirect.TabIndex = 5;
            this.rbOracleDirect.Text = "Oracle via Direct Connect";
            this.rbOracleDirect.UseVisualStyleBackColor = true;
            this.rbOracleDirect.CheckedChanged += new System.EventHandler(this.RbOracleDirect_CheckedChanged);
            // 
            // rbOracleOdbc
            // 
            this.rbOracleOdbc.AutoSize = true;
            this.rbOracleOdbc.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbOracleOdbc.Location = new System.Drawing.Point(3, 61);
            this.rbOracleOdbc.Name = "rbOracleOdbc";
            this.rbOracleOdbc.Size = new System.Drawing.Size(132, 23);
            this.rbOracleOdbc.TabIndex = 4;
            this.rbOracleOdbc.Text = "ODBC for Oracle";
            this.rbOracleOdbc.UseVisualStyleBackColor = true;
            this.rbOracleOdbc.CheckedChanged += new System.EventHandler(this.RbOracleOdbc_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Malgun Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(5, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(423, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Choose the appropriate connection type to your database:";
            // 
            // tabPageCredentials
            // 
            this.tabPageCredentials.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageCredentials.Controls.Add(this.panelSQL);
            this.tabPageCredentials.Controls.Add(this.lblConType);
            this.tabPageCredentials.Controls.Add(this.label2);
            this.tabPageCredentials.Controls.Add(this.lblCredentials);
            this.tabPageCredentials.Controls.Add(this.pnlOracle);
            this.tabPageCredentials.Controls.Add(this.pictConnection);
            this.tabPageCredentials.Location = new System.Drawing.Point(0, 0);
            this.tabPageCredentials.Name = "tabPageCredentials";
            this.tabPageCredentials.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCredentials.Size = new System.Drawing.Size(479, 258);
            this.tabPageCredentials.TabIndex = 1;
            this.tabPageCredentials.Text = "Connection";
            this.tabPageCredentials.UseVisualStyleBackColor = true;
            // 
            // panelSQL
            // 
            this.panelSQL.ColumnCount = 2;
            this.panelSQL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.66242F));
            this.panelSQL.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.33758F));
            this.panelSQL.Controls.Add(this.rbWinAuth, 0, 1);
            this.panelSQL.Controls.Add(this.rbSqlAuth, 0, 0);
            this.panelSQL.Controls.Add(this.label8, 0, 4);
            this.panelSQL.Controls.Add(this.label7, 0, 3);
            this.panelSQL.Controls.Add(this.lblDsnSql, 0, 2);
            this.panelSQL.Controls.Add(this.btnTestConnection, 1, 5);
            this.panelSQL.Controls.Add(this.txtPswdSql, 1, 4);
            this.panelSQL.Controls.Add(this.txtUserSql, 1, 3);
            this.panelSQL.Controls.Add(this.txtDsnSql, 1, 2);
            this.panelSQL.Location = new System.Drawing.Point(24, 43);
            this.panelSQL.Name = "panelSQL";
            this.panelSQL.RowCount = 6;
            this.panelSQL.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelSQL.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelSQL.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelSQL.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelSQL.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelSQL.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelSQL.Size = new System.Drawing.Size(314, 177);
            this.panelSQL.TabIndex = 17;
            // 
            // rbWinAuth
            // 
            this.rbWinAuth.AutoSize = true;
            this.panelSQL.SetColumnSpan(this.rbWinAuth, 2);
            this.rbWinAuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbWinAuth.Location = new System.Drawing.Point(3, 30);
            this.rbWinAuth.Name = "rbWinAuth";
            this.rbWinAuth.Size = new System.Drawing.Size(176, 21);
            this.rbWinAuth.TabIndex = 18;
            this.rbWinAuth.Text = "Windows Authentication";
            this.rbWinAuth.UseVisualStyleBackColor = true;
            this.rbWinAuth.CheckedChanged += new System.EventHandler(this.rbWinAuth_CheckedChanged);
            // 
            // rbSqlAuth
            // 
            this.rbSqlAuth.AutoSize = true;
            this.rbSqlAuth.Checked = true;
            this.panelSQL.SetColumnSpan(this.rbSqlAuth, 2);
            this.rbSqlAuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbSqlAuth.Location = new System.Drawing.Point(3, 3);
            this.rbSqlAuth.Name = "rbSqlAuth";
            this.rbSqlAuth.Size = new System.Drawing.Size(194, 21);
            this.rbSqlAuth.TabIndex = 17;
            this.rbSqlAuth.TabStop = true;
            this.rbSqlAuth.Text = "SQL Server Authentication";
            this.rbSqlAuth.UseVisualStyleBackColor = true;
            this.rbSqlAuth.CheckedChanged += new System.EventHandler(this.RbSqlAuth_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Cursor = System.Windows.Forms.Cursors.Default;
            this.label8.Dock = System.Windows.Forms.DockStyle.Right;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(18, 117);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label8.Size = new System.Drawing.Size(69, 29);
            this.label8.TabIndex = 14;
            this.label8.Text = "Password";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Cursor = System.Windows.Forms.Cursors.Default;
            this.label7.Dock = System.Windows.Forms.DockStyle.Right;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(14, 88);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label7.Size = new System.Drawing.Size(73, 29);
            this.label7.TabIndex = 12;
            this.label7.Text = "Username";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDsnSql
            // 
            this.lblDsnSql.AutoSize = true;
            this.lblDsnSql.BackColor = System.Drawing.Color.Transparent;
            this.lblDsnSql.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDsnSql.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblDsnSql.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDsnSql.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDsnSql.Location = new System.Drawing.Point(40, 54);
            this.lblDsnSql.Margin = new System.Windows.Forms.Padding(0);
            this.lblDsnSql.Name = "lblDsnSql";
            this.lblDsnSql.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDsnSql.Size = new System.Drawing.Size(50, 34);
            this.lblDsnSql.TabIndex = 16;
            this.lblDsnSql.Text = "Server Name";
            this.lblDsnSql.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTestConnection.Location = new System.Drawing.Point(93, 149);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(215, 26);
            this.btnTestConnection.TabIndex = 3;
            this.btnTestConnection.Text = "Test Connection";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.BtnTestConnection_Click);
            // 
            // txtPswdSql
            // 
            this.txtPswdSql.AcceptsReturn = true;
            this.txtPswdSql.BackColor = System.Drawing.SystemColors.Window;
            this.txtPswdSql.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPswdSql.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtPswdSql.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPswdSql.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPswdSql.Location = new System.Drawing.Point(93, 120);
            this.txtPswdSql.MaxLength = 0;
            this.txtPswdSql.Name = "txtPswdSql";
            this.txtPswdSql.PasswordChar = '*';
            this.txtPswdSql.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPswdSql.Size = new System.Drawing.Size(215, 23);
            this.txtPswdSql.TabIndex = 2;
            this.txtPswdSql.TextChanged += new System.EventHandler(this.TxtPswdSql_TextChanged);
            // 
            // txtUserSql
            // 
            this.txtUserSql.AcceptsReturn = true;
            this.txtUserSql.BackColor = System.Drawing.SystemColors.Window;
            this.txtUserSql.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtUserSql.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtUserSql.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUserSql.Location = new System.Drawing.Point(93, 91);
            this.txtUserSql.MaxLength = 0;
            this.txtUserSql.Name = "txtUserSql";
            this.txtUserSql.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtUserSql.Size = new System.Drawing.Size(215, 23);
            this.txtUserSql.TabIndex = 1;
            this.txtUserSql.TextChanged += new System.EventHandler(this.TxtUserSql_TextChanged);
            // 
            // txtDsnSql
            // 
            this.txtDsnSql.BackColor = System.Drawing.SystemColors.Window;
            this.txtDsnSql.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDsnSql.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDsnSql.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDsnSql.Location = new System.Drawing.Point(93, 57);
            this.txtDsnSql.MaxLength = 0;
            this.txtDsnSql.Name = "txtDsnSql";
            this.txtDsnSql.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDsnSql.Size = new System.Drawing.Size(215, 23);
            this.txtDsnSql.TabIndex = 0;
            this.txtDsnSql.TextChanged += new System.EventHandler(this.TxtDsnSql_TextChanged);
            // 
            // lblConType
            // 
            this.lblConType.AutoSize = true;
            this.lblConType.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblConType.Location = new System.Drawing.Point(8, 21);
            this.lblConType.Name = "lblConType";
            this.lblConType.Size = new System.Drawing.Size(107, 19);
            this.lblConType.TabIndex = 1;
            this.lblConType.Text = "connectionType";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Malgun Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(5, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(286, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "You have selected the connection type:";
            // 
            // lblCredentials
            // 
            this.lblCredentials.AutoSize = true;
            this.lblCredentials.Font = new System.Drawing.Font("Malgun Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCredentials.Location = new System.Drawing.Point(107, 43);
            this.lblCredentials.Name = "lblCredentials";
            this.lblCredentials.Size = new System.Drawing.Size(231, 20);
            this.lblCredentials.TabIndex = 2;
            this.lblCredentials.Text = "Credentials for this connection:";
            // 
            // pnlOracle
            // 
            this.pnlOracle.AutoSize = true;
            this.pnlOracle.Controls.Add(this.txtTSN);
            this.pnlOracle.Controls.Add(this.lblTSN);
            this.pnlOracle.Controls.Add(this.btnTestOrclConnection);
            this.pnlOracle.Controls.Add(this.txtDSN);
            this.pnlOracle.Controls.Add(this.txtSQLPassword);
            this.pnlOracle.Controls.Add(this.txtSQLUser);
            this.pnlOracle.Controls.Add(this.chkDirect);
            this.pnlOracle.Controls.Add(this.lblPort);
            this.pnlOracle.Controls.Add(this.lblDSN);
            this.pnlOracle.Controls.Add(this.nmbPort);
            this.pnlOracle.Controls.Add(this.label3);
            this.pnlOracle.Controls.Add(this.label4);
            this.pnlOracle.Location = new System.Drawing.Point(48, 68);
            this.pnlOracle.Name = "pnlOracle";
            this.pnlOracle.Size = new System.Drawing.Size(321, 176);
            this.pnlOracle.TabIndex = 3;
            // 
            // txtTSN
            // 
            this.txtTSN.AcceptsReturn = true;
            this.txtTSN.BackColor = System.Drawing.SystemColors.Window;
            this.txtTSN.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtTSN.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtTSN.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtTSN.Location = new System.Drawing.Point(100, 62);
            this.txtTSN.MaxLength = 0;
            this.txtTSN.Name = "txtTSN";
            this.txtTSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtTSN.Size = new System.Drawing.Size(215, 23);
            this.txtTSN.TabIndex = 3;
            this.txtTSN.TextChanged += new System.EventHandler(this.TxtTSN_TextChanged);
            // 
            // lblTSN
            // 
            this.lblTSN.AutoSize = true;
            this.lblTSN.BackColor = System.Drawing.Color.Transparent;
            this.lblTSN.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTSN.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTSN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTSN.Location = new System.Drawing.Point(10, 65);
            this.lblTSN.Name = "lblTSN";
            this.lblTSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTSN.Size = new System.Drawing.Size(87, 17);
            this.lblTSN.TabIndex = 19;
            this.lblTSN.Text = "TSN Service";
            // 
            // btnTestOrclConnection
            // 
            this.btnTestOrclConnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnTestOrclConnection.Location = new System.Drawing.Point(99, 148);
            this.btnTestOrclConnection.Name = "btnTestOrclConnection";
            this.btnTestOrclConnection.Size = new System.Drawing.Size(215, 25);
            this.btnTestOrclConnection.TabIndex = 6;
            this.btnTestOrclConnection.Text = "Test Connection";
            this.btnTestOrclConnection.UseVisualStyleBackColor = true;
            this.btnTestOrclConnection.Click += new System.EventHandler(this.BtnTestOrclConnection_Click);
            // 
            // txtDSN
            // 
            this.txtDSN.AcceptsReturn = true;
            this.txtDSN.BackColor = System.Drawing.SystemColors.Window;
            this.txtDSN.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDSN.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDSN.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDSN.Location = new System.Drawing.Point(100, 34);
            this.txtDSN.MaxLength = 0;
            this.txtDSN.Name = "txtDSN";
            this.txtDSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDSN.Size = new System.Drawing.Size(215, 23);
            this.txtDSN.TabIndex = 2;
            this.txtDSN.TextChanged += new System.EventHandler(this.TxtDSN_TextChanged);
            // 
            // txtSQLPassword
            // 
            this.txtSQLPassword.AcceptsReturn = true;
            this.txtSQLPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtSQLPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSQLPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSQLPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLPassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSQLPassword.Location = new System.Drawing.Point(100, 118);
            this.txtSQLPassword.MaxLength = 0;
            this.txtSQLPassword.Name = "txtSQLPassword";
            this.txtSQLPassword.PasswordChar = '*';
            this.txtSQLPassword.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSQLPassword.Size = new System.Drawing.Size(215, 23);
            this.txtSQLPassword.TabIndex = 5;
            this.txtSQLPassword.TextChanged += new System.EventHandler(this.TxtSQLPassword_TextChanged);
            // 
            // txtSQLUser
            // 
            this.txtSQLUser.AcceptsReturn = true;
            this.txtSQLUser.BackColor = System.Drawing.SystemColors.Window;
            this.txtSQLUser.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSQLUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtSQLUser.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSQLUser.Location = new System.Drawing.Point(100, 90);
            this.txtSQLUser.MaxLength = 0;
            this.txtSQLUser.Name = "txtSQLUser";
            this.txtSQLUser.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSQLUser.Size = new System.Drawing.Size(215, 23);
            this.txtSQLUser.TabIndex = 4;
            this.txtSQLUser.TextChanged += new System.EventHandler(this.TxtSQLUser_TextChanged);
            // 
            // chkDirect
            // 
            this.chkDirect.AutoSize = true;
            this.chkDirect.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkDirect.Location = new System.Drawing.Point(11, 9);
            this.chkDirect.Margin = new System.Windows.Forms.Padding(0);
            this.chkDirect.Name = "chkDirect";
            this.chkDirect.Size = new System.Drawing.Size(188, 21);
            this.chkDirect.TabIndex = 0;
            this.chkDirect.Text = "Direct TCP/IP connection ";
            this.chkDirect.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.chkDirect.UseVisualStyleBackColor = true;
            this.chkDirect.CheckedChanged += new System.EventHandler(this.ChkDirect_CheckedChanged);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.BackColor = System.Drawing.Color.Transparent;
            this.lblPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPort.Location = new System.Drawing.Point(217, 10);
            this.lblPort.Name = "lblPort";
            this.lblPort.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPort.Size = new System.Drawing.Size(34, 17);
            this.lblPort.TabIndex = 1;
            this.lblPort.Text = "Port";
            // 
            // lblDSN
            // 
            this.lblDSN.AutoSize = true;
            this.lblDSN.BackColor = System.Drawing.Color.Transparent;
            this.lblDSN.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDSN.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDSN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDSN.Location = new System.Drawing.Point(58, 37);
            this.lblDSN.Name = "lblDSN";
            this.lblDSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDSN.Size = new System.Drawing.Size(37, 17);
            this.lblDSN.TabIndex = 3;
            this.lblDSN.Text = "DSN";
            // 
            // nmbPort
            // 
            this.nmbPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nmbPort.Location = new System.Drawing.Point(256, 6);
            this.nmbPort.Margin = new System.Windows.Forms.Padding(0);
            this.nmbPort.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nmbPort.Name = "nmbPort";
            this.nmbPort.Size = new System.Drawing.Size(59, 23);
            this.nmbPort.TabIndex = 1;
            this.nmbPort.Value = new decimal(new int[] {
            1521,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(24, 93);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(73, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "Username";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(28, 121);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(69, 17);
            this.label4.TabIndex = 14;
            this.label4.Text = "Password";
            // 
            // pictConnection
            // 
            this.pictConnection.Image = ((System.Drawing.Image)(resources.GetObject("pictConnection.Image")));
            this.pictConnection.Location = new System.Drawing.Point(370, 133);
            this.pictConnection.Name = "pictConnection";
            this.pictConnection.Size = new System.Drawing.Size(101, 91);
            this.pictConnection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictConnection.TabIndex = 18;
            this.pictConnection.TabStop = false;
            this.pictConnection.Visible = false;
            // 
            // tabPageDB
            // 
            this.tabPageDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageDB.Controls.Add(this.pictureBox3);
            this.tabPageDB.Controls.Add(this.btnCreateDB);
            this.tabPageDB.Controls.Add(this.label10);
            this.tabPageDB.Controls.Add(this.lblTypeDb);
            this.tabPageDB.Controls.Add(this.txtDatabase);
            this.tabPageDB.Controls.Add(this.lbDB);
            this.tabPageDB.Controls.Add(this.lblChooseDb);
            this.tabPageDB.Controls.Add(this.lblDbListError);
            this.tabPageDB.Location = new System.Drawing.Point(0, 0);
            this.tabPageDB.Name = "tabPageDB";
            this.tabPageDB.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDB.Size = new System.Drawing.Size(479, 258);
            this.tabPageDB.TabIndex = 2;
            this.tabPageDB.Text = "Database";
            this.tabPageDB.UseVisualStyleBackColor = true;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(344, 49);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(108, 95);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 24;
            this.pictureBox3.TabStop = false;
            // 
            // btnCreateDB
            // 
            this.btnCreateDB.Enabled = false;
            this.btnCreateDB.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCreateDB.Location = new System.Drawing.Point(295, 197);
            this.btnCreateDB.Name = "btnCreateDB";
            this.btnCreateDB.Size = new System.Drawing.Size(138, 27);
            this.btnCreateDB.TabIndex = 22;
            this.btnCreateDB.Text = "Create Database";
            this.btnCreateDB.UseVisualStyleBackColor = true;
            this.btnCreateDB.Click += new System.EventHandler(this.BtnCreateDB_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Malgun Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Location = new System.Drawing.Point(213, 147);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(132, 20);
            this.label10.TabIndex = 21;
            this.label10.Text = "Database To Use:";
            // 
            // lblTypeDb
            // 
            this.lblTypeDb.AutoSize = true;
            this.lblTypeDb.Font = new System.Drawing.Font("Malgun Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTypeDb.Location = new System.Drawing.Point(213, 12);
            this.lblTypeDb.Name = "lblTypeDb";
            this.lblTypeDb.Size = new System.Drawing.Size(208, 20);
            this.lblTypeDb.TabIndex = 20;
            this.lblTypeDb.Text = "Or type the Database Name";
            // 
            // txtDatabase
            // 
            this.txtDatabase.BackColor = System.Drawing.SystemColors.Window;
            this.txtDatabase.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDatabase.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDatabase.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDatabase.Location = new System.Drawing.Point(217, 171);
            this.txtDatabase.Margin = new System.Windows.Forms.Padding(0);
            this.txtDatabase.MaxLength = 0;
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDatabase.Size = new System.Drawing.Size(215, 25);
            this.txtDatabase.TabIndex = 19;
            this.txtDatabase.TextChanged += new System.EventHandler(this.TxtDatabase_TextChanged);
            // 
            // lbDB
            // 
            this.lbDB.Font = new System.Drawing.Font("Malgun Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbDB.FormattingEnabled = true;
            this.lbDB.ItemHeight = 17;
            this.lbDB.Location = new System.Drawing.Point(6, 55);
            this.lbDB.Name = "lbDB";
            this.lbDB.Size = new System.Drawing.Size(178, 174);
            this.lbDB.TabIndex = 5;
            this.lbDB.SelectedIndexChanged += new System.EventHandler(this.LbDB_SelectedIndexChanged);
            // 
            // lblChooseDb
            // 
            this.lblChooseDb.AutoSize = true;
            this.lblChooseDb.Font = new System.Drawing.Font("Malgun Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblChooseDb.Location = new System.Drawing.Point(5, 12);
            this.lblChooseDb.Name = "lblChooseDb";
            this.lblChooseDb.Size = new System.Drawing.Size(179, 40);
            this.lblChooseDb.TabIndex = 3;
            this.lblChooseDb.Text = "Choose database \r\nfrom existing databases";
            // 
            // lblDbListError
            // 
            this.lblDbListError.AutoSize = true;
            this.lblDbListError.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDbListError.ForeColor = System.Drawing.Color.DarkRed;
            this.lblDbListError.Location = new System.Drawing.Point(8, 134);
            this.lblDbListError.Name = "lblDbListError";
            this.lblDbListError.Size = new System.Drawing.Size(205, 60);
            this.lblDbListError.TabIndex = 23;
            this.lblDbListError.Text = "Sorry! Wizard can't get databases list\r\n\r\nPlease, specify database name  --->\r\nin the textbox manually";
            this.lblDbListError.Visible = false;
            // 
            // tabPageOptions
            // 
            this.tabPageOptions.Controls.Add(this.pnlCreateResponse);
            this.tabPageOptions.Controls.Add(this.chkCreateResponseAuto);
            this.tabPageOptions.Controls.Add(this.label15);
            this.tabPageOptions.Controls.Add(this.label14);
            this.tabPageOptions.Controls.Add(this.chkSaveResponse);
            this.tabPageOptions.Controls.Add(this.label13);
            this.tabPageOptions.Location = new System.Drawing.Point(0, 0);
            this.tabPageOptions.Name = "tabPageOptions";
            this.tabPageOptions.Size = new System.Drawing.Size(479, 258);
            this.tabPageOptions.TabIndex = 9;
            this.tabPageOptions.Text = "Additional Options";
            this.tabPageOptions.UseVisualStyleBackColor = true;
            // 
            // pnlCreateResponse
            // 
            this.pnlCreateResponse.Controls.Add(this.rbUseSourceTables);
            this.pnlCreateResponse.Controls.Add(this.rbUseClaimTables);
            this.pnlCreateResponse.Location = new System.Drawing.Point(74, 141);
            this.pnlCreateResponse.Name = "pnlCreateResponse";
            this.pnlCreateResponse.Size = new System.Drawing.Size(389, 55);
            this.pnlCreateResponse.TabIndex = 20;
            // 
            // rbUseSourceTables
            // 
            this.rbUseSourceTables.AutoSize = true;
            this.rbUseSourceTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbUseSourceTables.Location = new System.Drawing.Point(3, 3);
            this.rbUseSourceTables.Name = "rbUseSourceTables";
            this.rbUseSourceTables.Size = new System.Drawing.Size(282, 21);
            this.rbUseSourceTables.TabIndex = 18;
            this.rbUseSourceTables.Text = "Use Specific Claim Status Source Tables";
            this.rbUseSourceTables.UseVisualStyleBackColor = true;
            // 
            // rbUseClaimTables
            // 
            this.rbUseClaimTables.AutoSize = true;
            this.rbUseClaimTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rbUseClaimTables.Location = new System.Drawing.Point(3, 30);
            this.rbUseClaimTables.Name = "rbUseClaimTables";
            this.rbUseClaimTables.Size = new System.Drawing.Size(188, 21);
            this.rbUseClaimTables.TabIndex = 19;
            this.rbUseClaimTables.Text = "Use Claim Master's tables";
            this.rbUseClaimTables.UseVisualStyleBackColor = true;
            // 
            // chkCreateResponseAuto
            // 
            this.chkCreateResponseAuto.AutoSize = true;
            this.chkCreateResponseAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.chkCreateResponseAuto.Location = new System.Drawing.Point(36, 117);
            this.chkCreateResponseAuto.Name = "chkCreateResponseAuto";
            this.chkCreateResponseAuto.Size = new System.Drawing.Size(224, 21);
            this.chkCreateResponseAuto.TabIndex = 5;
            this.chkCreateResponseAuto.Text = "Create Response Automatically";
            this.chkCreateResponseAuto.UseVisualStyleBackColor = true;
            this.chkCreateResponseAuto.CheckedChanged += new System.EventHandler(this.chkCreateResponseAuto_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Malgun Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label15.Location = new System.Drawing.Point(5, 91);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(255, 20);
            this.label15.TabIndex = 4;
            this.label15.Text = "Source of claim status information";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(91, 61);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(173, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "Additional fields will be needed.";
            // 
            // chkSaveResponse
            // 
            this.chkSaveResponse.AutoSize = true;
            this.chkSaveResponse.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.chkSaveResponse.Location = new System.Drawing.Point(36, 37);
            this.chkSaveResponse.Name = "chkSaveResponse";
            this.chkSaveResponse.Size = new System.Drawing.Size(127, 21);
            this.chkSaveResponse.TabIndex = 2;
            this.chkSaveResponse.Text = "Save Response";
            this.chkSaveResponse.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Malgun Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.Location = new System.Drawing.Point(5, 12);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(269, 20);
            this.label13.TabIndex = 1;
            this.label13.Text = "Save response together with request";
            // 
            // tabPageTables
            // 
            this.tabPageTables.Controls.Add(this.label11);
            this.tabPageTables.Controls.Add(this.dgvTables);
            this.tabPageTables.Font = new System.Drawing.Font("Malgun Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tabPageTables.Location = new System.Drawing.Point(0, 0);
            this.tabPageTables.Name = "tabPageTables";
            this.tabPageTables.Padding = new System.Windows.Forms.Padding(7, 30, 7, 7);
            this.tabPageTables.Size = new System.Drawing.Size(479, 258);
            this.tabPageTables.TabIndex = 3;
            this.tabPageTables.Text = "Tables";
            this.tabPageTables.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label11.Location = new System.Drawing.Point(6, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 16);
            this.label11.TabIndex = 2;
            this.label11.Text = "Tables";
            // 
            // dgvTables
            // 
            this.dgvTables.AllowUserToAddRows = false;
            this.dgvTables.AllowUserToDeleteRows = false;
            this.dgvTables.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTables.CausesValidation = false;
            this.dgvTables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDesc,
            this.colName,
            this.colChecked});
            this.dgvTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTables.Location = new System.Drawing.Point(7, 30);
            this.dgvTables.Name = "dgvTables";
            this.dgvTables.RowHeadersVisible = false;
            this.dgvTables.Size = new System.Drawing.Size(465, 221);
            this.dgvTables.TabIndex = 0;
            this.dgvTables.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DgvTables_CellValidating);
            // 
            // colDesc
            // 
            this.colDesc.DataPropertyName = "Description";
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            this.colDesc.DefaultCellStyle = dataGridViewCellStyle1;
            this.colDesc.Frozen = true;
            this.colDesc.HeaderText = "Table";
            this.colDesc.Name = "colDesc";
            this.colDesc.ReadOnly = true;
            this.colDesc.Width = 200;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.colName.DefaultCellStyle = dataGridViewCellStyle2;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            // 
            // colChecked
            // 
            this.colChecked.HeaderText = "Check";
            this.colChecked.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colChecked.Name = "colChecked";
            this.colChecked.ReadOnly = true;
            this.colChecked.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colChecked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colChecked.Width = 50;
            // 
            // tabPageFields
            // 
            this.tabPageFields.Controls.Add(this.rbFieldsManual);
            this.tabPageFields.Controls.Add(this.rbFieldsDefault);
            this.tabPageFields.Controls.Add(this.label12);
            this.tabPageFields.Location = new System.Drawing.Point(0, 0);
            this.tabPageFields.Name = "tabPageFields";
            this.tabPageFields.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFields.Size = new System.Drawing.Size(479, 258);
            this.tabPageFields.TabIndex = 8;
            this.tabPageFields.Text = "Fields";
            this.tabPageFields.UseVisualStyleBackColor = true;
            // 
            // rbFieldsManual
            // 
            this.rbFieldsManual.AutoSize = true;
            this.rbFieldsManual.Font = new System.Drawing.Font("Arial", 9.75F);
            this.rbFieldsManual.Location = new System.Drawing.Point(32, 104);
            this.rbFieldsManual.Name = "rbFieldsManual";
            this.rbFieldsManual.Size = new System.Drawing.Size(67, 20);
            this.rbFieldsManual.TabIndex = 48;
            this.rbFieldsManual.Text = "Manual";
            this.rbFieldsManual.UseVisualStyleBackColor = true;
            // 
            // rbFieldsDefault
            // 
            this.rbFieldsDefault.AutoSize = true;
            this.rbFieldsDefault.Checked = true;
            this.rbFieldsDefault.Font = new System.Drawing.Font("Arial", 9.75F);
            this.rbFieldsDefault.Location = new System.Drawing.Point(32, 78);
            this.rbFieldsDefault.Name = "rbFieldsDefault";
            this.rbFieldsDefault.Size = new System.Drawing.Size(65, 20);
            this.rbFieldsDefault.TabIndex = 47;
            this.rbFieldsDefault.TabStop = true;
            this.rbFieldsDefault.Text = "Default";
            this.rbFieldsDefault.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(14, 11);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(438, 55);
            this.label12.TabIndex = 44;
            this.label12.Text = "At this time you need to select which fields in our data tables to use. The default is 'All Fields' but you have the ability to manually select fields that you think are unnecessary for your use.";
            // 
            // tabPageSetupCompany
            // 
            this.tabPageSetupCompany.Controls.Add(this.label16);
            this.tabPageSetupCompany.Controls.Add(this.btnSetupCompany);
            this.tabPageSetupCompany.Location = new System.Drawing.Point(0, 0);
            this.tabPageSetupCompany.Name = "tabPageSetupCompany";
            this.tabPageSetupCompany.Size = new System.Drawing.Size(479, 258);
            this.tabPageSetupCompany.TabIndex = 10;
            this.tabPageSetupCompany.Text = "tabPageSetupCompany";
            this.tabPageSetupCompany.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Malgun Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label16.Location = new System.Drawing.Point(107, 31);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(273, 20);
            this.label16.TabIndex = 1;
            this.label16.Text = "Please setup company here if needed";
            // 
            // btnSetupCompany
            // 
            this.btnSetupCompany.Location = new System.Drawing.Point(167, 93);
            this.btnSetupCompany.Name = "btnSetupCompany";
            this.btnSetupCompany.Size = new System.Drawing.Size(133, 30);
            this.btnSetupCompany.TabIndex = 0;
            this.btnSetupCompany.Text = "Setup Company";
            this.btnSetupCompany.UseVisualStyleBackColor = true;
            this.btnSetupCompany.Click += new System.EventHandler(this.btnSetupCompany_Click);
            // 
            // tabPageEDIExchange
            // 
            this.tabPageEDIExchange.BackgroundImage = global::HIPAAUtilities.Properties.Resources.EDI_X;
            this.tabPageEDIExchange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tabPageEDIExchange.Controls.Add(this.dgvEdiExchangeTables);
            this.tabPageEDIExchange.Controls.Add(this.chkEdiExchangeTable);
            this.tabPageEDIExchange.Location = new System.Drawing.Point(0, 0);
            this.tabPageEDIExchange.Name = "tabPageEDIExchange";
            this.tabPageEDIExchange.Padding = new System.Windows.Forms.Padding(7, 30, 7, 7);
            this.tabPageEDIExchange.Size = new System.Drawing.Size(479, 258);
            this.tabPageEDIExchange.TabIndex = 6;
            this.tabPageEDIExchange.Text = "EDI Exchange";
            this.tabPageEDIExchange.UseVisualStyleBackColor = true;
            // 
            // dgvEdiExchangeTables
            // 
            this.dgvEdiExchangeTables.AllowUserToAddRows = false;
            this.dgvEdiExchangeTables.AllowUserToDeleteRows = false;
            this.dgvEdiExchangeTables.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvEdiExchangeTables.CausesValidation = false;
            this.dgvEdiExchangeTables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEdiExchangeTables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEdiExchDescription,
            this.colEdiExchTableName,
            this.colEdiExchCheck});
            this.dgvEdiExchangeTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEdiExchangeTables.Location = new System.Drawing.Point(7, 30);
            this.dgvEdiExchangeTables.Name = "dgvEdiExchangeTables";
            this.dgvEdiExchangeTables.RowHeadersVisible = false;
            this.dgvEdiExchangeTables.Size = new System.Drawing.Size(465, 221);
            this.dgvEdiExchangeTables.TabIndex = 43;
            this.dgvEdiExchangeTables.Visible = false;
            // 
            // colEdiExchDescription
            // 
            this.colEdiExchDescription.DataPropertyName = "Description";
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.colEdiExchDescription.DefaultCellStyle = dataGridViewCellStyle3;
            this.colEdiExchDescription.Frozen = true;
            this.colEdiExchDescription.HeaderText = "Table";
            this.colEdiExchDescription.Name = "colEdiExchDescription";
            this.colEdiExchDescription.ReadOnly = true;
            this.colEdiExchDescription.Width = 200;
            // 
            // colEdiExchTableName
            // 
            this.colEdiExchTableName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colEdiExchTableName.DataPropertyName = "Name";
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.colEdiExchTableName.DefaultCellStyle = dataGridViewCellStyle4;
            this.colEdiExchTableName.HeaderText = "Name";
            this.colEdiExchTableName.Name = "colEdiExchTableName";
            // 
            // colEdiExchCheck
            // 
            this.colEdiExchCheck.HeaderText = "Check";
            this.colEdiExchCheck.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colEdiExchCheck.Name = "colEdiExchCheck";
            this.colEdiExchCheck.ReadOnly = true;
            this.colEdiExchCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colEdiExchCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colEdiExchCheck.Width = 50;
            // 
            // chkEdiExchangeTable
            // 
            this.chkEdiExchangeTable.BackColor = System.Drawing.Color.Transparent;
            this.chkEdiExchangeTable.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkEdiExchangeTable.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chkEdiExchangeTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkEdiExchangeTable.Location = new System.Drawing.Point(6, 6);
            this.chkEdiExchangeTable.Name = "chkEdiExchangeTable";
            this.chkEdiExchangeTable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkEdiExchangeTable.Size = new System.Drawing.Size(457, 20);
            this.chkEdiExchangeTable.TabIndex = 42;
            this.chkEdiExchangeTable.Text = "Do you need tables for EDI Exchange? We can create those right now.";
            this.chkEdiExchangeTable.UseVisualStyleBackColor = false;
            this.chkEdiExchangeTable.CheckedChanged += new System.EventHandler(this.chkEdiExchangeTable_CheckedChanged);
            // 
            // tabPage999Tables
            // 
            this.tabPage999Tables.BackgroundImage = global::HIPAAUtilities.Properties.Resources.HipaaSuite_999;
            this.tabPage999Tables.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tabPage999Tables.Controls.Add(this.dgv999Tables);
            this.tabPage999Tables.Controls.Add(this.chk999FileTable);
            this.tabPage999Tables.Location = new System.Drawing.Point(0, 0);
            this.tabPage999Tables.Name = "tabPage999Tables";
            this.tabPage999Tables.Padding = new System.Windows.Forms.Padding(7, 30, 7, 7);
            this.tabPage999Tables.Size = new System.Drawing.Size(479, 258);
            this.tabPage999Tables.TabIndex = 7;
            this.tabPage999Tables.Text = "999 Tables";
            this.tabPage999Tables.UseVisualStyleBackColor = true;
            // 
            // dgv999Tables
            // 
            this.dgv999Tables.AllowUserToAddRows = false;
            this.dgv999Tables.AllowUserToDeleteRows = false;
            this.dgv999Tables.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv999Tables.CausesValidation = false;
            this.dgv999Tables.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv999Tables.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col999Description,
            this.col999TableName,
            this.col999Check});
            this.dgv999Tables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv999Tables.Location = new System.Drawing.Point(7, 30);
            this.dgv999Tables.Name = "dgv999Tables";
            this.dgv999Tables.RowHeadersVisible = false;
            this.dgv999Tables.Size = new System.Drawing.Size(465, 221);
            this.dgv999Tables.TabIndex = 44;
            this.dgv999Tables.Visible = false;
            // 
            // col999Description
            // 
            this.col999Description.DataPropertyName = "Description";
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            this.col999Description.DefaultCellStyle = dataGridViewCellStyle5;
            this.col999Description.Frozen = true;
            this.col999Description.HeaderText = "Table";
            this.col999Description.Name = "col999Description";
            this.col999Description.ReadOnly = true;
            this.col999Description.Width = 200;
            // 
            // col999TableName
            // 
            this.col999TableName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col999TableName.DataPropertyName = "Name";
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.col999TableName.DefaultCellStyle = dataGridViewCellStyle6;
            this.col999TableName.HeaderText = "Name";
            this.col999TableName.Name = "col999TableName";
            // 
            // col999Check
            // 
            this.col999Check.HeaderText = "Check";
            this.col999Check.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.col999Check.Name = "col999Check";
            this.col999Check.ReadOnly = true;
            this.col999Check.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col999Check.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.col999Check.Width = 50;
            // 
            // chk999FileTable
            // 
            this.chk999FileTable.BackColor = System.Drawing.Color.Transparent;
            this.chk999FileTable.Cursor = System.Windows.Forms.Cursors.Default;
            this.chk999FileTable.Font = new System.Drawing.Font("Arial", 9.75F);
            this.chk999FileTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chk999FileTable.Location = new System.Drawing.Point(6, 6);
            this.chk999FileTable.Name = "chk999FileTable";
            this.chk999FileTable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chk999FileTable.Size = new System.Drawing.Size(472, 20);
            this.chk999FileTable.TabIndex = 42;
            this.chk999FileTable.Text = "Will you receive 999 files? If so you can create tables that store all the detail.";
            this.chk999FileTable.UseVisualStyleBackColor = false;
            this.chk999FileTable.CheckedChanged += new System.EventHandler(this.chk999FileTable_CheckedChanged);
            // 
            // tabPageSuccess
            // 
            this.tabPageSuccess.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSuccess.Controls.Add(this.label6);
            this.tabPageSuccess.Controls.Add(this.lblReadyToUse);
            this.tabPageSuccess.Controls.Add(this.pictureBox2);
            this.tabPageSuccess.Location = new System.Drawing.Point(0, 0);
            this.tabPageSuccess.Name = "tabPageSuccess";
            this.tabPageSuccess.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSuccess.Size = new System.Drawing.Size(479, 258);
            this.tabPageSuccess.TabIndex = 4;
            this.tabPageSuccess.Text = "Success";
            this.tabPageSuccess.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Malgun Gothic", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.ForeColor = System.Drawing.Color.Teal;
            this.label6.Location = new System.Drawing.Point(262, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(93, 25);
            this.label6.TabIndex = 1;
            this.label6.Text = "Success. \r";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblReadyToUse
            // 
            this.lblReadyToUse.AutoSize = true;
            this.lblReadyToUse.Font = new System.Drawing.Font("Malgun Gothic", 11F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblReadyToUse.ForeColor = System.Drawing.Color.Teal;
            this.lblReadyToUse.Location = new System.Drawing.Point(173, 78);
            this.lblReadyToUse.Name = "lblReadyToUse";
            this.lblReadyToUse.Size = new System.Drawing.Size(270, 60);
            this.lblReadyToUse.TabIndex = 0;
            this.lblReadyToUse.Text = "You are now ready to use \r\nthe export to database functionality \r\nof [App]";
            this.lblReadyToUse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::HIPAAUtilities.Properties.Resources.Yes;
            this.pictureBox2.Location = new System.Drawing.Point(36, 44);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(116, 106);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // lblProgress
            // 
            this.lblProgress.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblProgress.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.lblProgress.Location = new System.Drawing.Point(2, 2);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(447, 15);
            this.lblProgress.TabIndex = 6;
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FrmSQLWizard
            // 
            this.AcceptButton = this.btnNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(481, 320);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.wizardPagesCntrl);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Malgun Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSQLWizard";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database Connection Wizard";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSQLWizard_FormClosed);
            this.Load += new System.EventHandler(this.FrmSQLWizard_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmSQLWizard_HelpRequested);
            this.wizardPagesCntrl.ResumeLayout(false);
            this.tabPageIntro.ResumeLayout(false);
            this.tabPageIntro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPageDbType.ResumeLayout(false);
            this.tabPageDbType.PerformLayout();
            this.panelType.ResumeLayout(false);
            this.panelType.PerformLayout();
            this.tabPageCredentials.ResumeLayout(false);
            this.tabPageCredentials.PerformLayout();
            this.panelSQL.ResumeLayout(false);
            this.panelSQL.PerformLayout();
            this.pnlOracle.ResumeLayout(false);
            this.pnlOracle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmbPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictConnection)).EndInit();
            this.tabPageDB.ResumeLayout(false);
            this.tabPageDB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabPageOptions.ResumeLayout(false);
            this.tabPageOptions.PerformLayout();
            this.pnlCreateResponse.ResumeLayout(false);
            this.pnlCreateResponse.PerformLayout();
            this.tabPageTables.ResumeLayout(false);
            this.tabPageTables.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTables)).EndInit();
            this.tabPageFields.ResumeLayout(false);
            this.tabPageFields.PerformLayout();
            this.tabPageSetupCompany.ResumeLayout(false);
            this.tabPageSetupCompany.PerformLayout();
            this.tabPageEDIExchange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdiExchangeTables)).EndInit();
            this.tabPage999Tables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv999Tables)).EndInit();
            this.tabPageSuccess.ResumeLayout(false);
            this.tabPageSuccess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private HipaaCustomControls.WizardPages wizardPagesCntrl;
        private System.Windows.Forms.TabPage tabPageDbType;
        private System.Windows.Forms.TabPage tabPageCredentials;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbOracleDirect;
        private System.Windows.Forms.RadioButton rbOracleOdbc;
        private System.Windows.Forms.RadioButton rbODBC;
        private System.Windows.Forms.RadioButton rbSqlServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCredentials;
        private System.Windows.Forms.Label lblConType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nmbPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.CheckBox chkDirect;
        public System.Windows.Forms.Label lblDSN;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlOracle;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.TextBox txtDSN;
        private System.Windows.Forms.TextBox txtSQLUser;
        private System.Windows.Forms.TextBox txtSQLPassword;
        private System.Windows.Forms.Label lblDsnSql;
        private System.Windows.Forms.TextBox txtDsnSql;
        private System.Windows.Forms.TextBox txtPswdSql;
        private System.Windows.Forms.TextBox txtUserSql;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnTestOrclConnection;
        private System.Windows.Forms.TabPage tabPageDB;
        private System.Windows.Forms.Label lblChooseDb;
        private System.Windows.Forms.ListBox lbDB;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblTypeDb;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Button btnCreateDB;
        private System.Windows.Forms.Label lblDbListError;
        private System.Windows.Forms.TabPage tabPageTables;
        private System.Windows.Forms.TabPage tabPageSuccess;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblReadyToUse;
        private System.Windows.Forms.DataGridView dgvTables;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewImageColumn colChecked;
        private System.Windows.Forms.TextBox txtTSN;
        public System.Windows.Forms.Label lblTSN;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.TabPage tabPageIntro;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton rbDb2;
        private System.Windows.Forms.TableLayoutPanel panelSQL;
        private System.Windows.Forms.RadioButton rbWinAuth;
        private System.Windows.Forms.RadioButton rbSqlAuth;
        private System.Windows.Forms.TableLayoutPanel panelType;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictConnection;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.TabPage tabPageEDIExchange;
        private System.Windows.Forms.TabPage tabPage999Tables;
        public System.Windows.Forms.CheckBox chk999FileTable;
        private System.Windows.Forms.DataGridView dgvEdiExchangeTables;
        private System.Windows.Forms.DataGridView dgv999Tables;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEdiExchDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEdiExchTableName;
        private System.Windows.Forms.DataGridViewImageColumn colEdiExchCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn col999Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn col999TableName;
        private System.Windows.Forms.DataGridViewImageColumn col999Check;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TabPage tabPageFields;
        private System.Windows.Forms.RadioButton rbFieldsManual;
        private System.Windows.Forms.RadioButton rbFieldsDefault;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkEdiExchangeTable;
        private System.Windows.Forms.TabPage tabPageOptions;
        private System.Windows.Forms.CheckBox chkSaveResponse;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox chkCreateResponseAuto;
        private System.Windows.Forms.RadioButton rbUseSourceTables;
        private System.Windows.Forms.RadioButton rbUseClaimTables;
        private System.Windows.Forms.Panel pnlCreateResponse;
        private System.Windows.Forms.TabPage tabPageSetupCompany;
        private System.Windows.Forms.Button btnSetupCompany;
        private System.Windows.Forms.Label label16;
    }
}
