/*
 * Walks the user through a tabbed wizard that picks a database connection type, collects and tests
 * credentials, chooses or creates a database, checks the required tables and creates missing ones
 * from .sql scripts, optionally adds EDI exchange and 999 tables, and ends on a summary page.
 * Navigation runs through BtnNext_Click and BtnBack_Click. CheckTab validates and saves the page
 * being left and returns true to keep the user on it, and PreparePage fills the page being
 * entered. One DatabaseUtil connection is shared across pages. Earlier settings are read from the
 * registry under the DbRegNames keys at construction and written back as pages are passed. Which
 * pages exist depends on the constructor flags and on the chosen type, because SetTabs removes or
 * reinserts the database page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HIPAABase;
using HIPAABase.License;
using HIPAABase.Messages;
using HIPAAUtilities.Properties;

namespace HIPAAUtilities.Database
{
    public partial class FrmSQLWizard : Form
    {
        /// <summary>
        /// Tables the wizard checks and creates, copied from the caller's sequence. Each DbTable
        /// tracks its own name, existence and fields, so callers can read the final names here
        /// after the dialog closes.
        /// </summary>
        public readonly List<DbTable> Tables;
        /// <summary>
        /// Optional per-page questions set by SetOptions. It stays null until SetOptions is called,
        /// and CheckOptions then does nothing.
        /// </summary>
        private List<DbOption> _options;

        /// <summary>
        /// Location of the Oracle credentials panel from the designer. panelSQL is moved here so
        /// both credential panels occupy the same spot.
        /// </summary>
        private readonly Point _posPanel;
        /// <summary>
        /// Index of the last wizard page, used to relabel Next as Finish. It must be recounted
        /// whenever pages are inserted or removed.
        /// </summary>
        private int _lastTabPos;

        /// <summary>
        /// Connection helper shared by every page. Connections opened with closeConnection false
        /// stay open for the database list and the table checks, and FormClosed closes it and sets
        /// it to null.
        /// </summary>
        private DatabaseUtil _db;
        /// <summary>
        /// Registry value names used for the type, DSN, database, user, password, port, direct flag
        /// and tested flag.
        /// </summary>
        private readonly DbRegNames _dbRegNames;
        /// <summary>
        /// Caller's field check, run on the Fields page. It gets true when the connection type
        /// label contains "oracle" (case-insensitive), plus the shared DatabaseUtil, and returns
        /// false when fields are missing, which keeps the user on that page.
        /// </summary>
        private readonly Func<bool, DatabaseUtil, bool> _checkFieldsFunc;
        /// <summary>
        /// Help topic path. When it is empty the Help button is hidden and ShowHelp returns without
        /// doing anything.
        /// </summary>
        private readonly string _helpPath;
        #region System Fields
        /// <summary>
        /// Logger handed to the company setup dialog. It is also used to log that dialog's
        /// exceptions, and it is set only by SetCompanySetupConfigs.
        /// </summary>
        private LogUtil _log;
        private RegistryUtil _reg;
        private string _helpPathCompanySetup;
        private Dictionary<string, string> _dictEntityTypes;
        private bool _entityTypesIsRequired;
        /// <summary>
        /// Becomes true only in SetCompanySetupConfigs. While it is false, both navigation handlers
        /// step over tabPageSetupCompany.
        /// </summary>
        private bool _allowSetupCompany;
        private bool _showEDIVersion;
        private bool _showEDIVersionOriginal;
        #endregion
        /// <summary>
        /// EDI exchange table list. The checkbox handler rebuilds it each time it runs, and
        /// CheckTab sets it to null once nothing is left to create.
        /// </summary>
        private List<DbTable> tableEdiExch;
        /// <summary>
        /// 999 table list, handled the same way as tableEdiExch.
        /// </summary>
        private List<DbTable> table999;

        public FrmSQLWizard(IEnumerable<DbTable> tables, DbRegNames dbRegNames, Func<bool, DatabaseUtil, bool> checkFieldsFunc, string helpPath,
            bool showEdiExchange = true, bool showOptions = false)
        {
            // Copied before InitializeComponent so the COMPANY_SETUP entry can be added without
            // changing the caller's collection.
            Tables = new List<DbTable>(tables);
            InitializeComponent();

            // Counts from the designer's full page set. SetTabs recounts later, when the database
            // page is removed or reinserted.
            CountLastTabPosition();

            SetVisibleButtons();

            DbTable companySetup = new DbTable("COMPANY_SETUP", "CompanySetup", "Company Setup");
            // The name comparison is case-insensitive and treats null tables or names as empty, so
            // COMPANY_SETUP is appended only when no table already carries that name in any
            // casing.
            if (Tables.All(tb => (tb?.TableName ?? "").ToUpperInvariant() != "COMPANY_SETUP"))
            {
                Tables.Add(companySetup);
            }
            _db = new DatabaseUtil(true, true);
            // Captured before SetCredentialPanels ever moves panelSQL, so it still holds the
            // designer position.
            _posPanel = pnlOracle.Location;

            _dbRegNames = dbRegNames;
            _checkFieldsFunc = checkFieldsFunc;
            _helpPath = helpPath;
            if (String.IsNullOrEmpty(helpPath))
            {
                btnHelp.Visible = false;
            }

            // Page removal happens after InitializeComponent has added every page. Removing the
            // same page twice is harmless for this collection.
            if(!showEdiExchange)
            {
                wizardPagesCntrl.TabPages.Remove(tabPageEDIExchange);
                wizardPagesCntrl.TabPages.Remove(tabPage999Tables);
            }

            if (!showOptions)
            {
                wizardPagesCntrl.TabPages.Remove(tabPageOptions);
            }

            // Runs last because selecting a radio button fires SelectConnectionType, which clears
            // the credential boxes and can change the Next button.
            GetRegistryData();
            // Forced on because the registry load may have left Next disabled through the
            // credential-change handlers.
            btnNext.Enabled = true;
        }

        /// <summary>
        /// Convenience overload that uses a default DbRegNames for the registry value names.
        /// </summary>
        public FrmSQLWizard(IEnumerable<DbTable> tables, Func<bool, DatabaseUtil, bool> checkFieldsFunc, string helpPath,
            bool showEdiExchange = true, bool showOptions = false) : this(tables, new DbRegNames(), checkFieldsFunc, helpPath, showEdiExchange, showOptions)
        { }

        private void FrmSQLWizard_Load(object sender, EventArgs e)
        {
            // Keeps the response-source choices locked until chkCreateResponseAuto is checked.
            pnlCreateResponse.Enabled = false;
        }

        public void SetOptions(params DbOption[] options)
        {
            // Replaces any earlier options. Calling it with no arguments gives an empty list, so
            // no questions are asked, and null entries are skipped later in CheckOptions.
            _options = new List<DbOption>(options);
        }

        private void CountLastTabPosition()
        {
            _lastTabPos = wizardPagesCntrl.TabCount - 1;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            try
            {
                int tabPos = wizardPagesCntrl.SelectedIndex;
                // Already on the first page, so there is nothing to go back to.
                if (tabPos <= 0) return;

                tabPos--;
                wizardPagesCntrl.SelectTab(tabPos);
                // Steps over the company setup page when it is not allowed. Only one extra step is
                // taken, so this relies on that page never being adjacent to a second skipped
                // page.
                if (wizardPagesCntrl.SelectedTab.Equals(tabPageSetupCompany) && !_allowSetupCompany)
                {
                    tabPos--;
                    wizardPagesCntrl.SelectTab(tabPos);
                }

                SetVisibleButtons();
                // PreparePage reloads the page being entered. For example, returning to the
                // database page queries the database list again.
                PreparePage(wizardPagesCntrl.SelectedTab);
            }
            catch (Exception ex)
            {
                LogUtil.MessageFromException(ex);
            }
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            try
            {
                int tabPos = wizardPagesCntrl.SelectedIndex;

                // CheckTab returns true when the current page failed validation, so the wizard
                // stays put.
                if (CheckTab(wizardPagesCntrl.SelectedTab))
                {
                    return;
                }

                if (!wizardPagesCntrl.SelectedTab.Equals(tabPageSuccess))
                {
                    tabPos++;
                    wizardPagesCntrl.SelectTab(tabPos);
                    // Same skip as in BtnBack_Click, but moving forward.
                    if (wizardPagesCntrl.SelectedTab.Equals(tabPageSetupCompany) && !_allowSetupCompany)
                    {
                        tabPos++;
                        wizardPagesCntrl.SelectTab(tabPos);
                    }
                    SetVisibleButtons();
                    PreparePage(wizardPagesCntrl.SelectedTab);
                }
                else
                {
                    // Finish closes with OK only when the Default field choice was kept. Choosing
                    // Manual returns Cancel, telling the caller that fields still need selecting.
                    DialogResult = rbFieldsDefault.Checked ? DialogResult.OK : DialogResult.Cancel;
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogUtil.MessageFromException(ex);
            }
        }

        private void GetRegistryData()
        {
            RegistryUtil reg = RegistryUtil.GetRegistryWrapper();
            // The type must be applied first, because GetConnectionSettingsFromReg chooses between
            // the Oracle and the other text boxes by looking at which radio button is checked.
            SetDBType(reg.RegistryValue(_dbRegNames.RegType));
            GetConnectionSettingsFromReg(reg);

            // Writes each table's current name under its registry key, so the stored names match
            // the tables the wizard starts with.
            foreach (DbTable t in Tables)
            {
                if (t.RegKey != null)
                {
                    reg[t.RegKey] = t.TableName;
                }
            }
        }

        private void StartProcess(string process)
        {
            lblProgress.Text = process + "...";
            // Lets the label repaint before the caller's blocking work starts on the UI thread.
            Application.DoEvents();

            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Called with an empty result to clear the progress label when a page is entered.
        /// </summary>
        private void EndProcess(string result = "")
        {
            lblProgress.Text = result;
            Application.DoEvents();

            Cursor.Current = Cursors.Default;
        }

        private void GetConnectionSettingsFromReg(RegistryUtil reg)
        {
            // For the Oracle types, the registry database value is shown as the TSN, SID or
            // server. For the other types it fills txtDatabase on the database page.
            if (rbOracleDirect.Checked || rbOracleOdbc.Checked)
            {
                txtDSN.Text = reg.RegistryValue(_dbRegNames.RegDsn);
                txtTSN.Text = reg.RegistryValue(_dbRegNames.RegDatabase);
                txtSQLUser.Text = reg.RegistryValue(_dbRegNames.RegUser);
                txtSQLPassword.Text = reg.RegistryValue(_dbRegNames.RegPswd);
            }
            else
            {
                txtDsnSql.Text = reg.RegistryValue(_dbRegNames.RegDsn);
                txtDatabase.Text = reg.RegistryValue(_dbRegNames.RegDatabase);
                txtUserSql.Text = reg.RegistryValue(_dbRegNames.RegUser);
                txtPswdSql.Text = reg.RegistryValue(_dbRegNames.RegPswd);
            }
            // Port and direct-connection settings are read only when a port value has already been
            // stored. If the stored text does not parse as an integer, the designer default of
            // 1521 stays.
            if(reg.Exists(_dbRegNames.RegPort))
            {
                var port = reg.RegistryValue(_dbRegNames.RegPort);
                if(Int32.TryParse(port,out var p))
                {
                    nmbPort.Value = p;
                }
                chkDirect.Checked = reg.BooleanValue(_dbRegNames.RegDirectCon);
            }
        }

        private void SaveTablesData()
        {
            RegistryUtil reg = RegistryUtil.GetRegistryWrapper();
            foreach (DbTable t in Tables)
            {
                if (t.RegKey != null)
                {
                    reg[t.RegKey] = t.TableName;
                }
            }
        }

        private void SaveCredentials()
        {
            RegistryUtil reg = RegistryUtil.GetRegistryWrapper();
            // Kept so that a change of connection type can be detected below.
            string previousType = reg.RegistryValue(_dbRegNames.RegType);
            string currType = GetDBType();
            reg[_dbRegNames.RegType] = currType;
            if (rbOracleDirect.Checked || rbOracleOdbc.Checked)
            {
                reg[_dbRegNames.RegDsn] = txtDSN.Text.Trim();
                reg[_dbRegNames.RegDatabase] = txtTSN.Text.Trim();
                reg[_dbRegNames.RegUser] = txtSQLUser.Text.Trim();
                reg[_dbRegNames.RegPswd] = txtSQLPassword.Text.Trim();
                // As in the load path, port and direct flag are written only when the port key
                // already exists, so they are never created here.
                if (reg.Exists(_dbRegNames.RegPort))
                {
                    reg[_dbRegNames.RegPort] = nmbPort.Value;
                    reg[_dbRegNames.RegDirectCon] = chkDirect.Checked;
                }
            }
            else
            {
                reg[_dbRegNames.RegDsn] = txtDsnSql.Text.Trim();
                reg[_dbRegNames.RegUser] = txtUserSql.Text.Trim();
                reg[_dbRegNames.RegPswd] = txtPswdSql.Text.Trim();
            }
            // Field lists may not carry over between database types, so every table's fields are
            // cleared when the type changes.
            if (previousType != currType)
            {
                foreach (DbTable t in Tables)
                {
                    t.ClearFields();
                }
            }
        }

        /// <summary>
        /// Validates and saves the page being left. Returns true to block navigation, and false to
        /// let the user move on.
        /// </summary>
        private bool CheckTab(TabPage page)
        {
            if (page == tabPageCredentials)
            {
                // A failed connection test keeps the user on the credentials page, and nothing is
                // saved.
                if (!FinalCheckConnectionSettings())
                {
                    return true;
                }
                SaveCredentials();
            }
            else if (page == tabPageDB)
            {
                // Clears any status text left on the progress label before the name is checked.
                EndProcess("");
                if (string.IsNullOrWhiteSpace(txtDatabase.Text))
                {
                    HIPAAMessageBox.Show("You need to specify Database Name", "Database", HIPAAMessageIcons.Exclamation);
                    return true;
                }
                RegistryUtil.GetRegistryWrapper()[_dbRegNames.RegDatabase] = txtDatabase.Text.Trim();
                // Closing here makes the next test open a fresh connection that includes the
                // chosen database.
                _db.CloseConnection();
            }
            else if (page == tabPageTables)
            {
                string execStatus = "Testing and Creating Tables";
                StartProcess(execStatus);

                // When every table already exists, the names are saved and options asked, and the
                // method returns right away.
                if (!CheckNonExistingTables())
                {
                    SaveTablesData();
                    EndProcess(execStatus + ": Passed");
                    CheckOptions(page.Name);
                    return false;
                }
                // Asks the user before creating the missing tables. It checks again afterwards,
                // and if any table is still missing the user stays on this page.
                CreateNonExistingTables();
                if (CheckNonExistingTables())
                {
                    EndProcess(execStatus + ": Failed");
                    return true;
                }

                SaveTablesData();
                EndProcess(execStatus + ": Passed");
            }
            else if (page == tabPageFields)
            {
                if (rbFieldsDefault.Checked)
                {
                    string execStatus = "Testing and saving Field Configuration";
                    StartProcess(execStatus);
                    if (!_checkFieldsFunc(lblConType.Text.ToLower().Contains("oracle"), _db))
                    {
                        EndProcess(execStatus + ": Failed");
                        HIPAAMessageBox.Show("There are missing fields in tables!" + Environment.NewLine +
                            "You need either to uncheck missing fields" + Environment.NewLine +
                            "Or to fix them manually",
                            "Fields", HIPAAMessageIcons.Exclamation);
                        return true;
                    }
                    EndProcess(execStatus + ": Passed");
                }
            }
            else if (page == tabPageEDIExchange)
            {
                // Returning true after an attempted creation keeps the user here to see the
                // refreshed grid. A later Next with nothing missing clears the list and moves on,
                // and while tables stay missing each press tries to create them again.
                if (chkEdiExchangeTable.Checked)
                {
                    if(CreateEdiExchangeTables())
                    {
                        GetEdiExchangeTables();
                        return true;
                    }
                    tableEdiExch = null;
                    return false;
                }
            }
            else if (page == tabPage999Tables)
            {
                if (chk999FileTable.Checked)
                {
                    if (Create999Tables())
                    {
                        Get999Tables();
                        return true;
                    }
                    table999 = null;
                    return false;
                }
            }
            // The tables page runs CheckOptions itself in its early-return branch, so it is
            // excluded here.
            if (page != tabPageTables)
            {
                CheckOptions(page.Name);
            }
            return false;
        }

        private void CheckOptions(string pageName)
        {
            if (_options == null)
            {
                return;
            }

            // Asks each option tied to this page. The option whose _question equals
            // "HIPAAClaimStatusResponder" also receives the three response settings from the
            // options page.
            foreach (var dbOption in _options.Where(dbOption => dbOption != null && dbOption.CheckTab(pageName)))
            {
                if(dbOption._question.Equals("HIPAAClaimStatusResponder"))
                {
                    dbOption.Ask(chkSaveResponse.Checked,rbUseSourceTables.Checked,rbUseClaimTables.Checked);
                }
                else
                {
                    dbOption.Ask();
                }
            }

            // When the database page has been removed (Oracle or DB2 types), questions tied to it
            // are asked after the credentials page so they are not skipped.
            if (pageName == tabPageCredentials.Name && !wizardPagesCntrl.TabPages.Contains(tabPageDB))
            {
                foreach (var db in _options.Where(dbOption => dbOption != null
                                                              && dbOption.CheckTab(tabPageDB.Name)))
                {
                    db.Ask();
                }
            }
        }

        private void SetVisibleButtons()
        {
            int selTabPos = wizardPagesCntrl.SelectedIndex;
            btnBack.Enabled = selTabPos != 0;

            // For example, with 9 pages _lastTabPos is 8, and selecting index 8 changes the button
            // text to Finish.
            btnNext.Text = selTabPos != _lastTabPos ? "Next  >" : "Finish";
        }

        private void PreparePage(TabPage currentPage)
        {
            EndProcess("");
            if (currentPage == tabPageDbType)
            {
                // Next is enabled only if one of the type radio buttons is checked.
                CheckIfConnectionTypeIsSelected();
            }
            else if (currentPage == tabPageCredentials)
            {
                // Must run before SetCredentialPanels, which uses this label text to tell ODBC
                // types apart and, through SetTabs, to decide whether the database page exists.
                lblConType.Text = GetConnectionTypeName();
                SetCredentialPanels();
            }
            else if (currentPage == tabPageDB)
            {
                GetDBList();
            }
            else if (currentPage == tabPageTables)
            {
                FillTables(true);
            }
            else if (currentPage == tabPageSuccess)
            {
                // Uses the licensed product name when a license is loaded, and otherwise the
                // application's product name.
                string appname = ProgramLicense.CurrentLicense == null ? Application.ProductName : ProgramLicense.CurrentLicense.Details.ProductName;
                if (rbFieldsDefault.Checked)
                {
                    lblReadyToUse.Text = "You are now ready to use \r\nthe export to database functionality \r\nof " + appname;
                }
                else
                {
                    lblReadyToUse.Text = "The database for \r\n" + appname + " \r\nhas been setup. But you still need to \r\nselect the fields.";
                }
            }
            else if (currentPage == tabPageEDIExchange)
            {
                // Calling the handler directly rebuilds the table list and grid for whatever the
                // checkbox currently shows.
                chkEdiExchangeTable_CheckedChanged(chkEdiExchangeTable, null);
            }
            else if (currentPage == tabPage999Tables)
            {
                chk999FileTable_CheckedChanged(chk999FileTable, null);
            }
        }

        private void BtnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void FrmSQLWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            if (string.IsNullOrWhiteSpace(_helpPath))
            {
                return;
            }
            HelpBase.ShowHelp(this, _helpPath);
        }

        private void CheckIfConnectionTypeIsSelected()
        {
            // Only the radio buttons inside panelType count.
            btnNext.Enabled = panelType.Controls.OfType<RadioButton>()
                .Select( control => control)
                .Any( rb => rb.Checked);
        }

        private string GetConnectionTypeName()
        {
            // First throws if no radio button in panelType is checked. The designer checks
            // rbSqlServer and the type page keeps one checked, which is what this relies on.
            string conType = panelType.Controls.OfType<RadioButton>()
                .Select(control => control)
                .First(rb => rb.Checked).Text;
            return conType;
        }

        private void SelectConnectionType(RadioButton rb)
        {
            // CheckedChanged also fires on the button being unchecked, so only the newly checked
            // button clears the fields. Otherwise a switch would clear them twice.
            if (rb.Checked)
            {
                txtDSN.Text = "";
                txtTSN.Text = "";
                txtSQLUser.Text = "";
                txtSQLPassword.Text = "";

                txtDsnSql.Text = "";
                // The database name is cleared too, because a name from a different server type
                // would not apply.
                txtDatabase.Text = "";
                txtUserSql.Text = "";
                txtPswdSql.Text = "";

                chkDirect.Checked = false;

                btnNext.Enabled = true;
            }
        }

        private void RbOracleOdbc_CheckedChanged(object sender, EventArgs e)
        {
            SelectConnectionType(rbOracleOdbc);
        }

        private void RbODBC_CheckedChanged(object sender, EventArgs e)
        {
            SelectConnectionType(rbODBC);
        }

        private void RbSqlServer_CheckedChanged(object sender, EventArgs e)
        {
            SelectConnectionType(rbSqlServer);
        }

        private void RbOracleDirect_CheckedChanged(object sender, EventArgs e)
        {
            SelectConnectionType(rbOracleDirect);
        }

        private void RbDb2_CheckedChanged(object sender, EventArgs e)
        {
            SelectConnectionType(rbDb2);
        }

        private void SetCredentialPanels()
        {
            tabPageCredentials.SuspendLayout();
            if (rbOracleDirect.Checked || rbOracleOdbc.Checked)
            {
                lblCredentials.Text = "Settings for this connection:";
                pnlOracle.Visible = true;
                panelSQL.Visible = false;
                // Host and port apply only to the direct Oracle type. The ODBC Oracle type
                // connects through a DSN.
                var directCheck = rbOracleDirect.Checked;
                chkDirect.Visible = directCheck;
                lblPort.Visible = directCheck;
                nmbPort.Visible = directCheck;
                if (rbOracleOdbc.Checked)
                { 
                    lblTSN.Text = "TSN Service";
                }
                else
                {
                    // For the direct type, ChangeChkDirect sets port and hostname visibility and
                    // the SID or Server label from chkDirect.
                    ChangeChkDirect();
                }
                lblDSN.Text = directCheck ? "Hostname" : "DSN";
            }
            else
            {
                lblCredentials.Text = "Credentials for this connection:";
                pnlOracle.Visible = false;
                panelSQL.Visible = true;
                panelSQL.Location = _posPanel;

                // True for both "Generic ODBC..." and "ODBC for DB2". The SQL Server text contains
                // no "ODBC".
                bool isOdbc = lblConType.Text.Contains("ODBC");

                lblDsnSql.Text = isOdbc ? "DSN" : "Server Name";
                if (isOdbc)
                {
                    // ODBC types have no Windows or SQL authentication choice, so both credential
                    // boxes stay editable.
                    rbWinAuth.Visible = false;
                    rbSqlAuth.Visible = false;
                    txtUserSql.Enabled = true;
                    txtPswdSql.Enabled = true;
                }
                else
                {
                    rbWinAuth.Visible = true;
                    rbSqlAuth.Visible = true;
                    AuthChanged();
                }
            }
            SetTabs();
            // Re-evaluates Next for the panel now shown, since the text boxes were filled before
            // the panel layout changed.
            btnNext.Enabled = CheckFilledCredentials();

            tabPageCredentials.ResumeLayout(true);
        }

        private void AuthChanged()
        {
            if (rbWinAuth.Checked)
            {
                txtUserSql.Text = "";
                txtPswdSql.Text = "";
                txtUserSql.Enabled = false;
                txtPswdSql.Enabled = false;
                // Grey marks the boxes as unused under Windows authentication. Their text is
                // cleared so no stale credentials are saved.
                txtPswdSql.BackColor = txtUserSql.BackColor = System.Drawing.Color.LightGray;
            }
            else
            {
                txtUserSql.Enabled = true;
                txtPswdSql.Enabled = true;
                txtPswdSql.BackColor = txtUserSql.BackColor = System.Drawing.Color.White;
            }
        }

        private void SetTabs()
        {
            // Oracle and DB2 connections take their database from the credentials page, so the
            // separate database page is removed.
            if (lblConType.Text.Contains(@"Oracle") || lblConType.Text.Contains(@"for DB2"))
            {
                if (wizardPagesCntrl.TabPages.Contains(tabPageDB))
                {
                    wizardPagesCntrl.TabPages.Remove(tabPageDB);
                    CountLastTabPosition();
                }
            }
            else
            {
                if (!wizardPagesCntrl.TabPages.Contains(tabPageDB))
                {
                    // Index 3 puts the page back right after Intro, Type and Credentials.
                    wizardPagesCntrl.TabPages.Insert(3, tabPageDB);
                    CountLastTabPosition();
                }
            }
        }

        private void BtnTestConnection_Click(object sender, EventArgs e)
        {
            TestConnectionWithMessage(OpenSql);
        }

        private void TestConnectionWithMessage(Action<bool, string> openConn)
        {
            // Locks the whole form while the worker runs, so settings cannot change and the user
            // cannot navigate in the middle of a test.
            pictConnection.Visible = true;
            panelSQL.Enabled = false;
            pnlOracle.Enabled = false;
            btnHelp.Enabled = false;
            btnBack.Enabled = false;
            btnNext.Enabled = false;
            btnCancel.Enabled = false;

            // Repaints the disabled state and the busy picture before the worker starts.
            Application.DoEvents();

            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, args) =>
            {
                // TestConnection runs on the worker thread. It returns false instead of throwing,
                // so args.Result is always a bool.
                args.Result = TestConnection(openConn, true);
            };
            // This handler runs back on the UI thread. Next is re-enabled only after a successful
            // test.
            backgroundWorker.RunWorkerCompleted += (sender, args) =>
            {
                bool success = (bool)args.Result;

                pictConnection.Visible = false;
                panelSQL.Enabled = true;
                pnlOracle.Enabled = true;
                btnBack.Enabled = true;
                btnHelp.Enabled = true;

                btnNext.Enabled = success;
                btnCancel.Enabled = true;
                if (success)
                {
                    HIPAAMessageBox.Show(@"Success", @"Test connection", HIPAAMessageIcons.Information);
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        private void BtnTestOrclConnection_Click(object sender, EventArgs e)
        {
            TestConnectionWithMessage(OpenOracle);
        }

        private void OpenSql(bool closeConnection, string dbType)
        {
            // On the credentials page txtDatabase may still be empty. The database page opens
            // again later, with the chosen name.
            _db.OpenSQLConnection(txtDatabase.Text, dbType, txtDsnSql.Text, txtUserSql.Text,
                txtPswdSql.Text, closeConnection);
        }

        private void OpenOracle(bool closeConnection, string dbType)
        {
            // The port is passed as the NumericUpDown's display text, not as a number.
            var clientSettings = new DatabaseSettings(dbType, txtDSN.Text, txtTSN.Text, txtSQLUser.Text,
                txtSQLPassword.Text, chkDirect.Checked, nmbPort.Text);
            _db.OpenSQLConnection(clientSettings, closeConnection);
        }

        /// <summary>
        /// Opens the connection with the current form values. Any exception turns into an error box
        /// and a false result, and closeConnection decides whether the connection stays open for
        /// later queries.
        /// </summary>
        private bool TestConnection(Action<bool, string> openConn, bool closeConnection)
        {
            try
            {
                string dbType = GetDBType();
                // No connection type is selected, so there is nothing to open.
                if (dbType == null)
                {
                    return false;
                }
                    
                openConn(closeConnection, dbType);
                    
                return true;
            }
            catch(Exception e)
            {
                // The message is split with a width of 150 and joined again with line breaks,
                // which keeps the dialog readable.
                string[] firstLine = StringFunc.Split(e.Message, 150);
                Action report = () =>
                {
                    HIPAAMessageBox.Show(string.Join(Environment.NewLine, firstLine),
                        "Test connection", HIPAAMessageIcons.Error);
                    // Clears the database name so the user has to pick or type one again after a
                    // failed connection.
                    txtDatabase.Text = "";
                };
                // When called from the BackgroundWorker, the message box and the text box change
                // are marshalled to the UI thread.
                if (InvokeRequired)
                {
                    Invoke(report);
                }
                else
                {
                    report();
                }
                return false;
            }
        }

        private bool TestDbConnection(bool closeConnection)
        {
            // Reuses an already open connection instead of opening another.
            // FinalCheckConnectionSettings closes it first to force a real test.
            if (_db.CurrentConnection != null && _db.CurrentConnection.State == ConnectionState.Open)
            {
                return true;
            }
            if (rbOracleDirect.Checked || rbOracleOdbc.Checked)
            {
                return TestConnection(OpenOracle, closeConnection);
            }
            else
            {
                return TestConnection(OpenSql, closeConnection);
            }
        }

        private void SetDBType(string dbType)
        {
            var dict = DatabaseUtil.GetDbTypes(true, false, true);
            // If no type table is available, the designer defaults stay selected: SQL Server with
            // SQL authentication.
            if (dict == null)
                return;
            // The SQL Server type value also selects the authentication: MSSQLServer means SQL
            // authentication, and MSSQLServerI means Windows authentication. A value matching no
            // entry leaves the defaults.
            if (dbType == dict["MSSQLServer"])
            {
                rbSqlServer.Checked = true;
                rbSqlAuth.Checked = true;
            }
            else if (dbType == dict["MSSQLServerI"])
            {
                rbSqlServer.Checked = true;
                rbWinAuth.Checked = true;
            }
            else if (dbType == dict["ODBC"])
            {
                rbODBC.Checked = true;
            }
            else if (dbType == dict["ODBC_Oracle"])
            {
                rbOracleOdbc.Checked = true;
            }
            else if (dbType == dict["Oracle"])
            {
                rbOracleDirect.Checked = true;
            }
            else if (dbType == dict["ODBC_Db2"])
            {
                rbDb2.Checked = true;
            }

        }

        /// <summary>
        /// Maps the checked radio buttons back to the stored type value, the reverse of SetDBType.
        /// Returns null when no combination matches, and TestConnection treats that as a failure.
        /// </summary>
        private string GetDBType()
        {
            var dict = DatabaseUtil.GetDbTypes(true, false, true);
            string dbType;
            if (rbSqlServer.Checked && rbSqlAuth.Checked)
            {
                dbType = dict["MSSQLServer"];
            }
            else if (rbSqlServer.Checked && rbWinAuth.Checked)
            {
                dbType = dict["MSSQLServerI"];
            }
            else if (rbODBC.Checked)
            {
                dbType = dict["ODBC"];
            }
            else if (rbOracleOdbc.Checked)
            {
                dbType = dict["ODBC_Oracle"];
            }
            else if (rbOracleDirect.Checked)
            {
                dbType = dict["Oracle"];
            }
            else if (rbDb2.Checked)
            {
                dbType = dict["ODBC_Db2"];
            }
            else
            {
                return null;
            }
            return dbType;
        }

        private void TxtDsnSql_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = CheckFilledCredentials();
        }

        private void TxtUserSql_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = CheckFilledCredentials();
        }

        private void TxtPswdSql_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = CheckFilledCredentials();
        }

        private void TxtDSN_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = CheckFilledCredentials();
        }

        private void TxtTSN_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = CheckFilledCredentials();
        }

        private void TxtSQLUser_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = CheckFilledCredentials();
        }

        private void TxtSQLPassword_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = CheckFilledCredentials();
        }

        /// <summary>
        /// Decides whether Next may be enabled from which required boxes are filled. For the direct
        /// Oracle type with chkDirect off, a TSN, user and password are enough and the DSN may be
        /// empty.
        /// </summary>
        private bool CheckFilledCredentials()
        {
            if (rbOracleDirect.Checked || rbOracleOdbc.Checked)
            {
                bool isdsnEmpty = string.IsNullOrEmpty(txtDSN.Text);
                // A DSN or hostname is required for ODBC Oracle, or for direct Oracle when the
                // TCP/IP option is on.
                if (isdsnEmpty && (rbOracleOdbc.Checked || chkDirect.Checked))
                    return false;

                if (String.IsNullOrEmpty(txtTSN.Text))
                    return false;

                // Only the direct Oracle type requires a user and password. ODBC Oracle may keep
                // them in the data source.
                if (rbOracleDirect.Checked)
                {
                    if (String.IsNullOrEmpty(txtSQLUser.Text) || String.IsNullOrEmpty(txtSQLPassword.Text))
                        return false;
                }
            }
            else
            {
                bool isdsnEmpty = String.IsNullOrEmpty(txtDsnSql.Text);
                if (isdsnEmpty)
                    return false;

                // Only SQL Server with SQL authentication requires a user and password. Windows
                // authentication and the ODBC types do not.
                if ((rbSqlServer.Checked &&rbSqlAuth.Checked))
                {
                    if (String.IsNullOrEmpty(txtPswdSql.Text) || String.IsNullOrEmpty(txtUserSql.Text))
                        return false;
                }
            }
            return true;
        }

        private bool FinalCheckConnectionSettings()
        {
            string execStatus = "Testing Connection";
            StartProcess(execStatus);
            CheckOdbcSettings();
            // The close is needed because TestDbConnection would otherwise report an already open
            // connection as a pass, without trying the edited settings.
            _db.CloseConnection();
            bool status = TestDbConnection(true);
            // Records the test outcome in the registry, whether it passed or failed.
            RegistryUtil.GetRegistryWrapper()[_dbRegNames.RegTested] = status;
            EndProcess($"{execStatus}{(status ? ": Passed" : ": Failed")}");
            return status;
        }

        private void CheckOdbcSettings()
        {
            // Applies only to the non-Oracle ODBC types. All other types return without asking.
            if (lblConType.Text.Contains(@"Oracle"))
            {
                return;
            }
            if (!lblConType.Text.Contains(@"ODBC"))
            {
                return;
            }
            if (!string.IsNullOrEmpty(txtSQLUser.Text.Trim()) || !string.IsNullOrEmpty(txtSQLPassword.Text.Trim()))
            {
                if (HIPAAMessageBox.ShowConfirmation(@"Normally user name and password are configured in
                    the Windows Data Sources (ODBC) manager and do not need to be given here. Do
                    you need these entries?", "ODBC", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    txtSQLUser.Text = "";
                    txtSQLPassword.Text = "";
                }
            }
        }

        private void FrmSQLWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The handle is set to null after closing, so a repeated close event does not touch it
            // again.
            if (!(_db is null))
            {
                _db.CloseConnection();
                _db = null;
            }
        }

        private void GetDBList()
        {
            btnCreateDB.Enabled = false;
            lbDB.Items.Clear();
            // The connection is left open (closeConnection false) because the query below uses
            // _db.CurrentConnection.
            if (!TestConnection(OpenSql, false))
            {
                return;
            }
            if (!rbDb2.Checked)
            {
                btnCreateDB.Enabled = true;
            }
            bool isSqlServer = rbSqlServer.Checked;
            // The generic ODBC choice is treated as MySQL here, so its system schemas are filtered
            // out of the list.
            bool isMySql = rbODBC.Checked;

            string[] excludedDbList = null;
            if (isMySql)
            {
                excludedDbList = new[]
                {
                    "information_schema",
                    "performance_schema",
                    "mysql"
                };
            }

            try
            {
                string query;
                if (isSqlServer)
                {
                    // System databases are excluded in the query itself. The MySQL list is
                    // filtered afterwards, comparing lower-cased names.
                    query = "SELECT name FROM sys.databases WHERE name NOT IN ('master', 'tempdb', 'model', 'msdb');";
                }
                else if (isMySql)
                {
                    query = "SHOW DATABASES";
                }
                else
                {
                    // Other types have no list query. The user types the name, and Next depends
                    // only on that text.
                    btnNext.Enabled = !String.IsNullOrEmpty(txtDatabase.Text);
                    return;
                }

                DbCommand cmd = _db.provider.CreateCommand();
                cmd.CommandText = query;
                cmd.Connection = _db.CurrentConnection;
                DbDataAdapter da = _db.provider.CreateDataAdapter();
                da.SelectCommand = cmd;
                var dt = new DataTable();
                // FillSchema sets up the columns before Fill. Only the first column of each row is
                // read.
                da.FillSchema(dt, SchemaType.Mapped);
                da.Fill(dt);
                cmd.Dispose();
                foreach (DataRow row in dt.Rows)
                {
                    string dbname = row[0].ToString();
                    if (excludedDbList == null || !excludedDbList.Contains(dbname.ToLowerInvariant()))
                    {
                        lbDB.Items.Add(dbname);
                    }
                }
                // A previously saved name is selected in the list when it is present. Next stays
                // enabled even if the name is not listed, since it may be created or typed by
                // hand.
                if (!string.IsNullOrEmpty(txtDatabase.Text))
                {
                    if (lbDB.Items.Contains(txtDatabase.Text))
                    {
                        lbDB.SelectedItem = txtDatabase.Text;
                    }
                    btnNext.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.Show(ex.Message,
                    @"Retrieve list of databases", HIPAAMessageIcons.Exclamation);
                // When the list cannot be read, it is hidden and the manual-entry hint is shown
                // instead.
                lbDB.Visible = false;
                lblChooseDb.Visible = false;
                lblDbListError.Visible = true;
                lblTypeDb.Text = @"Type the Database Name";
            }
        }

        private void LbDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbDB.SelectedIndex > -1)
            {
                // Setting the text fires TxtDatabase_TextChanged while the selection already
                // matches the text, so Create stays off. The line below then disables it
                // explicitly for an existing database.
                txtDatabase.Text = lbDB.SelectedItem.ToString();
                btnCreateDB.Enabled = false;
            }
        }

        private void BtnCreateDB_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtDatabase.Text.Trim()))
            {
                HIPAAMessageBox.Show("Please, specify a Name for a new Database",
                    @"Create Database Error", HIPAAMessageIcons.Exclamation);
                return;
            }
            // The name is concatenated into CREATE DATABASE, so only word characters (\w: letters,
            // digits, underscore) are accepted. For example, "Claims_2" passes, and "my db" is
            // rejected.
            if (!Regex.IsMatch(txtDatabase.Text.Trim(), @"^\w+$"))
            {
                HIPAAMessageBox.Show("Database Name may contain only letters, digits and underscores",
                    @"Create Database Error", HIPAAMessageIcons.Exclamation);
                return;
            }
            try
            {
                string sqlText = "CREATE DATABASE " + txtDatabase.Text.Trim();
                _db.ExecuteCommand(sqlText, false);
                HIPAAMessageBox.Show("Success", @"Create Database", HIPAAMessageIcons.Information);
                btnCreateDB.Enabled = false;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.Show(ex.Message,
                    @"Create Database Error", HIPAAMessageIcons.Exclamation);
            }
        }

        private void TxtDatabase_TextChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = !String.IsNullOrEmpty(txtDatabase.Text);
            // Create is offered whenever the typed name differs from the selected list entry, or
            // when nothing is selected.
            if (lbDB.SelectedIndex < 0 || lbDB.SelectedItem.ToString() != txtDatabase.Text)
            {
                btnCreateDB.Enabled = true;
            }
        }

        /// <summary>
        /// Refreshes the tables grid and each table's existence. askToCreate is true only when the
        /// page is entered, and CreateTables calls back with false so the create prompt cannot
        /// recur.
        /// </summary>
        private void FillTables(bool askToCreate)
        {
            dgvTables.Rows.Clear();
            bool dbExists = TestDbConnection(false);
            if (dbExists)
            {
                foreach (DbTable t in Tables)
                {
                    AddTableToGrid(t, dbExists);
                }
                if(askToCreate && CheckNonExistingTables())
                {
                    CreateNonExistingTables();
                }
                btnNext.Enabled = true;
            }
            else
            {
                // When the connection fails, the name is cleared and Back is clicked, so the user
                // picks a database again on the previous page.
                txtDatabase.Text = String.Empty;
                btnBack.PerformClick();
            }
        }

        private bool CheckNonExistingTables()
        {
            // True when any table is missing. An empty table list gives false.
            return Tables.Any(tb => !tb.Exist);
        }

        private void CreateNonExistingTables()
        {
            if (!TestDbConnection(false))
            {
                return;
            }

            StringBuilder message = new StringBuilder();
            List<DbTable> listOfNotExist = Tables.FindAll(tb => !tb.Exist);
            // Singular or plural wording: one missing table gives "Table doesn't exist:", and more
            // give "Some tables don't exist:".
            message.AppendLine(listOfNotExist.Count == 1 ? "Table doesn't exist:" : "Some tables don't exist:");
            foreach (var table in listOfNotExist)
            {
                message.AppendLine("\t" + table.TableName);
            }
            message.AppendLine();
            message.AppendLine(listOfNotExist.Count == 1 ? "Do you want to create it now?" : "Do you want to create them now?");
            if (HIPAAMessageBox.ShowConfirmation(message.ToString(), "Tables not Found",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                StartProcess("Create new tables");
                CreateTables(listOfNotExist);
                EndProcess();
            }
        }

        private void CreateTables(IEnumerable<DbTable> listOfNotExist)
        {
            foreach (var table in listOfNotExist)
            {
                try
                {
                    // Each table is checked again first, so a table that now exists is not created
                    // a second time.
                    if (!table.Check(_db))
                    {
                        if (!LoadScript(table, out var script))
                        {
                            HIPAAMessageBox.ShowWarning(@"Can't find script for table:" + table.Description, "");
                            // A missing or empty script skips only this table. The others are
                            // still attempted.
                            continue;
                        }
                        _db.ExecuteCommand(script, true);
                    }

                }
                catch (Exception ex)
                {
                    HIPAAMessageBox.ShowError( ex.Message,
                        @"Create Table " + table.TableName + @": Error " + ex.GetType());
                }
            }
            // Always refreshes the main tables grid and its existence flags, even when called for
            // the EDI or 999 lists.
            FillTables(false);
        }

        private bool LoadScript(DbTable table, out string script)
        {
            script = "";
            try
            {
                // Scripts are looked up first under the common application data folder, then under
                // the program's Scripts folder, then under a fixed ProgramData path. The last path
                // is not checked for existence here, so a missing file there simply returns false.
                string fullPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                    @"\HIPAASuite\" + Application.ProductName + @"\Scripts\";
                if (!Directory.Exists(fullPath))
                {
                    fullPath = Application.StartupPath + @"\Scripts\";
                }
                if (!Directory.Exists(fullPath))
                {
                    fullPath = @"C:\ProgramData\HIPAAsuite\" + Application.ProductName + @"\Scripts\";
                }
                var suffix = GetDbSuffixForScript();
                // The type suffix picks the dialect-specific script. For a FileName F under SQL
                // Server, the file read is F_SQLServer.sql, and with no type selected it is F.sql.
                var filename = string.IsNullOrEmpty(suffix) ? table.FileName : $"{table.FileName}_{suffix}";
                var pathFileName = fullPath + filename + ".sql";
                if (System.IO.File.Exists(pathFileName))
                {
                    script = System.IO.File.ReadAllText(pathFileName);
                    // A file containing only whitespace counts as no script.
                    return !String.IsNullOrWhiteSpace(script);
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(@"Error while Load script for Table " + table.Description + ":" +
                    Environment.NewLine + ex.Message, @"Load Script: Error " + ex.GetType());
                return false;
            }
            return false;
        }

        private string GetDbSuffixForScript()
        {
            if (rbODBC.Checked)
            {
                //MySql
                return "mySQL";
            }

            if (rbOracleOdbc.Checked || rbOracleDirect.Checked)
            {
                return "Oracle";
            }

            if (rbDb2.Checked)
            {
                return "DB2";
            }

            if (rbSqlServer.Checked)
            {
                return "SQLServer";
            }
            // Null only when no connection type is selected, and LoadScript then uses the bare
            // file name.
            return null;
        }

        private void AddTableToGrid(DbTable dbTable, bool checkTables)
        {
            if(dbTable == null)
            {
                return;
            }
            int rnum = dgvTables.Rows.Add();
            DataGridViewRow row = dgvTables.Rows[rnum];
            row.Cells[0].Value = dbTable.Description + " Table";
            row.Cells[1].Value = dbTable.TableName;
            // The Tag links the row to its DbTable, so DgvTables_CellValidating can rename the
            // right table.
            row.Tag = dbTable;
            if (checkTables)
            {
                // Check updates the table's Exist flag, which SetImage then shows.
                dbTable.Check(_db);
            }
            SetImage(row, dbTable);
        }

        private static void SetImage(DataGridViewRow row, DbTable table)
        {
            // Column 2 shows the Yes or No image for whether the table exists.
            row.Cells[2].Value = table.Exist ? Resources.Yes : Resources.No;
        }

        private void DgvTables_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the Name column (index 1) is editable and validated.
            if (e.ColumnIndex != 1)
            {
                return;
            }

            DataGridViewRow dataGridViewRow = dgvTables.Rows[e.RowIndex];
            string name = e.FormattedValue.ToString();
            if (String.IsNullOrEmpty(name))
            {
                HIPAAMessageBox.ShowWarning("Table Name can't be empty!", "");
                // Cancelling keeps focus in the cell until a name is given.
                e.Cancel = true;
                return;
            }

            DbTable dbTable = dataGridViewRow.Tag as DbTable;
            if (dbTable == null)
            {
                return;
            }

            // Renames the table before re-checking, so the image reflects whether a table with the
            // new name exists.
            dbTable.SetTableName(name);

            if (TestDbConnection(false))
            {
                dbTable.Check(_db);
            }
            SetImage(dataGridViewRow, dbTable);
        }

        private void ChkDirect_CheckedChanged(object sender, EventArgs e)
        {
            ChangeChkDirect();
        }

        private void ChangeChkDirect()
        {
            bool chkDChecked = chkDirect.Checked;
            lblPort.Visible = chkDChecked;
            // With direct TCP/IP the host and port boxes are shown and the identifier is labelled
            // SID. Without it they are hidden and the identifier is labelled Server.
            lblDSN.Visible = chkDChecked; 
            nmbPort.Visible = chkDChecked;
            txtDSN.Visible = chkDChecked;
            lblTSN.Text = chkDirect.Checked ? "SID" : "Server";
        }

        private void RbSqlAuth_CheckedChanged(object sender, EventArgs e)
        {
            AuthChanged();
        }

        private void chkEdiExchangeTable_CheckedChanged(object sender, EventArgs e)
        {
            // The list is rebuilt on every call. This resets existence flags and restores the list
            // after CheckTab has set it to null.
            tableEdiExch = new List<DbTable>()
            {
                new DbTable("TradingPartner", "TradingPartner", "Trading Partner"),
                new DbTable("TRANS_LOG", "TransLog", "Trading Log"),
                new DbTable("TRANS_LOG_ERRORS", "TransLogErrors", "Trading Log Error"),
                new DbTable("SEND_LOG", "SendLog", "Send Log"),
                new DbTable("SendLogItems", "SendLogItems", "Send Log Item"),
            };
            // RealTime_Log is added only when the product name ends with "Checker" or "Responder".
            if(Application.ProductName != null && (Application.ProductName.EndsWith("Checker") 
                                                   || Application.ProductName.EndsWith("Responder")))
            {
                tableEdiExch.Add(new DbTable("RealTime_Log", "RealTime_Log", "RealTime Log"));
            }

            if (chkEdiExchangeTable.Checked)
            {
                dgvEdiExchangeTables.Visible = true;
                GetEdiExchangeTables();
            }
            else
            {
                dgvEdiExchangeTables.Visible = false;
                dgvEdiExchangeTables.Rows.Clear();
            }
        }

        private void GetEdiExchangeTables()
        {
            dgvEdiExchangeTables.Rows.Clear();
            int rnum = 0;
            // Each table is checked against the database before its row is added, so the images
            // show the current state.
            foreach (DbTable table in tableEdiExch)
            {
                table.Check(_db);
                rnum = dgvEdiExchangeTables.Rows.Add();
                DataGridViewRow row = dgvEdiExchangeTables.Rows[rnum];
                row.Cells[0].Value = table.Description + " Table";
                row.Cells[1].Value = table.TableName;
                row.Cells[2].Value = table.Exist ? Resources.Yes : Resources.No;
                row.Tag = table;
            }
        }

        private bool CreateEdiExchangeTables()
        {
            // Relies on the Exist flags from the last GetEdiExchangeTables call. Returns true when
            // creation was attempted, whatever its outcome, and false when nothing was missing.
            if (tableEdiExch.Any(tb => !tb.Exist))
            {
                List<DbTable> listOfNotExist = tableEdiExch.FindAll(tb => !tb.Exist);
                StartProcess("Create new EDI Exchange tables...");
                CreateTables(listOfNotExist);
                EndProcess();
                return true;
            }
            return false;
        }

        private void chk999FileTable_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilt on every call for the same reasons as the EDI exchange list.
            table999 = new List<DbTable>()
            {
                new DbTable("ImplementationAck", "ImplementationAck", "Implementation Acknowledgment"),
                new DbTable("TransactionResponse", "TransactionResponse", "Transaction Response"),
                new DbTable("SegmentErrors", "SegmentErrors", "Segment Errors"),
                new DbTable("ElementNotes", "ElementNotes", "Element Notes"),
            };
            if (chk999FileTable.Checked)
            {
                dgv999Tables.Visible = true;
                Get999Tables();
            }
            else
            {
                dgv999Tables.Visible = false;
                dgv999Tables.Rows.Clear();
            }
        }

        private void Get999Tables()
        {
            dgv999Tables.Rows.Clear();
            int rnum = 0;
            foreach (DbTable table in table999)
            {
                table.Check(_db);
                rnum = dgv999Tables.Rows.Add();
                DataGridViewRow row = dgv999Tables.Rows[rnum];
                row.Cells[0].Value = table.Description + " Table";
                row.Cells[1].Value = table.TableName;
                row.Cells[2].Value = table.Exist ? Resources.Yes : Resources.No;
                row.Tag = table;
            }
        }

        private bool Create999Tables()
        {
            // Same contract as CreateEdiExchangeTables: true means creation was attempted for at
            // least one missing table.
            if (table999.Any(tb => !tb.Exist))
            {
                List<DbTable> listOfNotExist = table999.FindAll(tb => !tb.Exist);
                StartProcess("Create new 999 tables...");
                CreateTables(listOfNotExist);
                EndProcess();
                return true;
            }
            return false;
        }

        private void chkCreateResponseAuto_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the source-tables choice becomes the default. When unchecked, both
            // choices are cleared, so Ask receives false for both.
            pnlCreateResponse.Enabled = chkCreateResponseAuto.Checked;
            rbUseSourceTables.Checked = chkCreateResponseAuto.Checked;
            rbUseClaimTables.Checked = false;
        }

        private void rbWinAuth_CheckedChanged(object sender, EventArgs e)
        {
            AuthChanged();
        }

        /// <summary>
        /// Stores everything the company setup dialog needs and makes its wizard page reachable.
        /// Without this call, navigation always skips that page.
        /// </summary>
        public void SetCompanySetupConfigs(RegistryUtil registry, LogUtil logUtil, string helpPath,
            Dictionary<string,string> entityTypes = null, bool entityTypesIsRequired = false, 
            bool showEDIVersion = false, bool showEDIVersionOriginal = true)
        {
            _reg = registry;
            _log = logUtil;
            _helpPathCompanySetup = helpPath;
            _dictEntityTypes = entityTypes;
            _entityTypesIsRequired = entityTypesIsRequired;
            _showEDIVersion = showEDIVersion;
            _showEDIVersionOriginal = showEDIVersionOriginal;
            _allowSetupCompany = true;
        }

        private void btnSetupCompany_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the company setup dialog modally, and the using block disposes it once it
                // closes. Exceptions are logged through _log, which SetCompanySetupConfigs has set
                // before this page can be reached.
                using (FrmCompanySetup companySetup = new FrmCompanySetup(_reg, _log, _helpPathCompanySetup, _dictEntityTypes, _entityTypesIsRequired))
                {
                    companySetup.ShowEDIVersion = _showEDIVersion;
                    companySetup.ShowEDIVersionOriginal = _showEDIVersionOriginal;
                    companySetup.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }
    }
}
