/*
 * Shows a company-setup script viewer whose database dialect is chosen with radio buttons. On
 * load, the registry "Type" value picks the matching button, and any other value falls back to SQL
 * Server. Every button change then reloads the script with the optional-fields flag and prefix.
 * The embedded ScriptControl reads the current button states through delegates, so it always sees
 * the live selection.
 */
using System;
using System.Windows.Forms;
using HIPAABase;
using HIPAAUtilities.Database;

namespace HIPAAUtilities
{
    public partial class FrmCreateCompanyTable : Form
    {
        private readonly string _helpPath;
        private readonly RegistryUtil _reg;
        private readonly bool _showOptionalFields;
        private readonly string _prefix;
        private readonly DatabaseUtil _db;
        private readonly ScriptControl _scriptControl;

        /// <summary>
        /// InitializeComponent must run before ResizeGrpDb and before the ScriptControl is built,
        /// because both use the designer-created controls.
        /// </summary>
        public FrmCreateCompanyTable(string helpPath, RegistryUtil reg, bool showOracle = false, bool showDb2 = false, bool showOptionalFields = false, string prefix = "")
        {
            _helpPath = helpPath;
            _reg = reg;
            _showOptionalFields = showOptionalFields;
            _prefix = prefix;
            _db = new DatabaseUtil(true, true, true);
            InitializeComponent();
            ResizeGrpDb(showOracle, showDb2);
            // The lambdas read Checked each time they are called rather than once, so later clicks
            // change which dialect LoadScript uses.
            _scriptControl = new ScriptControl("Company_Setup", "CompanySetup",
                DatabaseSettings.GetCommonDatabaseSettings(""), () => optSQLServer.Checked, () => optMySQL.Checked, () => optOracle.Checked, () => optDB2.Checked, null, null)
            { SQLServerSuffix = "SQLServer" };
            groupBox1.Controls.Add(_scriptControl);
            _scriptControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Hides the Oracle and DB2 buttons as requested and narrows the group box by their widths.
        /// With the designer sizes, hiding both takes 414 down to 299 (414 − 64 − 51).
        /// </summary>
        private void ResizeGrpDb(bool showOracle, bool showDb2)
        {
            int resizeWidth = 0;
            optOracle.Visible = showOracle;
            if (!showOracle)
            {
                resizeWidth = optOracle.Width;
            }

            optDB2.Visible = showDb2;
            if (!showDb2)
            {
                resizeWidth += optDB2.Width;
            }

            if (resizeWidth > 0)
            {
                grpDB.Width = grpDB.Width - resizeWidth;
            }
        }

        private void FrmCreateCompanyTable_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                string vDatabaseType = _reg.RegistryValue("Type");
                // Setting optDB2.Checked here also raises OptDB2_CheckedChanged, which loads
                // scripts before the call below.
                if (vDatabaseType == _db.DatabaseTypes["ODBC_Db2"])
                {
                    optDB2.Checked = true;
                }
                else if (vDatabaseType == _db.DatabaseTypes["ODBC"])
                {
                    optMySQL.Checked = true;
                }
                else if (vDatabaseType == _db.DatabaseTypes["Oracle"])
                {
                    optOracle.Checked = true;
                }
                else
                {
                    optSQLServer.Checked = true;
                }

                LoadScripts();
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
            }
        }

        private void LoadScripts()
        {
            _scriptControl.LoadScript(_showOptionalFields, _prefix);
        }

        private void OptSQLServer_Click(System.Object sender, System.EventArgs e)
        {
            LoadScripts();
        }

        private void OptMySQL_Click(System.Object sender, System.EventArgs e)
        {
            LoadScripts();
        }

        private void OptOracle_Click(System.Object sender, System.EventArgs e)
        {
            LoadScripts();
        }

        /// <summary>
        /// This is hooked to CheckedChanged, unlike the Click handlers above. It therefore also
        /// fires when DB2 is unchecked by choosing another button, which reloads the scripts again.
        /// </summary>
        private void OptDB2_CheckedChanged(object sender, System.EventArgs e)
        {
            LoadScripts();
        }

        private void FrmCreateCompanyTable_HelpRequested(System.Object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            // With no help path, pressing F1 does nothing.
            if (!string.IsNullOrEmpty(_helpPath))
            {
                HelpBase.ShowHelp(this, _helpPath);
            }
        }
    }
}
