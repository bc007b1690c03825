namespace HIPAAEligibilityResponder
{
    partial class frm270
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm270));
            this.MenuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSampleFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.selectPrinterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eDIEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.codeSetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDataExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExportedEligibilitys = new System.Windows.Forms.ToolStripMenuItem();
            this.storedEligibilityResponsesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExportedResponse = new System.Windows.Forms.ToolStripMenuItem();
            this.storedCoveredHealthPlansToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importCoveredBenefitsFromExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCreateTables = new System.Windows.Forms.ToolStripMenuItem();
            this.fieldMappingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.databaseArchivingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.companySetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pathSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delimitersSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseArchivingSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memberSearchConditionSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eDIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpDocumentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.projectHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.reportAnIssueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deIdentifyUtilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.featuresAndLicensesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipFileName = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRun = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbEdiEditor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbGetFiles = new System.Windows.Forms.ToolStripButton();
            this.tsbInbox = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbInfo = new System.Windows.Forms.ToolStripButton();
            this.Workplace = new System.Windows.Forms.ToolStripButton();
            this.lblCount = new System.Windows.Forms.Label();
            this.txtRecordsCount = new System.Windows.Forms.TextBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.cbxData = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblFileCount = new System.Windows.Forms.Label();
            this.txtFilesCount = new System.Windows.Forms.TextBox();
            this.chkCompliance = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdbAuto = new System.Windows.Forms.RadioButton();
            this.rdbManual = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsLblFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsLblFileStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsbImgValidation = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.fbDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.selectPrinterDlg = new System.Windows.Forms.PrintDialog();
            this.imgLstVerif = new System.Windows.Forms.ImageList(this.components);
            this.cmsFeatures = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.featuresAndLicensesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseSchemaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMain.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.cmsFeatures.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuMain
            // 
            this.MenuMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MenuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.codeSetsToolStripMenuItem,
            this.mnuDataExport,
            this.logToolStripMenuItem,
            this.setupToolStripMenuItem,
            this.eDIToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.MenuMain.Location = new System.Drawing.Point(0, 0);
            this.MenuMain.Name = "MenuMain";
            this.MenuMain.Size = new System.Drawing.Size(1022, 24);
            this.MenuMain.TabIndex = 5;
            this.MenuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openSampleFilesToolStripMenuItem,
            this.openToolStripMenuItem,
            this.openDirectoryToolStripMenuItem,
            this.toolStripSeparator8,
            this.selectPrinterToolStripMenuItem,
            this.toolStripSeparator9,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openSampleFilesToolStripMenuItem
            // 
            this.openSampleFilesToolStripMenuItem.Name = "openSampleFilesToolStripMenuItem";
            this.openSampleFilesToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.openSampleFilesToolStripMenuItem.Text = "Open Sample Files";
            this.openSampleFilesToolStripMenuItem.Click += new System.EventHandler(this.OpenSampleFilesToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // openDirectoryToolStripMenuItem
            // 
            this.openDirectoryToolStripMenuItem.Enabled = false;
            this.openDirectoryToolStripMenuItem.Name = "openDirectoryToolStripMenuItem";
            this.openDirectoryToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.openDirectoryToolStripMenuItem.Text = "Open Directory";
            this.openDirectoryToolStripMenuItem.Click += new System.EventHandler(this.OpenDirectoryToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(168, 6);
            // 
            // selectPrinterToolStripMenuItem
            // 
            this.selectPrinterToolStripMenuItem.Name = "selectPrinterToolStripMenuItem";
            this.selectPrinterToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.selectPrinterToolStripMenuItem.Text = "Select Printer";
            this.selectPrinterToolStripMenuItem.Click += new System.EventHandler(this.SelectPrinterToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(168, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eDIEditorToolStripMenuItem,
            this.infoToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // eDIEditorToolStripMenuItem
            // 
            this.eDIEditorToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("eDIEditorToolStripMenuItem.Image")));
            this.eDIEditorToolStripMenuItem.Name = "eDIEditorToolStripMenuItem";
            this.eDIEditorToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.eDIEditorToolStripMenuItem.Text = "EDI Editor";
            this.eDIEditorToolStripMenuItem.Click += new System.EventHandler(this.EDIEditorToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("infoToolStripMenuItem.Image")));
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.infoToolStripMenuItem.Text = "Info Bar";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.InfoToolStripMenuItem_Click);
            // 
            // codeSetsToolStripMenuItem
            // 
            this.codeSetsToolStripMenuItem.Name = "codeSetsToolStripMenuItem";
            this.codeSetsToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
            this.codeSetsToolStripMenuItem.Text = "CodeSets";
            // 
            // mnuDataExport
            // 
            this.mnuDataExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExport,
            this.toolStripSeparator1,
            this.mnuExportedEligibilitys,
            this.storedEligibilityResponsesToolStripMenuItem,
            this.toolStripSeparator11,
            this.mnuExportedResponse,
            this.storedCoveredHealthPlansToolStripMenuItem,
            this.importCoveredBenefitsFromExcelToolStripMenuItem,
            this.mnuCreateTables,
            this.fieldMappingsToolStripMenuItem,
            this.toolStripSeparator6,
            this.databaseSchemaToolStripMenuItem,
            this.databaseArchivingToolStripMenuItem});
            this.mnuDataExport.Name = "mnuDataExport";
            this.mnuDataExport.Size = new System.Drawing.Size(67, 20);
            this.mnuDataExport.Text = "Database";
            // 
            // mnuExport
            // 
            this.mnuExport.Name = "mnuExport";
            this.mnuExport.Size = new System.Drawing.Size(255, 22);
            this.mnuExport.Text = "Connection and Data Fields";
            this.mnuExport.Click += new System.EventHandler(this.MnuExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(252, 6);
            // 
            // mnuExportedEligibilitys
            // 
            this.mnuExportedEligibilitys.Name = "mnuExportedEligibilitys";
            this.mnuExportedEligibilitys.Size = new System.Drawing.Size(255, 22);
            this.mnuExportedEligibilitys.Text = "Stored Eligibility Requests";
            this.mnuExportedEligibilitys.Click += new System.EventHandler(this.MnuExportedEligibilitys_Click);
            // 
            // storedEligibilityResponsesToolStripMenuItem
            // 
            this.storedEligibilityResponsesToolStripMenuItem.Name = "storedEligibilityResponsesToolStripMenuItem";
            this.storedEligibilityResponsesToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.storedEligibilityResponsesToolStripMenuItem.Text = "Stored Eligibility Responses";
            this.storedEligibilityResponsesToolStripMenuItem.Click += new System.EventHandler(this.StoredEligibilityResponsesToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(252, 6);
            // 
            // mnuExportedResponse
            // 
            this.mnuExportedResponse.Name = "mnuExportedResponse";
            this.mnuExportedResponse.Size = new System.Drawing.Size(255, 22);
            this.mnuExportedResponse.Text = "Stored Covered Members/Benefits";
            this.mnuExportedResponse.Click += new System.EventHandler(this.MnuExportedResponse_Click);
            // 
            // storedCoveredHealthPlansToolStripMenuItem
            // 
            this.storedCoveredHealthPlansToolStripMenuItem.Name = "storedCoveredHealthPlansToolStripMenuItem";
            this.storedCoveredHealthPlansToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.storedCoveredHealthPlansToolStripMenuItem.Text = "Covered Health Plans Benefits";
            this.storedCoveredHealthPlansToolStripMenuItem.Click += new System.EventHandler(this.StoredCoveredHealthPlansToolStripMenuItem_Click);
            // 
            // importCoveredBenefitsFromExcelToolStripMenuItem
            // 
            this.importCoveredBenefitsFromExcelToolStripMenuItem.Name = "importCoveredBenefitsFromExcelToolStripMenuItem";
            this.importCoveredBenefitsFromExcelToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.importCoveredBenefitsFromExcelToolStripMenuItem.Text = "Load Membership from Excel";
            this.importCoveredBenefitsFromExcelToolStripMenuItem.Click += new System.EventHandler(this.ImportCoveredBenefitsFromExcelToolStripMenuItem_Click);
            // 
            // mnuCreateTables
            // 
            this.mnuCreateTables.Name = "mnuCreateTables";
            this.mnuCreateTables.Size = new System.Drawing.Size(255, 22);
            this.mnuCreateTables.Text = "Table Creation";
            this.mnuCreateTables.Click += new System.EventHandler(this.MnuCreateTables_Click);
            // 
            // fieldMappingsToolStripMenuItem
            // 
            this.fieldMappingsToolStripMenuItem.Name = "fieldMappingsToolStripMenuItem";
            this.fieldMappingsToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.fieldMappingsToolStripMenuItem.Text = "Fields Mapping";
            this.fieldMappingsToolStripMenuItem.Click += new System.EventHandler(this.FieldMappingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(252, 6);
            // 
            // databaseArchivingToolStripMenuItem
            // 
            this.databaseArchivingToolStripMenuItem.Name = "databaseArchivingToolStripMenuItem";
            this.databaseArchivingToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.databaseArchivingToolStripMenuItem.Text = "Database Archiving";
            this.databaseArchivingToolStripMenuItem.Click += new System.EventHandler(this.databaseArchivingToolStripMenuItem_Click);
            // 
            // logToolStripMenuItem
            // 
            this.logToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewLogToolStripMenuItem,
            this.statisticsToolStripMenuItem});
            this.logToolStripMenuItem.Name = "logToolStripMenuItem";
            this.logToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.logToolStripMenuItem.Text = "Log";
            // 
            // viewLogToolStripMenuItem
            // 
            this.viewLogToolStripMenuItem.Name = "viewLogToolStripMenuItem";
            this.viewLogToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.viewLogToolStripMenuItem.Text = "Daily Log";
            this.viewLogToolStripMenuItem.Click += new System.EventHandler(this.ViewLogToolStripMenuItem_Click);
            // 
            // statisticsToolStripMenuItem
            // 
            this.statisticsToolStripMenuItem.Name = "statisticsToolStripMenuItem";
            this.statisticsToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.statisticsToolStripMenuItem.Text = "Statistics";
            this.statisticsToolStripMenuItem.Click += new System.EventHandler(this.StatisticsToolStripMenuItem_Click);
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.companySetupToolStripMenuItem,
            this.pathSetupToolStripMenuItem,
            this.delimitersSetupToolStripMenuItem,
            this.databaseArchivingSetupToolStripMenuItem,
            this.memberSearchConditionSetupToolStripMenuItem});
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.setupToolStripMenuItem.Text = "Setup";
            // 
            // companySetupToolStripMenuItem
            // 
            this.companySetupToolStripMenuItem.Name = "companySetupToolStripMenuItem";
            this.companySetupToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.companySetupToolStripMenuItem.Text = "Company Setup";
            this.companySetupToolStripMenuItem.Click += new System.EventHandler(this.CompanySetupToolStripMenuItem_Click);
            // 
            // pathSetupToolStripMenuItem
            // 
            this.pathSetupToolStripMenuItem.Name = "pathSetupToolStripMenuItem";
            this.pathSetupToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.pathSetupToolStripMenuItem.Text = "Application Setup";
            this.pathSetupToolStripMenuItem.Click += new System.EventHandler(this.PathSetupToolStripMenuItem_Click);
            // 
            // delimitersSetupToolStripMenuItem
            // 
            this.delimitersSetupToolStripMenuItem.Name = "delimitersSetupToolStripMenuItem";
            this.delimitersSetupToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.delimitersSetupToolStripMenuItem.Text = "Delimiters Setup";
            this.delimitersSetupToolStripMenuItem.Click += new System.EventHandler(this.DelimitersSetupToolStripMenuItem_Click);
            // 
            // databaseArchivingSetupToolStripMenuItem
            // 
            this.databaseArchivingSetupToolStripMenuItem.Name = "databaseArchivingSetupToolStripMenuItem";
            this.databaseArchivingSetupToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.databaseArchivingSetupToolStripMenuItem.Text = "Database Archiving Setup";
            this.databaseArchivingSetupToolStripMenuItem.Click += new System.EventHandler(this.databaseArchivingSetupToolStripMenuItem_Click);
            // 
            // memberSearchConditionSetupToolStripMenuItem
            // 
            this.memberSearchConditionSetupToolStripMenuItem.Name = "memberSearchConditionSetupToolStripMenuItem";
            this.memberSearchConditionSetupToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.memberSearchConditionSetupToolStripMenuItem.Text = "Member Search Option Setup";
            this.memberSearchConditionSetupToolStripMenuItem.Click += new System.EventHandler(this.memberSearchConditionSetupToolStripMenuItem_Click);
            // 
            // eDIToolStripMenuItem
            // 
            this.eDIToolStripMenuItem.Name = "eDIToolStripMenuItem";
            this.eDIToolStripMenuItem.Size = new System.Drawing.Size(90, 20);
            this.eDIToolStripMenuItem.Text = "EDI Exchange";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpDocumentationToolStripMenuItem,
            this.viewManualToolStripMenuItem,
            this.toolStripSeparator3,
            this.aboutToolStripMenuItem,
            this.mnuCheckForUpdates,
            this.projectHistoryToolStripMenuItem,
            this.toolStripSeparator10,
            this.reportAnIssueToolStripMenuItem,
            this.deIdentifyUtilityToolStripMenuItem,
            this.settingsManagerToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripSeparator7,
            this.featuresAndLicensesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.DropDownOpening += new System.EventHandler(this.HelpToolStripMenuItem_DropDownOpening);
            // 
            // helpDocumentationToolStripMenuItem
            // 
            this.helpDocumentationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("helpDocumentationToolStripMenuItem.Image")));
            this.helpDocumentationToolStripMenuItem.Name = "helpDocumentationToolStripMenuItem";
            this.helpDocumentationToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.helpDocumentationToolStripMenuItem.Text = "Help Documentation";
            this.helpDocumentationToolStripMenuItem.Click += new System.EventHandler(this.HelpDocumentationToolStripMenuItem_Click_1);
            // 
            // viewManualToolStripMenuItem
            // 
            this.viewManualToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("viewManualToolStripMenuItem.Image")));
            this.viewManualToolStripMenuItem.Name = "viewManualToolStripMenuItem";
            this.viewManualToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.viewManualToolStripMenuItem.Text = "View Manual";
            this.viewManualToolStripMenuItem.Click += new System.EventHandler(this.ViewManualToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(214, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // mnuCheckForUpdates
            // 
            this.mnuCheckForUpdates.Name = "mnuCheckForUpdates";
            this.mnuCheckForUpdates.Size = new System.Drawing.Size(217, 22);
            this.mnuCheckForUpdates.Text = "Check For Updates           ";
            this.mnuCheckForUpdates.Click += new System.EventHandler(this.MnuCheckForUpdates_Click);
            // 
            // projectHistoryToolStripMenuItem
            // 
            this.projectHistoryToolStripMenuItem.Name = "projectHistoryToolStripMenuItem";
            this.projectHistoryToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.projectHistoryToolStripMenuItem.Text = "Project History";
            this.projectHistoryToolStripMenuItem.Click += new System.EventHandler(this.ProjectHistoryToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(214, 6);
            // 
            // reportAnIssueToolStripMenuItem
            // 
            this.reportAnIssueToolStripMenuItem.Name = "reportAnIssueToolStripMenuItem";
            this.reportAnIssueToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.reportAnIssueToolStripMenuItem.Text = "Report an Issue           Ctrl+I";
            this.reportAnIssueToolStripMenuItem.Click += new System.EventHandler(this.ReportAnIssueToolStripMenuItem_Click);
            // 
            // deIdentifyUtilityToolStripMenuItem
            // 
            this.deIdentifyUtilityToolStripMenuItem.Name = "deIdentifyUtilityToolStripMenuItem";
            this.deIdentifyUtilityToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.deIdentifyUtilityToolStripMenuItem.Text = "De-Identify Utility";
            this.deIdentifyUtilityToolStripMenuItem.Click += new System.EventHandler(this.DeIdentifyUtilityToolStripMenuItem_Click);
            // 
            // settingsManagerToolStripMenuItem
            // 
            this.settingsManagerToolStripMenuItem.Name = "settingsManagerToolStripMenuItem";
            this.settingsManagerToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.settingsManagerToolStripMenuItem.Text = "Settings Manager";
            this.settingsManagerToolStripMenuItem.Click += new System.EventHandler(this.settingsManagerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(217, 22);
            this.toolStripMenuItem1.Text = "Troubleshooter";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(214, 6);
            // 
            // featuresAndLicensesToolStripMenuItem
            // 
            this.featuresAndLicensesToolStripMenuItem.Name = "featuresAndLicensesToolStripMenuItem";
            this.featuresAndLicensesToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.featuresAndLicensesToolStripMenuItem.Text = "Features and Licenses";
            this.featuresAndLicensesToolStripMenuItem.Click += new System.EventHandler(this.FeaturesAndLicensesToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpen,
            this.toolStripSeparator4,
            this.tsbRun,
            this.toolStripSeparator12,
            this.tsbEdiEditor,
            this.toolStripSeparator5,
            this.tsbGetFiles,
            this.tsbInbox,
            this.toolStripSeparator2,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton1,
            this.toolStripSeparator13,
            this.tsbInfo,
            this.Workplace});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(442, 39);
            this.toolStrip1.TabIndex = 9;
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(36, 36);
            this.tsbOpen.Text = "toolStripButton1";
            this.tsbOpen.ToolTipText = "Open Document";
            this.tsbOpen.Click += new System.EventHandler(this.TsbOpen_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.AutoSize = false;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(15, 25);
            // 
            // tsbRun
            // 
            this.tsbRun.AutoSize = false;
            this.tsbRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRun.Enabled = false;
            this.tsbRun.Image = ((System.Drawing.Image)(resources.GetObject("tsbRun.Image")));
            this.tsbRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRun.Name = "tsbRun";
            this.tsbRun.Size = new System.Drawing.Size(40, 36);
            this.tsbRun.Text = "toolStripButton1";
            this.tsbRun.ToolTipText = "Run";
            this.tsbRun.Click += new System.EventHandler(this.TsbRun_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.AutoSize = false;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(15, 25);
            // 
            // tsbEdiEditor
            // 
            this.tsbEdiEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEdiEditor.Image = ((System.Drawing.Image)(resources.GetObject("tsbEdiEditor.Image")));
            this.tsbEdiEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdiEditor.Name = "tsbEdiEditor";
            this.tsbEdiEditor.Size = new System.Drawing.Size(36, 36);
            this.tsbEdiEditor.Text = "Edi Editor";
            this.tsbEdiEditor.ToolTipText = "Edi Editor";
            this.tsbEdiEditor.Click += new System.EventHandler(this.TsbEdiEditor_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AutoSize = false;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(15, 25);
            // 
            // tsbGetFiles
            // 
            this.tsbGetFiles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGetFiles.Image = ((System.Drawing.Image)(resources.GetObject("tsbGetFiles.Image")));
            this.tsbGetFiles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGetFiles.Name = "tsbGetFiles";
            this.tsbGetFiles.Size = new System.Drawing.Size(36, 36);
            this.tsbGetFiles.Text = "Get Files";
            // 
            // tsbInbox
            // 
            this.tsbInbox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInbox.Image = ((System.Drawing.Image)(resources.GetObject("tsbInbox.Image")));
            this.tsbInbox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInbox.Name = "tsbInbox";
            this.tsbInbox.Size = new System.Drawing.Size(36, 36);
            this.tsbInbox.Text = "Process Inbox";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(15, 25);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = HIPAAEligibilityResponder.Properties.Resources.Tools;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton2.Text = "toolStripButton2";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton3.Text = "tsbHelp";
            this.toolStripButton3.ToolTipText = "Help";
            this.toolStripButton3.Click += new System.EventHandler(this.TsbHelp_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "View Manual";
            this.toolStripButton1.Click += new System.EventHandler(this.ToolStripButton1_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 39);
            // 
            // tsbInfo
            // 
            this.tsbInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsbInfo.Image")));
            this.tsbInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInfo.Name = "tsbInfo";
            this.tsbInfo.Size = new System.Drawing.Size(36, 36);
            this.tsbInfo.Text = "tsbInfoBar";
            this.tsbInfo.ToolTipText = "Close Info Bar";
            this.tsbInfo.Click += new System.EventHandler(this.TsbInfoBar_Click);
            // 
            // Workplace
            // 
            this.Workplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Workplace.Image = ((System.Drawing.Image)(resources.GetObject("Workplace.Image")));
            this.Workplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Workplace.Name = "Workplace";
            this.Workplace.Size = new System.Drawing.Size(36, 36);
            this.Workplace.Text = "toolStripButton2";
            this.Workplace.ToolTipText = "Open Workplace";
            this.Workplace.Click += new System.EventHandler(this.Workplace_Click);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCount.Location = new System.Drawing.Point(14, 46);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(47, 13);
            this.lblCount.TabIndex = 0;
            this.lblCount.Text = "Records";
            // 
            // txtRecordsCount
            // 
            this.txtRecordsCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRecordsCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRecordsCount.Location = new System.Drawing.Point(66, 42);
            this.txtRecordsCount.Name = "txtRecordsCount";
            this.txtRecordsCount.ReadOnly = true;
            this.txtRecordsCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtRecordsCount.Size = new System.Drawing.Size(69, 21);
            this.txtRecordsCount.TabIndex = 1;
            // 
            // btnRun
            // 
            this.btnRun.Enabled = false;
            this.btnRun.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnRun.Image = HIPAAEligibilityResponder.Properties.Resources.Run;
            this.btnRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRun.Location = new System.Drawing.Point(11, 217);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(126, 40);
            this.btnRun.TabIndex = 2;
            this.btnRun.Text = "Run";
            this.btnRun.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.BtnRun_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnExit.Location = new System.Drawing.Point(19, 412);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(100, 30);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.BtnExit_Click);
            // 
            // panelInfo
            // 
            this.panelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfo.Controls.Add(this.cbxData);
            this.panelInfo.Controls.Add(this.groupBox3);
            this.panelInfo.Controls.Add(this.chkCompliance);
            this.panelInfo.Controls.Add(this.groupBox1);
            this.panelInfo.Controls.Add(this.btnExit);
            this.panelInfo.Controls.Add(this.btnRun);
            this.panelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.panelInfo.Location = new System.Drawing.Point(0, 63);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(149, 464);
            this.panelInfo.TabIndex = 7;
            // 
            // cbxData
            // 
            this.cbxData.AutoSize = true;
            this.cbxData.Checked = true;
            this.cbxData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxData.Location = new System.Drawing.Point(7, 87);
            this.cbxData.Name = "cbxData";
            this.cbxData.Size = new System.Drawing.Size(95, 20);
            this.cbxData.TabIndex = 9;
            this.cbxData.Text = "Import Data";
            this.cbxData.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblFileCount);
            this.groupBox3.Controls.Add(this.txtFilesCount);
            this.groupBox3.Controls.Add(this.lblCount);
            this.groupBox3.Controls.Add(this.txtRecordsCount);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox3.Location = new System.Drawing.Point(2, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(143, 73);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Counter";
            // 
            // lblFileCount
            // 
            this.lblFileCount.AutoSize = true;
            this.lblFileCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFileCount.Location = new System.Drawing.Point(14, 18);
            this.lblFileCount.Name = "lblFileCount";
            this.lblFileCount.Size = new System.Drawing.Size(28, 13);
            this.lblFileCount.TabIndex = 6;
            this.lblFileCount.Text = "Files";
            // 
            // txtFilesCount
            // 
            this.txtFilesCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFilesCount.Location = new System.Drawing.Point(66, 14);
            this.txtFilesCount.Name = "txtFilesCount";
            this.txtFilesCount.ReadOnly = true;
            this.txtFilesCount.Size = new System.Drawing.Size(69, 20);
            this.txtFilesCount.TabIndex = 7;
            this.txtFilesCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkCompliance
            // 
            this.chkCompliance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkCompliance.Location = new System.Drawing.Point(7, 172);
            this.chkCompliance.Name = "chkCompliance";
            this.chkCompliance.Size = new System.Drawing.Size(136, 39);
            this.chkCompliance.TabIndex = 5;
            this.chkCompliance.Text = "Run with compliance check";
            this.chkCompliance.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdbAuto);
            this.groupBox1.Controls.Add(this.rdbManual);
            this.groupBox1.Location = new System.Drawing.Point(3, 107);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(142, 59);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // rdbAuto
            // 
            this.rdbAuto.AutoSize = true;
            this.rdbAuto.BackColor = System.Drawing.Color.Transparent;
            this.rdbAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.rdbAuto.Location = new System.Drawing.Point(4, 36);
            this.rdbAuto.Name = "rdbAuto";
            this.rdbAuto.Size = new System.Drawing.Size(137, 20);
            this.rdbAuto.TabIndex = 2;
            this.rdbAuto.TabStop = true;
            this.rdbAuto.Text = "Automatic Process";
            this.rdbAuto.UseVisualStyleBackColor = false;
            this.rdbAuto.CheckedChanged += new System.EventHandler(this.RdbAuto_CheckedChanged);
            // 
            // rdbManual
            // 
            this.rdbManual.AutoSize = true;
            this.rdbManual.BackColor = System.Drawing.Color.Transparent;
            this.rdbManual.Checked = true;
            this.rdbManual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbManual.Location = new System.Drawing.Point(4, 10);
            this.rdbManual.Name = "rdbManual";
            this.rdbManual.Size = new System.Drawing.Size(122, 20);
            this.rdbManual.TabIndex = 0;
            this.rdbManual.TabStop = true;
            this.rdbManual.Text = "Manual Process";
            this.rdbManual.UseVisualStyleBackColor = false;
            this.rdbManual.CheckedChanged += new System.EventHandler(this.RdbManual_CheckedChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLblFileName,
            this.tsLblFileStatus,
            this.tsProgressBar,
            this.toolStripStatusLabel3,
            this.tsbImgValidation});
            this.statusStrip1.Location = new System.Drawing.Point(0, 530);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(1022, 29);
            this.statusStrip1.Stretch = false;
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsLblFileName
            // 
            this.tsLblFileName.AutoSize = false;
            this.tsLblFileName.Name = "tsLblFileName";
            this.tsLblFileName.Size = new System.Drawing.Size(300, 24);
            this.tsLblFileName.Text = "File Name :";
            this.tsLblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsLblFileName.Visible = false;
            // 
            // tsLblFileStatus
            // 
            this.tsLblFileStatus.Name = "tsLblFileStatus";
            this.tsLblFileStatus.Size = new System.Drawing.Size(82, 24);
            this.tsLblFileStatus.Text = "tsLblFileStatus";
            this.tsLblFileStatus.Visible = false;
            // 
            // tsProgressBar
            // 
            this.tsProgressBar.Name = "tsProgressBar";
            this.tsProgressBar.Size = new System.Drawing.Size(200, 23);
            this.tsProgressBar.Visible = false;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(973, 24);
            this.toolStripStatusLabel3.Spring = true;
            this.toolStripStatusLabel3.Text = "Update";
            this.toolStripStatusLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tsbImgValidation
            // 
            this.tsbImgValidation.BackColor = System.Drawing.SystemColors.Control;
            this.tsbImgValidation.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.tsbImgValidation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbImgValidation.Image = HIPAAEligibilityResponder.Properties.Resources.Info;
            this.tsbImgValidation.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.tsbImgValidation.Name = "tsbImgValidation";
            this.tsbImgValidation.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsbImgValidation.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.tsbImgValidation.Size = new System.Drawing.Size(29, 24);
            this.tsbImgValidation.Text = "img";
            this.tsbImgValidation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TsbImgValidation_MouseUp);
            // 
            // openFileDlg
            // 
            this.openFileDlg.FileName = "openFileDialog1";
            // 
            // selectPrinterDlg
            // 
            this.selectPrinterDlg.UseEXDialog = true;
            // 
            // imgLstVerif
            // 
            this.imgLstVerif.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstVerif.ImageStream")));
            this.imgLstVerif.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstVerif.Images.SetKeyName(0, "no");
            this.imgLstVerif.Images.SetKeyName(1, "yes");
            this.imgLstVerif.Images.SetKeyName(2, "yes_notActivated");
            this.imgLstVerif.Images.SetKeyName(3, "trial");
            // 
            // cmsFeatures
            // 
            this.cmsFeatures.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsFeatures.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.featuresAndLicensesToolStripMenuItem1});
            this.cmsFeatures.Name = "contextMenuStrip1";
            this.cmsFeatures.Size = new System.Drawing.Size(189, 26);
            this.cmsFeatures.Text = "Features and Licenses";
            // 
            // featuresAndLicensesToolStripMenuItem1
            // 
            this.featuresAndLicensesToolStripMenuItem1.Name = "featuresAndLicensesToolStripMenuItem1";
            this.featuresAndLicensesToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.featuresAndLicensesToolStripMenuItem1.Text = "Features and Licenses";
            this.featuresAndLicensesToolStripMenuItem1.Click += new System.EventHandler(this.FeaturesAndLicensesToolStripMenuItem_Click);
            // 
            // databaseSchemaToolStripMenuItem
            // 
            this.databaseSchemaToolStripMenuItem.Name = "databaseSchemaToolStripMenuItem";
            this.databaseSchemaToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
            this.databaseSchemaToolStripMenuItem.Text = "Database Schema";
            this.databaseSchemaToolStripMenuItem.Click += new System.EventHandler(this.databaseSchemaToolStripMenuItem_Click);
            // 
            // frm270
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackgroundImage = HIPAAEligibilityResponder.Properties.Resources.Eligibility_Responder_300;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(1022, 559);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.MenuMain);
            this.Controls.Add(this.panelInfo);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm270";
            this.Text = "HIPAA Eligibility Responder";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm270_FormClosing);
            this.Load += new System.EventHandler(this.Frm270_Load);
            this.ResizeEnd += new System.EventHandler(this.frm270_ResizeEnd);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Frm270_HelpRequested);
            this.MenuMain.ResumeLayout(false);
            this.MenuMain.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.cmsFeatures.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MenuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eDIEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem companySetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pathSetupToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTipFileName;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbRun;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbEdiEditor;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.Label lblCount;
        public System.Windows.Forms.TextBox txtRecordsCount;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpDocumentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckForUpdates;
        private System.Windows.Forms.ToolStripMenuItem reportAnIssueToolStripMenuItem;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripButton tsbInfo;
        private System.Windows.Forms.ToolStripMenuItem codeSetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuDataExport;
        private System.Windows.Forms.ToolStripMenuItem mnuExport;
        private System.Windows.Forms.ToolStripMenuItem mnuExportedEligibilitys;
        private System.Windows.Forms.ToolStripMenuItem mnuCreateTables;
        internal System.Windows.Forms.ToolStripStatusLabel tsLblFileName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdbManual;
        private System.Windows.Forms.ToolStripMenuItem openSampleFilesToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        private System.Windows.Forms.ToolStripMenuItem eDIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewLogToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkCompliance;
        private System.Windows.Forms.ToolStripMenuItem openDirectoryToolStripMenuItem;
        private System.Windows.Forms.TextBox txtFilesCount;
        private System.Windows.Forms.Label lblFileCount;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.FolderBrowserDialog fbDialog;
        private System.Windows.Forms.ToolStripMenuItem projectHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsbGetFiles;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem selectPrinterToolStripMenuItem;
        private System.Windows.Forms.PrintDialog selectPrinterDlg;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem deIdentifyUtilityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem featuresAndLicensesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton tsbInbox;
        private System.Windows.Forms.ToolStripMenuItem mnuExportedResponse;
        private System.Windows.Forms.ToolStripMenuItem fieldMappingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem delimitersSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tsLblFileStatus;
        private System.Windows.Forms.ToolStripProgressBar tsProgressBar;
        private System.Windows.Forms.RadioButton rdbAuto;
        private System.Windows.Forms.ToolStripMenuItem statisticsToolStripMenuItem;
        private System.Windows.Forms.ImageList imgLstVerif;
        private System.Windows.Forms.ToolStripStatusLabel tsbImgValidation;
        private System.Windows.Forms.ContextMenuStrip cmsFeatures;
        private System.Windows.Forms.ToolStripMenuItem featuresAndLicensesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem storedEligibilityResponsesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem storedCoveredHealthPlansToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importCoveredBenefitsFromExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsManagerToolStripMenuItem;
        private System.Windows.Forms.CheckBox cbxData;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton Workplace;
        private System.Windows.Forms.ToolStripMenuItem databaseArchivingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseArchivingSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem memberSearchConditionSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseSchemaToolStripMenuItem;
    }
}
