/*
 * Builds a tabbed dialog with one ScriptControl per table script and reloads every script whenever
 * the chosen database changes. The request tables and the response tables are each added only if
 * their flag is set. The covered-plan tables, company setup and index scripts are always added.
 * The constructor runs in a fixed order: it creates the designer controls, then builds the tabs,
 * then selects a radio button, and only then loads the scripts. Each ScriptControl gets delegates
 * that read the radio buttons, so it sees whichever database is selected when it asks.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HIPAABase.Messages;
using HIPAAEligibilityResponder.Classes;
using HIPAAUtilities;

#endregion

namespace HIPAAEligibilityResponder
{
    public class Frm270CreateTable : Form
    {
        /// <summary>
        /// Filled once in CreateRequestControls; the list order is the tab order, and the whole
        /// list is handed to ScriptControl.LoadScripts.
        /// </summary>
        private List<ScriptControl> scriptControls;
        private IContainer components;
        public Button cmdHelp;
        public Button cmdCancel;
        public ToolTip ToolTip1;
        private TabControl tabControl1;
        public GroupBox grpDB;
        public RadioButton optDB2;
        public RadioButton optOracle;
        public RadioButton optSQLServer;
        public RadioButton optMySQL;

        #region constructors

        public Frm270CreateTable(string databaseType, bool createRequestTables, bool createResponseTables)
        {
            InitializeComponent();

            CreateRequestControls(createRequestTables, createResponseTables);

            // The matching is case-sensitive. For example, "Microsoft SQL Server", null or ""
            // select SQL Server. "Oracle" selects Oracle. "oracle" or "MySQL" match neither test
            // and fall through to MySQL/Generic.
            if (string.IsNullOrEmpty(databaseType) || databaseType.Contains("Server"))
                optSQLServer.Checked = true;
            else if (databaseType.Contains("Oracle"))
                optOracle.Checked = true;
            else if (databaseType.Contains("DB2"))
                optDB2.Checked = true;
            else
                optMySQL.Checked = true;

            // Runs after a radio button is checked, so the first load already reflects the chosen
            // database.
            ScriptControl.LoadScripts(scriptControls);
        }

        private void CreateRequestControls(bool createRequestTables, bool createResponseTables)
        {
            // These local functions read the Checked property at call time rather than capturing a
            // snapshot. Later radio clicks are therefore seen by every ScriptControl without
            // rebuilding it.
            bool sqlChecked()
            {
                return optSQLServer.Checked;
            }

            bool odbcChecked()
            {
                return optMySQL.Checked;
            }

            bool oracleChecked()
            {
                return optOracle.Checked;
            }

            bool db2Checked()
            {
                return optDB2.Checked;
            }

            // One registry wrapper instance is shared by all the table-backed ScriptControls
            // below.
            var registryWrapper = RegistryEligResponder.GetRegistryWrapper();
            scriptControls = new List<ScriptControl>();

            if (createRequestTables)
            {
                scriptControls.Add(new ScriptControl("EDI_EligRequestHeader", "EligRequest Header",
                    "EDI_EligRequestHeader", sqlChecked, odbcChecked, oracleChecked, db2Checked, "EligRequestHeaderFields", registryWrapper) {SQLServerSuffix = "SQLServer"});
                scriptControls.Add(new ScriptControl("EDI_EligRequestDetail", "EligRequest Details",
                    "EDI_EligRequestDetail", sqlChecked, odbcChecked, oracleChecked, db2Checked, "EligRequestDetailFields", registryWrapper) {SQLServerSuffix = "SQLServer"});
            }

            if (createResponseTables)
            {
                scriptControls.Add(new ScriptControl("EDI_EligResponseHeader", "Elig Response Header",
                    "Edi_EligResponseHeader", sqlChecked, odbcChecked, oracleChecked, db2Checked, "EligResponseHeaderFields", registryWrapper) {SQLServerSuffix = "SQLServer"});
                scriptControls.Add(new ScriptControl("EDI_EligResponseMembers", "Response Members",
                    "EDI_EligResponseMembers", sqlChecked, odbcChecked, oracleChecked, db2Checked, "EligResponseMembersFields", registryWrapper) {SQLServerSuffix = "SQLServer"});
                scriptControls.Add(new ScriptControl("EDI_EligResponseBenefits", "Response Benefits",
                    "EDI_EligResponseBenefits", sqlChecked, odbcChecked, oracleChecked, db2Checked, "EligResponseBenefitsFields", registryWrapper) {SQLServerSuffix = "SQLServer"});
                scriptControls.Add(new ScriptControl("EDI_EligRequestValidation", "Request Validation",
                    "EDI_EligRequestValidation", sqlChecked, odbcChecked, oracleChecked, db2Checked, "EligRequestValidationFields", registryWrapper) {SQLServerSuffix = "SQLServer"});
            }

            // Added whatever the two flags say, so even with both false the dialog still has six
            // tabs.
            scriptControls.Add(new ScriptControl("EDI_CoveredPlans", "Covered Plans", "edi_CoveredPlans",
                sqlChecked, odbcChecked, oracleChecked, db2Checked, "CoveredPlansFields", registryWrapper) {SQLServerSuffix = "SQLServer"});
            scriptControls.Add(new ScriptControl("EDI_CoveredMembers", "Covered Members", "edi_CoveredMembers",
                sqlChecked, odbcChecked, oracleChecked, db2Checked, "CoveredMembersFields", registryWrapper) {SQLServerSuffix = "SQLServer"});
            scriptControls.Add(new ScriptControl("EDI_CoveredBenefits", "Covered Benefits", "edi_CoveredBenefits",
                sqlChecked, odbcChecked, oracleChecked, db2Checked, "CoveredBenefitsFields", registryWrapper) {SQLServerSuffix = "SQLServer"});

            // This shorter constructor takes no fields name and no registry wrapper.
            scriptControls.Add(new ScriptControl("COMPANY_SETUP", "CompanySetup", sqlChecked, odbcChecked, oracleChecked, db2Checked) {SQLServerSuffix = "SQLServer"});
            // An empty table name makes the tab caption fall back to the file name (see below), so
            // these two tabs read CreateIndexes and DeleteIndexes.
            scriptControls.Add(new ScriptControl(string.Empty, "CreateIndexes", sqlChecked, odbcChecked, oracleChecked, db2Checked) {SQLServerSuffix = "SQLServer"});
            scriptControls.Add(new ScriptControl(string.Empty, "DeleteIndexes", sqlChecked, odbcChecked, oracleChecked, db2Checked) {SQLServerSuffix = "SQLServer"});

            try
            {
                foreach (var ctrl in scriptControls)
                {
                    var tab = new TabPage(!string.IsNullOrWhiteSpace(ctrl.TableName) ? ctrl.TableName : ctrl.FileName);
                    tabControl1.TabPages.Add(tab);

                    tab.BackColor = System.Drawing.SystemColors.Control;
                    tab.Font = Font;
                    tab.Controls.Add(ctrl);

                    ctrl.Dock = DockStyle.Fill;
                }
            }
            catch (Exception e)
            {
                // An exception stops the loop but keeps the tabs already added; the form still
                // opens and LoadScripts still runs afterwards.
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(e), "");
            }
        }

        #endregion

        #region optMySQL_Click

        /// <summary>
        /// All four radio buttons share this handler, so any click reloads the scripts on every tab
        /// for the current database.
        /// </summary>
        private void OptMySQL_Click(object sender, EventArgs e)
        {
            ScriptControl.LoadScripts(scriptControls);
        }

        #endregion

        #region Help

        /// <summary>
        /// The F1 key and the Help button open the same help page.
        /// </summary>
        private void Frm270CreateTable_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void CmdHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            HIPAABase.HelpBase.ShowHelp(this, "Creating_Tables.htm");
        }

        #endregion Help

        #region cancel

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion cancel

        #region designer

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, not from a finalizer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab control is docked to fill the form. The form's Padding of 10, 40, 10 and 45
        /// keeps the database group at the top and the buttons at the bottom uncovered. The four
        /// radio buttons share grpDB, so they form one exclusive group.
        /// </summary>
        private void InitializeComponent()
        {
            cmdHelp = new Button();
            cmdCancel = new Button();
            ToolTip1 = new ToolTip();
            tabControl1 = new TabControl();
            grpDB = new GroupBox();
            optDB2 = new RadioButton();
            optOracle = new RadioButton();
            optSQLServer = new RadioButton();
            optMySQL = new RadioButton();
            grpDB.SuspendLayout();
            SuspendLayout();
            // 
            // cmdHelp
            // 
            cmdHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdHelp.BackColor = SystemColors.Control;
            cmdHelp.Cursor = Cursors.Default;
            cmdHelp.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cmdHelp.ForeColor = SystemColors.ControlText;
            cmdHelp.Location = new Point(10, 488);
            cmdHelp.Name = "cmdHelp";
            cmdHelp.RightToLeft = RightToLeft.No;
            cmdHelp.Size = new Size(100, 30);
            cmdHelp.TabIndex = 10;
            cmdHelp.Text = "&Help";
            cmdHelp.UseVisualStyleBackColor = false;
            cmdHelp.Click += CmdHelp_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdCancel.BackColor = SystemColors.Control;
            cmdCancel.Cursor = Cursors.Default;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cmdCancel.ForeColor = SystemColors.ControlText;
            cmdCancel.Location = new Point(721, 488);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.RightToLeft = RightToLeft.No;
            cmdCancel.Size = new Size(100, 30);
            cmdCancel.TabIndex = 12;
            cmdCancel.Text = "Close";
            cmdCancel.UseVisualStyleBackColor = false;
            cmdCancel.Click += CmdCancel_Click;
            // 
            // tabControl1
            // 
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            tabControl1.Location = new Point(10, 40);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(811, 442);
            tabControl1.TabIndex = 13;
            // 
            // grpDB
            // 
            grpDB.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            grpDB.BackColor = SystemColors.Control;
            grpDB.Controls.Add(optDB2);
            grpDB.Controls.Add(optOracle);
            grpDB.Controls.Add(optSQLServer);
            grpDB.Controls.Add(optMySQL);
            grpDB.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            grpDB.ForeColor = SystemColors.ControlText;
            grpDB.Location = new Point(410, 2);
            grpDB.Name = "grpDB";
            grpDB.RightToLeft = RightToLeft.No;
            grpDB.Size = new Size(407, 37);
            grpDB.TabIndex = 34;
            grpDB.TabStop = false;
            grpDB.Text = "Database";
            // 
            // optDB2
            // 
            optDB2.AutoSize = true;
            optDB2.BackColor = SystemColors.Control;
            optDB2.Cursor = Cursors.Default;
            optDB2.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            optDB2.ForeColor = SystemColors.ControlText;
            optDB2.Location = new Point(354, 12);
            optDB2.Name = "optDB2";
            optDB2.RightToLeft = RightToLeft.No;
            optDB2.Size = new Size(50, 20);
            optDB2.TabIndex = 19;
            optDB2.TabStop = true;
            optDB2.Text = "DB2";
            optDB2.UseVisualStyleBackColor = false;
            optDB2.Click += OptMySQL_Click;
            // 
            // optOracle
            // 
            optOracle.AutoSize = true;
            optOracle.BackColor = SystemColors.Control;
            optOracle.Cursor = Cursors.Default;
            optOracle.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            optOracle.ForeColor = SystemColors.ControlText;
            optOracle.Location = new Point(284, 12);
            optOracle.Name = "optOracle";
            optOracle.RightToLeft = RightToLeft.No;
            optOracle.Size = new Size(63, 20);
            optOracle.TabIndex = 18;
            optOracle.TabStop = true;
            optOracle.Text = "Oracle";
            optOracle.UseVisualStyleBackColor = false;
            optOracle.Click += OptMySQL_Click;
            // 
            // optSQLServer
            // 
            optSQLServer.AutoSize = true;
            optSQLServer.BackColor = SystemColors.Control;
            optSQLServer.Cursor = Cursors.Default;
            optSQLServer.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            optSQLServer.ForeColor = SystemColors.ControlText;
            optSQLServer.Location = new Point(6, 12);
            optSQLServer.Name = "optSQLServer";
            optSQLServer.RightToLeft = RightToLeft.No;
            optSQLServer.Size = new Size(148, 20);
            optSQLServer.TabIndex = 14;
            optSQLServer.TabStop = true;
            optSQLServer.Text = "Microsoft SQL Server";
            optSQLServer.UseVisualStyleBackColor = false;
            optSQLServer.Click += OptMySQL_Click;
            // 
            // optMySQL
            // 
            optMySQL.AutoSize = true;
            optMySQL.BackColor = Color.Transparent;
            optMySQL.Cursor = Cursors.Default;
            optMySQL.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            optMySQL.ForeColor = SystemColors.ControlText;
            optMySQL.Location = new Point(160, 12);
            optMySQL.Name = "optMySQL";
            optMySQL.RightToLeft = RightToLeft.No;
            optMySQL.Size = new Size(118, 20);
            optMySQL.TabIndex = 15;
            optMySQL.TabStop = true;
            optMySQL.Text = "MySQL/Generic";
            optMySQL.UseVisualStyleBackColor = false;
            optMySQL.Click += OptMySQL_Click;
            // 
            // Frm270CreateTable
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new Size(831, 527);
            Controls.Add(grpDB);
            Controls.Add(cmdHelp);
            Controls.Add(cmdCancel);
            Controls.Add(tabControl1);
            Name = "Frm270CreateTable";
            Padding = new Padding(10, 40, 10, 45);
            ShowIcon = false;
            Text = "Create SQL Tables";
            HelpRequested += Frm270CreateTable_HelpRequested;
            grpDB.ResumeLayout(false);
            grpDB.PerformLayout();
            ResumeLayout(false);
        }

        #endregion designer
    } //Frm270CreateTable
} //namespace
