/*
 * Shows eligibility requests held in HandlerEligibility.colEBI in a grid and lets the operator act
 * on the selected request. From a row the operator can open the response dialog, build a 271
 * response file, check the member in the database, preview a report, move the processed input file
 * and send the response. ShowGrid starts the flow for a file. The Query Settings panel can instead
 * reload colEBI from the database one page at a time, tracked by _offsetRecords, _limit and
 * _previousIDs. The Create Response File handler or ViewResponses creates clsCreate271, and the
 * move and send handlers use that instance afterwards, so their buttons stay disabled until one of
 * those has run.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using DynamicArrayNamespace;
using HIPAAUtilities;
using HIPAAUtilities.CreateFiles;
using HIPAAUtilities.Database;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder;
using HIPAAEligibilityResponder.Classes;
using HIPAABase.Messages;


namespace HIPAAEligibilityResponder
{
    /// <summary>
    /// User control that binds the shared eligibility item collection to dgvResults and runs the
    /// response workflow steps against the selected row.
    /// </summary>
    public class CntrlManualProcess : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Name of the input file without its path. It is passed to the response writer, the SQL
        /// export, the report and the response dialog.
        /// </summary>
        public string ShortFileName { get; private set; }
        /// <summary>
        /// Full path of the input file, used only when moving it to the processed folder.
        /// </summary>
        public string FileName { get; private set; }
        /// <summary>
        /// Registry wrapper, read for the StoreResponseToDB switch and handed to the print preview
        /// form.
        /// </summary>
        private readonly global::HIPAAEligibilityResponder.Classes.RegistryEligResponder _reg = Classes.RegistryEligResponder.GetRegistryWrapper();

        /// <summary>
        /// Created on the first report request and reused for later reports.
        /// </summary>
        private HIPAAUtilities.FrmHipaaPrintPreview frmPrintPreview;
        /// <summary>
        /// Passed by reference to LogEligibility.ShowProcessResults after a database member search.
        /// </summary>
        private HIPAAUtilities.FrmProcessResults _frmProcessResults;
        /// <summary>
        /// Comma-separated EligRequestIDs already loaded, for example "105, 104, ". It only grows
        /// until Apply changes resets it, and SQL Server queries use it to skip rows already shown.
        /// </summary>
        private string _previousIDs;
        /// <summary>
        /// Number of rows already paged past. It is 0 after Apply changes and grows by _limit on
        /// each Load More.
        /// </summary>
        private int _offsetRecords;
        /// <summary>
        /// Page size taken from the settings panel. A value of 0 or less drops all paging clauses
        /// from the query.
        /// </summary>
        private int _limit;

        /// <summary>
        /// Response builder shared between creating, moving and sending. It stays null until Create
        /// Response File or ViewResponses creates it.
        /// </summary>
        private Create271FileService clsCreate271;
        /// <summary>
        /// Member lookup helper, rebuilt on each Find Responses click around that click's database
        /// connection.
        /// </summary>
        private SqlToArrayCovered SQLCovered;
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates a new CntrlManualProcess instance.
        /// </summary>
        public CntrlManualProcess()
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        ///// Required designer variable.
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpResult;
		private System.Windows.Forms.Button btnSendFile;
        public System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnVEDIFile;
		private System.Windows.Forms.Button btnMvProcFile;
		private System.Windows.Forms.Button btnCrtRepFile;
		private System.Windows.Forms.Button btnStartRep;
        private System.Windows.Forms.DataGridView dgvResults;
		private System.Windows.Forms.Button btnReport;
        private Button btnFindResponses;
        private GroupBox grpSettings;
        private Button btnLoadMore;
        private CheckBox chkStatus;
        private Button btnApplyQuerySettings;
        private Label label1;
        private DateTimePicker dtpQueryEnd;
        private DateTimePicker dtpQueryStart;
        private CheckBox chkPeriod;
        private TextBox txtLimit;
        private CheckBox chkLimit;
        public Button btnLog;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpResult = new System.Windows.Forms.GroupBox();
            this.btnFindResponses = new System.Windows.Forms.Button();
            this.btnSendFile = new System.Windows.Forms.Button();
            this.btnLog = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnVEDIFile = new System.Windows.Forms.Button();
            this.btnMvProcFile = new System.Windows.Forms.Button();
            this.btnCrtRepFile = new System.Windows.Forms.Button();
            this.btnStartRep = new System.Windows.Forms.Button();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.btnReport = new System.Windows.Forms.Button();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.btnLoadMore = new System.Windows.Forms.Button();
            this.chkStatus = new System.Windows.Forms.CheckBox();
            this.btnApplyQuerySettings = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpQueryEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpQueryStart = new System.Windows.Forms.DateTimePicker();
            this.chkPeriod = new System.Windows.Forms.CheckBox();
            this.txtLimit = new System.Windows.Forms.TextBox();
            this.chkLimit = new System.Windows.Forms.CheckBox();
            this.grpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            this.grpSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpResult
            // 
            this.grpResult.Controls.Add(this.btnFindResponses);
            this.grpResult.Controls.Add(this.btnSendFile);
            this.grpResult.Controls.Add(this.btnLog);
            this.grpResult.Controls.Add(this.btnRefresh);
            this.grpResult.Controls.Add(this.btnVEDIFile);
            this.grpResult.Controls.Add(this.btnMvProcFile);
            this.grpResult.Controls.Add(this.btnCrtRepFile);
            this.grpResult.Controls.Add(this.btnStartRep);
            this.grpResult.Controls.Add(this.dgvResults);
            this.grpResult.Controls.Add(this.btnReport);
            this.grpResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpResult.ForeColor = System.Drawing.Color.Black;
            this.grpResult.Location = new System.Drawing.Point(0, 0);
            this.grpResult.Name = "grpResult";
            this.grpResult.Size = new System.Drawing.Size(1020, 433);
            this.grpResult.TabIndex = 9;
            this.grpResult.TabStop = false;
            this.grpResult.Text = "List of Eligibility Results";
            // 
            // btnFindResponses
            // 
            this.btnFindResponses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFindResponses.Enabled = false;
            this.btnFindResponses.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnFindResponses.Location = new System.Drawing.Point(130, 378);
            this.btnFindResponses.Name = "btnFindResponses";
            this.btnFindResponses.Size = new System.Drawing.Size(124, 41);
            this.btnFindResponses.TabIndex = 11;
            this.btnFindResponses.Text = "Find Responses in DB";
            this.btnFindResponses.UseVisualStyleBackColor = true;
            this.btnFindResponses.Click += new System.EventHandler(this.BtnFindResponses_Click);
            // 
            // btnSendFile
            // 
            this.btnSendFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSendFile.Enabled = false;
            this.btnSendFile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSendFile.Location = new System.Drawing.Point(750, 378);
            this.btnSendFile.Name = "btnSendFile";
            this.btnSendFile.Size = new System.Drawing.Size(124, 41);
            this.btnSendFile.TabIndex = 9;
            this.btnSendFile.Text = "Send Response File";
            this.btnSendFile.UseVisualStyleBackColor = true;
            this.btnSendFile.Click += new System.EventHandler(this.BtnSendFile_Click);
            // 
            // btnLog
            // 
            this.btnLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLog.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnLog.Location = new System.Drawing.Point(880, 378);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new System.Drawing.Size(52, 41);
            this.btnLog.TabIndex = 8;
            this.btnLog.Text = "Log";
            this.btnLog.UseVisualStyleBackColor = true;
            this.btnLog.Click += new System.EventHandler(this.btnLog_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Enabled = false;
            this.btnRefresh.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnRefresh.Location = new System.Drawing.Point(938, 378);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(74, 41);
            this.btnRefresh.TabIndex = 8;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefresh_Click);
            // 
            // btnVEDIFile
            // 
            this.btnVEDIFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnVEDIFile.Enabled = false;
            this.btnVEDIFile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnVEDIFile.Location = new System.Drawing.Point(626, 378);
            this.btnVEDIFile.Name = "btnVEDIFile";
            this.btnVEDIFile.Size = new System.Drawing.Size(124, 41);
            this.btnVEDIFile.TabIndex = 7;
            this.btnVEDIFile.Text = "View EDI File ";
            this.btnVEDIFile.UseVisualStyleBackColor = true;
            this.btnVEDIFile.Click += new System.EventHandler(this.BtnVEDIFile_Click);
            // 
            // btnMvProcFile
            // 
            this.btnMvProcFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMvProcFile.Enabled = false;
            this.btnMvProcFile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnMvProcFile.Location = new System.Drawing.Point(502, 378);
            this.btnMvProcFile.Name = "btnMvProcFile";
            this.btnMvProcFile.Size = new System.Drawing.Size(124, 41);
            this.btnMvProcFile.TabIndex = 6;
            this.btnMvProcFile.Text = "Move Processed File ";
            this.btnMvProcFile.UseVisualStyleBackColor = true;
            this.btnMvProcFile.Click += new System.EventHandler(this.BtnMvProcFile_Click);
            // 
            // btnCrtRepFile
            // 
            this.btnCrtRepFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCrtRepFile.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnCrtRepFile.Location = new System.Drawing.Point(254, 378);
            this.btnCrtRepFile.Name = "btnCrtRepFile";
            this.btnCrtRepFile.Size = new System.Drawing.Size(124, 41);
            this.btnCrtRepFile.TabIndex = 5;
            this.btnCrtRepFile.Text = "Create Response File ";
            this.btnCrtRepFile.UseVisualStyleBackColor = true;
            this.btnCrtRepFile.Click += new System.EventHandler(this.BtnCrtRepFile_Click);
            // 
            // btnStartRep
            // 
            this.btnStartRep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStartRep.Enabled = false;
            this.btnStartRep.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnStartRep.Location = new System.Drawing.Point(6, 378);
            this.btnStartRep.Name = "btnStartRep";
            this.btnStartRep.Size = new System.Drawing.Size(124, 41);
            this.btnStartRep.TabIndex = 4;
            this.btnStartRep.Text = "Start Responses";
            this.btnStartRep.UseVisualStyleBackColor = true;
            this.btnStartRep.Click += new System.EventHandler(this.BtnStartRep_Click);
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResults.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResults.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvResults.Location = new System.Drawing.Point(6, 19);
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvResults.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvResults.RowHeadersWidth = 72;
            this.dgvResults.Size = new System.Drawing.Size(1005, 330);
            this.dgvResults.TabIndex = 0;
            this.dgvResults.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvResults_CellClick);
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReport.Enabled = false;
            this.btnReport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnReport.Location = new System.Drawing.Point(378, 378);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(124, 41);
            this.btnReport.TabIndex = 10;
            this.btnReport.Text = "View Report";
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.BtnReport_Click);
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.btnLoadMore);
            this.grpSettings.Controls.Add(this.chkStatus);
            this.grpSettings.Controls.Add(this.btnApplyQuerySettings);
            this.grpSettings.Controls.Add(this.label1);
            this.grpSettings.Controls.Add(this.dtpQueryEnd);
            this.grpSettings.Controls.Add(this.dtpQueryStart);
            this.grpSettings.Controls.Add(this.chkPeriod);
            this.grpSettings.Controls.Add(this.txtLimit);
            this.grpSettings.Controls.Add(this.chkLimit);
            this.grpSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpSettings.Location = new System.Drawing.Point(0, 433);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(1020, 140);
            this.grpSettings.TabIndex = 12;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "Query Settings";
            // 
            // btnLoadMore
            // 
            this.btnLoadMore.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnLoadMore.Location = new System.Drawing.Point(656, 75);
            this.btnLoadMore.Name = "btnLoadMore";
            this.btnLoadMore.Size = new System.Drawing.Size(130, 30);
            this.btnLoadMore.TabIndex = 8;
            this.btnLoadMore.Text = "Load More Records";
            this.btnLoadMore.UseVisualStyleBackColor = true;
            this.btnLoadMore.Click += new System.EventHandler(this.btnLoadMore_Click);
            // 
            // chkStatus
            // 
            this.chkStatus.AutoSize = true;
            this.chkStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkStatus.Location = new System.Drawing.Point(12, 75);
            this.chkStatus.Name = "chkStatus";
            this.chkStatus.Size = new System.Drawing.Size(265, 20);
            this.chkStatus.TabIndex = 7;
            this.chkStatus.Text = "Show only records which are not sent yet";
            this.chkStatus.UseVisualStyleBackColor = true;
            // 
            // btnApplyQuerySettings
            // 
            this.btnApplyQuerySettings.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnApplyQuerySettings.Location = new System.Drawing.Point(520, 75);
            this.btnApplyQuerySettings.Name = "btnApplyQuerySettings";
            this.btnApplyQuerySettings.Size = new System.Drawing.Size(130, 30);
            this.btnApplyQuerySettings.TabIndex = 6;
            this.btnApplyQuerySettings.Text = "Apply changes";
            this.btnApplyQuerySettings.UseVisualStyleBackColor = true;
            this.btnApplyQuerySettings.Click += new System.EventHandler(this.btnApplyQuerySettings_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(406, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "to";
            // 
            // dtpQueryEnd
            // 
            this.dtpQueryEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dtpQueryEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpQueryEnd.Location = new System.Drawing.Point(431, 47);
            this.dtpQueryEnd.Name = "dtpQueryEnd";
            this.dtpQueryEnd.Size = new System.Drawing.Size(100, 22);
            this.dtpQueryEnd.TabIndex = 4;
            // 
            // dtpQueryStart
            // 
            this.dtpQueryStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dtpQueryStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpQueryStart.Location = new System.Drawing.Point(300, 47);
            this.dtpQueryStart.Name = "dtpQueryStart";
            this.dtpQueryStart.Size = new System.Drawing.Size(100, 22);
            this.dtpQueryStart.TabIndex = 3;
            // 
            // chkPeriod
            // 
            this.chkPeriod.AutoSize = true;
            this.chkPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkPeriod.Location = new System.Drawing.Point(12, 49);
            this.chkPeriod.Name = "chkPeriod";
            this.chkPeriod.Size = new System.Drawing.Size(289, 20);
            this.chkPeriod.TabIndex = 2;
            this.chkPeriod.Text = "Show records created during the period from";
            this.chkPeriod.UseVisualStyleBackColor = true;
            // 
            // txtLimit
            // 
            this.txtLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtLimit.Location = new System.Drawing.Point(300, 19);
            this.txtLimit.Name = "txtLimit";
            this.txtLimit.Size = new System.Drawing.Size(100, 22);
            this.txtLimit.TabIndex = 1;
            // 
            // chkLimit
            // 
            this.chkLimit.AutoSize = true;
            this.chkLimit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkLimit.Location = new System.Drawing.Point(12, 20);
            this.chkLimit.Name = "chkLimit";
            this.chkLimit.Size = new System.Drawing.Size(277, 20);
            this.chkLimit.TabIndex = 0;
            this.chkLimit.Text = "Limit quantity of records to show at once to ";
            this.chkLimit.UseVisualStyleBackColor = true;
            // 
            // CntrlManualProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpResult);
            this.Controls.Add(this.grpSettings);
            this.Name = "CntrlManualProcess";
            this.Size = new System.Drawing.Size(1020, 573);
            this.grpResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Entry point called with the input file. It stores the names, renders colEBI and sets
        /// which buttons are enabled for a freshly loaded file.
        /// </summary>
        public void ShowGrid(string fileName, string shortFileName)
        {
            FileName = fileName;
            ShortFileName = shortFileName;
            // ShowRequest enables btnFindResponses unconditionally, so the license check on the
            // next lines must run after it to take effect.
            ShowRequest();
            btnStartRep.Enabled = true;
            btnFindResponses.Enabled = Program.License.DatabaseIsLicensed;
            btnRefresh.Enabled = true;
            btnCrtRepFile.Enabled = true;
            btnReport.Enabled = false;
            // Report and move stay off until a response file has been created for this load.
            btnMvProcFile.Enabled = false;
        }

        /// <summary>
        /// Opens the response dialog for the first selected row.
        /// </summary>
        private void BtnStartRep_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvResults.SelectedRows == null || dgvResults.SelectedRows.Count == 0)
                {
                    HIPAAMessageBox.ShowError("You have not any rows selected. Please select and try again!", string.Empty);
                    return;
                }
                else
                {
                    // Grid rows are 0-based while colEBI keys start at 1, so the first row maps to
                    // key 1.
                    ViewResponses(dgvResults.SelectedRows[0].Index + 1);
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void BtnCrtRepFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the log so the compliance results shown later contain only this run's
                // events.
                LogEligibility.Instance.Wipe();
                if (dgvResults.SelectedRows == null || dgvResults.SelectedRows.Count == 0)
                {
                    HIPAAMessageBox.ShowError("You have not any rows selected. Please select and try again!", string.Empty);
                }
                else
                {
                    clsCreate271 = new Create271FileService();
                    // Converts the selected 0-based row index to its 1-based colEBI key.
                    var i = dgvResults.SelectedRows[0].Index + 1;

                    // Works on a parsed copy of the stored item. Changes reach colEBI only through
                    // the write-back below.
                    var itemDa = new DynamicArray(HandlerEligibility.colEBI[i]);
                    // Builds the response content first, because the flags set next depend on its
                    // outcome in field 100 and in ResultString.
                    clsCreate271.CreateAutoresponse(itemDa, true);

                    // Field 120 values 1 and 2 hold the member-found and benefits-found flags as
                    // "1", "0" or empty. ShowRequest turns them into status text.
                    itemDa.Value(120, 1).StringValue = string.Empty;
                    itemDa.Value(120, 2).StringValue = string.Empty;
                    
                    // If field 100 has any values, both flags become "0". Otherwise the member
                    // counts as found, and the benefits flag depends on the builder's result text.
                    // For example, a result containing "No benefits found for this member" gives
                    // "1" and "0", which displays as "Member Found, Benefits Not Found".
                    if (itemDa.Field(100).count > 0)
                    {
                        itemDa.Value(120, 1).StringValue = "0";
                        itemDa.Value(120, 2).StringValue = "0";
                    }
                    else
                    {
                        itemDa.Value(120, 1).StringValue = "1";
                        if (clsCreate271.ResultString.Contains("No benefits found for this member"))
                        {
                            itemDa.Value(120, 2).StringValue = "0";
                        }
                        else
                        {
                            itemDa.Value(120, 2).StringValue = "1";
                        }
                    }

                    // Stores the updated flags back under the same key so the grid refresh at the
                    // end shows them.
                    HandlerEligibility.colEBI[i] = itemDa.StringValue;

                    // If wrap-up fails, the handler returns without enabling the view, move or
                    // report buttons.
                    if (clsCreate271.WrapUpAutoresponse())
                    {
                        if (!clsCreate271.CheckOutbox())
                        {
                            LogEligibility.Instance.LogEvent("\tResponse File was not created.");
                            return;
                        }

                        // Create File Output
                        var strOutFile = string.Empty;
                        // strOutFile stays empty when writing fails. The database export below
                        // still runs in that case, and the empty check comes after it.
                        if (clsCreate271.WriteToFile(ShortFileName, string.Empty))
                        {
                            strOutFile = Create271FileService.StrOutfile;
                        }

                        // The export runs only when the registry value exists and parses as true.
                        // A value that is not "True" or "False" makes bool.Parse throw, and the
                        // outer catch logs it.
                        if (_reg["StoreResponseToDB"] != null
                            && bool.Parse(_reg["StoreResponseToDB"].ToString()))
                        {
                            var sqlExport271 = new SQLExport271();
                            if (sqlExport271.Initialize())
                            {
                                sqlExport271.ShortFileName = ShortFileName;
                                // The header must be written before the response record, and
                                // Finish comes last.
                                sqlExport271.WriteHeader(itemDa, ShortFileName);
                                sqlExport271.WriteSQLResponseRecord(itemDa, false, true);
                                sqlExport271.Finish();
                            }
                        }

                        // Stops here, before the compliance check and the buttons, when no output
                        // file name came back from WriteToFile.
                        if (strOutFile == string.Empty)
                        {
                            LogEligibility.Instance.LogEvent("\tResponse File was not created.");
                            return;
                        }
                        LogEligibility.Instance.LogEvent("\tResponse file " + clsCreate271.ShortFileName + " was created.");
                    }
                    else
                    {
                        return;
                    }

                    // Runs only when EDI exchange is in use. The compliance result decides whether
                    // Send Response File becomes available.
                    if (EDI_Exchange.Classes.EdiExchange.EdiExchangeIsUsed)
                    {
                        var complianceCheck = new EDI_Exchange.Classes.ComplianceCheck(LogEligibility.Instance);
                        btnSendFile.Enabled = complianceCheck.ProcessOutgoingFile(Create271FileService.StrOutfile, out var filesWereCopied);
                        // The log window opens only when the compliance check reports that files
                        // were copied.
                        if (filesWereCopied)
                        {
                            //Show the results if any
                            using (var frmProcessResults = new FrmProcessResults())
                            {
                                frmProcessResults.txtProcessResults.Text = LogEligibility.Instance.ItemLogStringValue();
                                frmProcessResults.ShowDialog();
                            }
                        }
                    }

                    // Here we show an option to launch the file
                    if (HIPAAMessageBox.ShowConfirmation("The file " + Create271FileService.StrOutfile + " has been created.  Do you want to see it?", "Response File", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Commands270.ShowEdiEditor(this);
                    }

                    // After a successful create, viewing, moving and reporting become available.
                    btnVEDIFile.Enabled = true;
                    btnMvProcFile.Enabled = true;
                    btnReport.Enabled = true;
                    // Re-renders the grid so the new eligibility status text shows.
                    ShowRequest();
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Moves the input file to the processed folder with the builder from an earlier create or
        /// view step.
        /// </summary>
        private void BtnMvProcFile_Click(object sender, EventArgs e)
        {
            try
            {
                var strOriginalFileName = FileName;
                // The path is passed by reference, and its value after the call is what the
                // confirmation message shows. The button is turned off only when the move reports
                // success.
                if (clsCreate271.Move_Processed_File(ref strOriginalFileName, ShortFileName, string.Empty))
                {
                    HIPAAMessageBox.ShowInformation("File " + ShortFileName + " moved to Processed Folder." + Environment.NewLine + strOriginalFileName, string.Empty);
                    btnMvProcFile.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Builds a print preview of all items in colEBI using the 271 print layout.
        /// </summary>
        private void BtnReport_Click(object sender, EventArgs e)
        {
            try
            {
                bool PrintersAreInstalled = true;
                if (frmPrintPreview == null)
                {
                    frmPrintPreview = new HIPAAUtilities.FrmHipaaPrintPreview(LogEligibility.Instance,
                                                                              _reg,
                                                                              string.Empty,
                                                                              true,
                                                                              false);
                    // PrintersAreInstalled is cleared only on the call that creates the preview
                    // form, which decides whether the warning below can appear.
                    PrintersAreInstalled = false;
                }
                var printForm271 = new PrintForm271(ShortFileName);
                printForm271.SetRecordSet(HandlerEligibility.colEBI);
                // A new PrintDocument on each call means the BeginPrint and PrintPage handlers
                // attached below are never added twice to the same document.
                frmPrintPreview.Document = new PrintDocument();
                if (frmPrintPreview.Document != null)
                {
                    frmPrintPreview.Document.BeginPrint += printForm271.BeginPrint;
                    frmPrintPreview.Document.PrintPage += printForm271.PrintPage;
                    frmPrintPreview.ShowDialog(this);
                }
                else if (PrintersAreInstalled)
                {
                    HIPAAMessageBox.ShowWarning("No printers installed!", string.Empty);
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }

        private void BtnVEDIFile_Click(object sender, EventArgs e)
        {
            Commands270.ShowEdiEditor(this);
        }

        /// <summary>
        /// Sends the last created response file. Nothing happens when EDI exchange is not in use.
        /// </summary>
        private void BtnSendFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (!EDI_Exchange.Classes.EdiExchange.EdiExchangeIsUsed)
                {
                    return;
                }
                if (clsCreate271.SendFileResponse())
                {
                    // StrOutfile is static on Create271FileService, so the message names the most
                    // recently written response file.
                    HIPAAMessageBox.ShowInformation("File " + Create271FileService.StrOutfile + " was sent successfully!", string.Empty);
                }
                else
                {
                    HIPAAMessageBox.ShowWarning("File " + Create271FileService.StrOutfile + " was not sent", String.Empty);
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Defines the nine grid columns. ShowRequest fills cells by index, so their order here
        /// must match it: 0 payer through 6 status, 7 transaction id and 8 trading partner id.
        /// </summary>
        private void InitializeGrid()
        {

            dgvResults.Font = new Font(this.Font, FontStyle.Bold);

            dgvResults.Columns.Add("Payer", "Payer");
            dgvResults.Columns.Add("Provider", "Provider");
            dgvResults.Columns.Add("Subscriber", "Subscriber");
            dgvResults.Columns.Add("Dependent", "Dependent");
            dgvResults.Columns.Add("SubscriberID", "Subscriber ID");
            dgvResults.Columns.Add("ServiceTypeCode", "Service Type Code");
            dgvResults.Columns.Add("EligibilityStatus", "Eligibility Status");
            dgvResults.Columns.Add("TransactionId", "Transaction Id");
            dgvResults.Columns.Add("TradingPartnerID", "Trading Partner ID");

            // The last two columns stay hidden. They carry the IDs that btnLog_Click reads by
            // column name.
            dgvResults.Columns[7].Visible = false;
            dgvResults.Columns[8].Visible = false;

            // Colors every visible column blue in one chained assignment.
            dgvResults.Columns[0].DefaultCellStyle.ForeColor = dgvResults.Columns[1].DefaultCellStyle.ForeColor = dgvResults.Columns[2].DefaultCellStyle.ForeColor = dgvResults.Columns[3].DefaultCellStyle.ForeColor = dgvResults.Columns[4].DefaultCellStyle.ForeColor = dgvResults.Columns[5].DefaultCellStyle.ForeColor = dgvResults.Columns[6].DefaultCellStyle.ForeColor = Color.Blue;

            dgvResults.Columns[0].Width = 220;
            dgvResults.Columns[2].Width = 250;
            dgvResults.Columns[1].Width = dgvResults.Columns[3].Width = dgvResults.Columns[4].Width = dgvResults.Columns[5].Width = dgvResults.Columns[6].Width = 250;

        }

        /// <summary>
        /// Opens the response dialog for the colEBI entry whose 1-based key is index.
        /// </summary>
        private void ViewResponses(int index)
        {
            try
            {
                // Creates the shared builder on demand, so Move and Send can run after viewing
                // alone.
                if (clsCreate271 == null)
                {
                    clsCreate271 = new Create271FileService();
                }

                // Sets the handler's current key and parsed item before the modal dialog opens.
                HandlerEligibility.CurrentID = index;
                HandlerEligibility.CurrentItem = new DynamicArray(HandlerEligibility.colEBI[HandlerEligibility.CurrentID]);

                var frmResponse271 = new Frm271CreateResponse(ShortFileName, false);
                frmResponse271.ShowDialog(this);

                // Rebuilds the grid after the dialog closes so it reflects colEBI as it now
                // stands.
                ShowRequest();

                // Checks the Subscriber ID cell of the first grid row, not of the selected row. A
                // null cell value makes ToString throw, and the catch below logs it.
                if (dgvResults.Rows[0].Cells[4].Value.ToString() != "")
                {
                    btnCrtRepFile.Enabled = true;
                    btnReport.Enabled = true;

                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Handles double-clicks. Row index -1 is the column header and is ignored. Other rows are
        /// shifted to 1-based keys like the Start Responses button.
        /// </summary>
        private void DgvResults_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                else
                {
                    ViewResponses(e.RowIndex + 1);
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                ShowRequest();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Rebuilds all grid rows from colEBI.Values in collection order. It creates the columns on
        /// the first call only.
        /// </summary>
        public void ShowRequest()
        {
            if (dgvResults.Columns.Count == 0)
            {
                InitializeGrid();
            }
            // One DynamicArray is reused for every item by reassigning its StringValue, so no
            // values carry over between rows.
            var itemDA = new DynamicArray();
            try
            {
                dgvResults.Rows.Clear();

                FrmDelimiters.GetES();
                foreach (string item in HandlerEligibility.colEBI.Values)
                {
                    // Rows.Add returns the new row's index, which the cell assignments below use.
                    int i = dgvResults.Rows.Add();
                    itemDA.StringValue = item;

                    dgvResults.Rows[i].Cells[0].Value = itemDA.Value(20, 1).StringValue;
                    dgvResults.Rows[i].Cells[1].Value = itemDA.Value(28, 1).StringValue;
                    // A name is shown only when both of its parts are present, as "LAST, FIRST".
                    // If either part is empty, the cell stays blank.
                    if (!String.IsNullOrEmpty(itemDA.Value(43, 1).StringValue) && !String.IsNullOrEmpty(itemDA.Value(43, 2).StringValue))
                    {
                        dgvResults.Rows[i].Cells[2].Value = itemDA.Value(43, 1).StringValue + ", " + itemDA.Value(43, 2).StringValue;
                    }                    
                    if (!String.IsNullOrEmpty(itemDA.Value(75, 1).StringValue) && !String.IsNullOrEmpty(itemDA.Value(75, 2).StringValue))
                    {
                        dgvResults.Rows[i].Cells[3].Value = itemDA.Value(75, 1).StringValue + ", " + itemDA.Value(75, 2).StringValue;
                    }
                    // The Subscriber ID column comes from value 6 of field 43, the same field as
                    // the subscriber name.
                    dgvResults.Rows[i].Cells[4].Value = itemDA.Value(43, 6).StringValue;
                    // Replaces the Unidata SVM and TM delimiters with colons, so several service
                    // type codes show as one string such as "30:1".
                    dgvResults.Rows[i].Cells[5].Value = itemDA.Field(65).StringValue.Replace(Unidata.SVM, ":").Replace(Unidata.TM, ":");
                    dgvResults.Rows[i].Cells[6].Value = string.Empty;
                    // Builds the status text from the two field 120 flags. For example, "1" with
                    // empty benefits gives "Member Found". Empty or other values leave the cell
                    // blank. "Member Not Found" gets a suffix only when the benefits flag is "0".
                    if (itemDA.Value(120, 1).StringValue == "1")
                    {
                        dgvResults.Rows[i].Cells[6].Value = "Member Found";
                        if (itemDA.Value(120, 2).StringValue == "1")
                        {
                            dgvResults.Rows[i].Cells[6].Value += ", Benefits Found";
                        }
                        else if (itemDA.Value(120, 2).StringValue == "0")
                        {
                            dgvResults.Rows[i].Cells[6].Value += ", Benefits Not Found";
                        }
                    }
                    else if (itemDA.Value(120, 1).StringValue == "0")
                    {
                        dgvResults.Rows[i].Cells[6].Value = "Member Not Found";
                        if (itemDA.Value(120, 2).StringValue == "0")
                        {
                            dgvResults.Rows[i].Cells[6].Value += ", Benefits Not Found";
                        }
                    }
                    // Hidden columns hold fields 12 and 2 for the transaction-log lookup.
                    dgvResults.Rows[i].Cells[7].Value = itemDA.Field(12);
                    dgvResults.Rows[i].Cells[8].Value = itemDA.Field(2);
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
                HIPAAMessageBox.ShowError(ex.Message, string.Empty);
            }
            // These buttons are enabled after every render, including one that failed partway.
            btnFindResponses.Enabled = true;
            btnCrtRepFile.Enabled = true;
        }
        
        /// <summary>
        /// Looks up the selected request's member in the licensed database and records only the
        /// member-found flag.
        /// </summary>
        private void BtnFindResponses_Click(object sender, EventArgs e)
        {
            LogEligibility.Instance.Wipe();
            
            if (dgvResults.SelectedRows == null || dgvResults.SelectedRows.Count == 0)
            {
                HIPAAMessageBox.ShowError("You have not any rows selected. Please select and try again!", string.Empty);
                return;
            }

            var databaseEligibility = new DatabaseEligibility();
            try
            {
                // Returns quietly if the connection cannot be opened. The finally block still
                // calls CloseConnection.
                if (!databaseEligibility.OpenDataConnection(false))
                {
                    return;
                }
                
                LogUtil.NewLogItem();

                SQLCovered = new SqlToArrayCovered(databaseEligibility);

                // The log uses the 0-based row before it is converted. Selecting the first row
                // logs "Request 0", and the later lines say "Request 1" because the pre-increment
                // below turns it into the colEBI key.
                int currentRow = dgvResults.SelectedRows[0].Index;

                LogEligibility.Instance.LogEvent($"Request {currentRow}");

                var itemDa = new DynamicArray(HandlerEligibility.colEBI[++currentRow]);

                // Both flags are cleared but only the member flag is set again. The benefits flag
                // stays empty, so the grid shows "Member Found" or "Member Not Found" with no
                // benefits suffix.
                itemDa.Value(120, 1).StringValue = string.Empty;
                itemDa.Value(120, 2).StringValue = string.Empty;
                CoveredMemberSearchParams searchParameters = new CoveredMemberSearchParams(itemDa);
                if (SQLCovered.FindMember(itemDa, searchParameters, true) == CoveredMembersSearchResults.Success)
                {
                    itemDa.Value(120, 1).StringValue = "1";
                    LogEligibility.Instance.LogEvent($"Request {currentRow}:\tMember with ID {searchParameters.MemberID} was found");
                }
                else
                {
                    itemDa.Value(120, 1).StringValue = "0";
                    LogEligibility.Instance.LogEvent($"Request {currentRow}:\tMember was not found with ID {searchParameters.MemberID}");
                }

                // Writes the updated flags back under the 1-based key so ShowRequest picks them
                // up.
                HandlerEligibility.colEBI[currentRow] = itemDa.StringValue;
                
                LogEligibility.Instance.ShowProcessResults(ref _frmProcessResults);

                ShowRequest();
                btnReport.Enabled = true;
                return;
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
                return;
            }
            finally
            {
                databaseEligibility.CloseConnection();
            }
        }
        
        /// <summary>
        /// Builds the SELECT for one page of EligRequestIDs, newest first, using the settings panel
        /// options and the dialect of the connected server. It returns null after showing an error.
        /// </summary>
        private string GenerateSelectRequestHeaderIdsQuery(DatabaseEligibility db)
        {
            try
            {
                // When Limit is checked, text that is not a number leaves _limit at 0, which
                // removes all paging. When it is unchecked, the page size is 20.
                if (chkLimit.Checked)
                {
                    int.TryParse(txtLimit.Text, out _limit);
                }
                else
                {
                    _limit = 20;
                }   
                   
                // Only SQL Server gets a TOP clause. For example, a limit of 20 gives "SELECT TOP
                // 20  EligRequestID FROM ...".
                string topPhrase = db.ServerType.Contains("SQL Server") ? (_limit > 0 ? "TOP " + _limit.ToString() + " " : "") : "";
                string query = "SELECT " + topPhrase + " EligRequestID FROM EDI_EligRequestHeader";
                bool isWhere = false;

                //do not reload the same results
                if (_offsetRecords > 0 && _limit > 0 && db.ServerType.Contains("SQL Server"))
                {
                    isWhere = true;
                    query += " WHERE EligRequestID NOT IN (" + _previousIDs.TrimEnd(new char[] { ' ', ',' }) + ") ";
                }
                if (chkPeriod.Checked)
                {
                    // isWhere decides whether each filter starts with WHERE or joins with AND. The
                    // date condition comes from the database helper.
                    query += (isWhere ? " AND " : " WHERE ") +
                             db.DatePeriod("ProcessDate", dtpQueryStart.Value, dtpQueryEnd.Value);
                    isWhere = true;
                }
                if (chkStatus.Checked)
                {
                    // Keeps requests whose Status is NULL or below the Accepted enum value, using
                    // the column name mapped for Status and quoted by QuatName.
                    var processNoteFldName = db.QuatName(DatabaseEligibility.mDictEligRequestHeaderTable["Status"]);
                    query += (isWhere ? " AND " : " WHERE ") + "(" + processNoteFldName + " IS NULL OR " + processNoteFldName + "< " + ((int)EligibilityRequestStatus.Accepted).ToString() + ")";
                }
                // Descending order lets paging walk from the newest requests to older ones.
                query += " ORDER BY EligRequestID DESC";

                // Servers other than SQL Server and Oracle get "LIMIT offset, count". For example,
                // the second page of 20 gives "LIMIT 20, 20;".
                if (_limit > 0 && !db.ServerType.Contains("SQL Server") && !db.IsOracle)
                {
                    query += " LIMIT " + _offsetRecords.ToString() + ", " + _limit.ToString() + ";";
                }

                else if (_limit > 0 && db.IsOracle)
                {
                    // Oracle uses OFFSET/FETCH with the same offset and page size.
                    query += " OFFSET " + _offsetRecords.ToString() + " ROWS " + "FETCH NEXT " + _limit.ToString() + " ROWS ONLY";
                }

                return query;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), "Define Query Error");
                return null;
            }
        }

        /// <summary>
        /// Replaces colEBI with one page of requests read from the database, keyed 1..n in query
        /// order, and appends the page's IDs to _previousIDs.
        /// </summary>
        private void FillEligRequestHeaderDataFromDb()
        {
            var db = new DatabaseEligibility();
            try
            {
                if (!db.OpenDataConnection(false))
                {
                    return;
                }

                string selectRequestHeaderIdsQuery = GenerateSelectRequestHeaderIdsQuery(db);

                var adapter = db.provider.CreateDataAdapter();
                var selectRequestHeaderIdsCommand = db.provider.CreateCommand();
                selectRequestHeaderIdsCommand.CommandText = selectRequestHeaderIdsQuery;
                selectRequestHeaderIdsCommand.Connection = db.CurrentConnection;
                adapter.SelectCommand = selectRequestHeaderIdsCommand;

                DataTable idsDataTable = new DataTable();
                adapter.Fill(idsDataTable);

                // The collection is cleared only after the query succeeds, so a failed query keeps
                // the previous contents.
                HandlerEligibility.colEBI.Clear();
                foreach (DataRow currentIdsRow in idsDataTable.Rows)
                {
                    var reqId = currentIdsRow["EligRequestID"].ToString();         
                    _previousIDs += currentIdsRow["EligRequestID"] + ", ";

                    // The key is Count + 1, which gives consecutive 1-based keys that line up with
                    // grid rows after ShowRequest.
                    HandlerEligibility.CurrentID = HandlerEligibility.colEBI.Count + 1;
                    HandlerEligibility.CurrentItem = SqlToArray270.GetRequestWithEligibilityInfo(db, reqId);
                    // Each ID gets its own request-plus-eligibility lookup, so one page costs one
                    // query per row on top of the ID query.
                    HandlerEligibility.colEBI.Add(HandlerEligibility.CurrentID, HandlerEligibility.CurrentItem.StringValue);

                }
                return;
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
                return;
            }
            finally
            {
                db.CloseConnection();
            }
        }
        /// <summary>
        /// Starts paging over from the first page with the current filters, then renders it.
        /// </summary>
        private void btnApplyQuerySettings_Click(object sender, EventArgs e)
        {
            _offsetRecords = 0;
            _previousIDs = string.Empty;
            FillEligRequestHeaderDataFromDb();
            ShowRequest();
        }
        private void btnLoadMore_Click(object sender, EventArgs e)
        {
            // Advances past the previous page. The page size is read from the panel again when the
            // query is built, so changing it between clicks changes the step.
            _offsetRecords += _limit;
            FillEligRequestHeaderDataFromDb();
            ShowRequest();
        }
        /// <summary>
        /// Opens the transaction log filtered to the selected request. With more than one row
        /// selected nothing happens.
        /// </summary>
        private void btnLog_Click(object sender, EventArgs e)
        {
            if (dgvResults.SelectedRows.Count == 0)
            {
                HIPAAMessageBox.ShowWarning("No requests are selected.", "");
                return;
            }

            if(dgvResults.SelectedRows.Count == 1)
            {
                try
                {
                    var frmTransLogs = new FrmViewTransLog();
                    var transactionID = dgvResults.SelectedRows[0].Cells["TransactionID"].Value.ToString();
                    var destTaxID = dgvResults.SelectedRows[0].Cells["TradingPartnerID"].Value.ToString();
                    // Filters the log on the hidden transaction id, the "270" transaction type and
                    // the trading partner id.
                    frmTransLogs.SetFilterValues(transactionID, "270", destTaxID);
                    frmTransLogs.Show();
                    frmTransLogs.ShowResults();
                }
                catch(Exception ex)
                {
                    HIPAAMessageBox.ShowError(ex.Message, "");
                }
            }
        }
    }
}
    #endregion
