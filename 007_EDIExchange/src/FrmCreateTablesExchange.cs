/*
 * Builds a dialog that shows table-creation scripts, one tab per table, for whichever database
 * type is selected in the radio group. The constructor trims the group to the supported database
 * types, preselects one from the configured server type, then creates a ScriptControl per tab and
 * collects them in scriptControls. Tabs whose script is not wanted or not found are removed. Each
 * load of the form and each radio click passes that same list to ScriptControl.LoadScripts, and
 * the TRANS_LOG page gets an extra button that drops the two transaction log tables through
 * _objSql.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EDI_Exchange.Classes;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAUtilities;

namespace EDI_Exchange
{
    public partial class FrmCreateTablesExchange : Form
    {
        /// <summary>
        /// Supplies the configured server type for preselection and the connection used to drop
        /// tables.
        /// </summary>
        private readonly SqlToArrayExchange _objSql;
        /// <summary>
        /// Holds only the controls whose tabs stay visible; this list is what LoadScripts receives.
        /// </summary>
        private List<ScriptControl> scriptControls;
        /// <summary>
        /// Kept as a field, not a local, because the drop handler reads its Text as a table name.
        /// </summary>
        private ScriptControl scriptTransLog;
        private ScriptControl scriptTransLogErrors;

        public FrmCreateTablesExchange(bool showSendLogScript, bool showCompanyScript)
        {
            InitializeComponent();
            _objSql = new SqlToArrayExchange();
            ResizeGrpDb();
            // Runs after ResizeGrpDb and relies on the same support flags, so a hidden option is
            // never the one checked.
            SetDbOption();
            CreateControls(showSendLogScript, showCompanyScript);
        }

        private void ResizeGrpDb()
        {
            int offset = 0;

            optOracle.Visible = DatabaseSettings.OracleIsSupported;
            if (!DatabaseSettings.OracleIsSupported)
            {
                offset = optOracle.Width;
            }

            optDB2.Visible = DatabaseSettings.Db2IsSupported;
            if (!DatabaseSettings.Db2IsSupported)
            {
                offset += optDB2.Width;
            }

            // Example with the designer sizes: both hidden gives offset 64 + 51 = 115, so width
            // 407 becomes 292 and X 411 becomes 526, keeping the right edge at 818.
            if (offset > 0)
            {
                grpDB.Width -= offset;
                grpDB.Location = new System.Drawing.Point(grpDB.Location.X + offset, grpDB.Location.Y);
            }
        }

        private void CreateControls(bool showSendLogScript, bool showCompanyScript)
        {
            // Passed as delegates, not as bool values, so each control can read the radio
            // selection as it is when called rather than at construction.
            bool sqlChecked() => optSQLServer.Checked;
            bool odbcChecked() => optMySQL.Checked;
            bool oracleChecked() => optOracle.Checked;
            bool db2Checked() => optDB2.Checked;

            var scriptTradingPartner = new ScriptControl("TradingPartner", "Trading Partner", "TradingPartner", sqlChecked, odbcChecked,
                oracleChecked, db2Checked, null, null) {SQLServerSuffix = "SQLServer"};
            AddToPage(tabTradingPartner, scriptTradingPartner);

            scriptTransLog = new ScriptControl("TRANS_LOG", "TransLog", sqlChecked, odbcChecked, oracleChecked, db2Checked, null, null) {SQLServerSuffix = "SQLServer"};
            AddToPage(tabTransLog, scriptTransLog);
            scriptTransLog.EnableAdditionalButton("Drop TRANS_LOG schema", BtnDeleteTransLog_Click);

            scriptTransLogErrors = new ScriptControl("TRANS_LOG_ERRORS", "TransLogErrors", sqlChecked, odbcChecked, oracleChecked, db2Checked, null, null) {SQLServerSuffix = "SQLServer"};
            AddToPage(tabTransLogErrors, scriptTransLogErrors);

            // Created before deciding on its tab, since ScriptNotFound is only known once the
            // control exists.
            var realTime = new ScriptControl("RealTime_Log", "RealTime Log", "RealTime_Log", sqlChecked, odbcChecked, oracleChecked, db2Checked, null, null) {SQLServerSuffix = "SQLServer"};

            scriptControls = new List<ScriptControl>
            {
                scriptTradingPartner,
                scriptTransLog,
                scriptTransLogErrors
            };

            if (!realTime.ScriptNotFound)
            {
                scriptControls.Add(realTime);
                AddToPage(tabRealTimeLog, realTime);
            }
            else
            {
                // With no RealTime_Log script the control is not added to scriptControls and its
                // tab is removed.
                if (tabControl1.Contains(tabRealTimeLog))
                    tabControl1.TabPages.Remove(tabRealTimeLog);
            }

            // When false, only the SEND_LOG tab is removed; the SendLogItems tab stays in the tab
            // control with no script control on it.
            if (showSendLogScript)
            {
                var scriptSendLog = new ScriptControl("SEND_LOG", "SendLog", sqlChecked, odbcChecked, oracleChecked, db2Checked, null, null) {SQLServerSuffix = "SQLServer"};
                AddToPage(tabSendLog, scriptSendLog);
                scriptControls.Add(scriptSendLog);

                var scriptSendLogItems = new ScriptControl("SendLogItems", "SendLogItems", sqlChecked, odbcChecked, oracleChecked, db2Checked, null, null) {SQLServerSuffix = "SQLServer"};
                AddToPage(tabSendLogItems, scriptSendLogItems);
                scriptControls.Add(scriptSendLogItems);
            }
            else
            {
                if (tabControl1.Contains(tabSendLog))
                    tabControl1.TabPages.Remove(tabSendLog);
            }

            if (showCompanyScript)
            {
                var scriptCompany = new ScriptControl("COMPANY_SETUP", "CompanySetup", sqlChecked, odbcChecked, oracleChecked, db2Checked, null, null) {SQLServerSuffix = "SQLServer"};
                AddToPage(tabCompanySetup, scriptCompany);
                scriptControls.Add(scriptCompany);
            }
            else
            {
                if (tabControl1.Contains(tabCompanySetup))
                    tabControl1.TabPages.Remove(tabCompanySetup);
            }
        }

        private static void AddToPage(TabPage tab, ScriptControl scriptCntrl)
        {
            tab.Controls.Add(scriptCntrl);
            scriptCntrl.Dock = DockStyle.Fill;
        }

        private void SetDbOption()
        {
            // Matched by substring in this order, so a type naming SQL Server wins; Oracle or DB2
            // when unsupported, and any unmatched type, fall through to MySQL/Generic.
            var dbType = _objSql.DbSettings.ServerType;
            bool sqlServer = dbType.Contains("SQL Server");
            bool oracle = dbType.Contains("Oracle") && DatabaseSettings.OracleIsSupported;
            bool db2 = dbType.Contains("DB2") && DatabaseSettings.Db2IsSupported;

            if (sqlServer)
                optSQLServer.Checked = true;
            else if (oracle)
                optOracle.Checked = true;
            else if (db2)
                optDB2.Checked = true;
            else
                optMySQL.Checked = true;
        }

        private void FrmCreateTablesExchange_Load(object sender, EventArgs e)
        {
            try
            {
                // Errors while loading are shown in a message box, so the form still opens.
                ScriptControl.LoadScripts(scriptControls);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, ex.GetType().ToString());
            }
        }

        private void OptMySQL_Click(object sender, EventArgs e)
        {
            ScriptControl.LoadScripts(scriptControls);
        }

        private void OptSQLServer_Click(object sender, EventArgs e)
        {
            ScriptControl.LoadScripts(scriptControls);
        }

        private void OptOracle_Click(object sender, EventArgs e)
        {
            ScriptControl.LoadScripts(scriptControls);
        }

        private void OptDB2_Click(object sender, EventArgs e)
        {
            ScriptControl.LoadScripts(scriptControls);
        }

        private void FrmCreateTablesExchange_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void CmdHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            HelpBase.ShowHelp(this, "creating_the_necessary_databas_2.htm");
        }

        private void BtnDeleteTransLog_Click(object sender, EventArgs e)
        {
            try
            {
                // If the connection does not open, nothing is dropped and no message is shown,
                // though the finally block still calls CloseConnection.
                if (_objSql.OpenConnection(false))
                {
                    // TRANS_LOG_ERRORS is dropped first; because of the short-circuit, TRANS_LOG
                    // is only attempted when that call returns true, and success is reported only
                    // when both return true.
                    if (_objSql.DeleteIfTableExists(scriptTransLogErrors.Text) && _objSql.DeleteIfTableExists(scriptTransLog.Text))
                        HIPAAMessageBox.ShowSuccess("TRANS_LOG_ERRORS and TRANS_LOG tables are removed.", "Success");
                }
            }
            catch (Exception exception)
            {
                HIPAAMessageBox.ShowError(exception.Message, "Error");
            }
            finally
            {
                // Runs on success, failure and exception alike, so the connection opened above is
                // always released.
                _objSql.CloseConnection();
            }
        }
    }
}
