using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;
using HIPAAUtilities.Database;

namespace HIPAAEligibilityResponder
{
    /// <summary>
    /// The archive database connection and the names of the archive tables ("Archive Setup");
    /// Create Tables makes each archive table from its source table.
    /// </summary>
    public class FrmDatabaseArchivingSetup : Form
    {
        private readonly RegistryEligibility _reg;
        private ConnectionPanelWithOracle _pnlCon;

        private static readonly string[] TableKeys =
        {
            "EligRequestHeaderArchive", "EligRequestDetailArchive", "EligResponseHeaderArchive", "EligResponseMembersArchive",
            "EligResponseBenefitsArchive", "EligRequestValidationArchive", "TransLogArchive", "TransLogErrorsArchive", "RealtimeLogsArchive"
        };
        private readonly Dictionary<string, TextBox> _tableNames = new Dictionary<string, TextBox>();

        public FrmDatabaseArchivingSetup()
        {
            InitializeComponent();
            _reg = RegistryEligibility.GetRegistryWrapper();
            cboDatabaseType.Items.AddRange(new DatabaseEligibility().GetDatabaseTypes());
        }

        private void FrmDatabaseArchivingSetup_Load(object sender, EventArgs e)
        {
            cboDatabaseType.Text = _reg.RegistryValue("TypeArchive");
            _pnlCon.DSN = _reg.RegistryValue("DSNArchive");
            _pnlCon.Database = _reg.RegistryValue("DatabaseArchive");
            _pnlCon.User = _reg.RegistryValue("UsernameArchive");
            _pnlCon.Password = _reg.RegistryValue("PasswordArchive");
            _pnlCon.Port = _reg.RegistryValue("PortArchive");
            _pnlCon.IsDirect = _reg.BooleanValue("DirectConnectionArchive");
            _pnlCon.ChangeControlForDBType(cboDatabaseType.Text);
            foreach (var pair in _tableNames)
                pair.Value.Text = _reg.RegistryValue(pair.Key);
        }

        private bool SaveSettings()
        {
            if (_pnlCon.CheckSettingsOnErrors(cboDatabaseType.Text))
                return false;
            _reg["TypeArchive"] = cboDatabaseType.Text.Trim();
            _reg["DSNArchive"] = _pnlCon.DSN;
            _reg["DatabaseArchive"] = _pnlCon.Database;
            _reg["UsernameArchive"] = _pnlCon.User;
            _reg["PasswordArchive"] = _pnlCon.Password;
            _reg["PasswordEncryptedArchive"] = false;
            _reg["PortArchive"] = _pnlCon.Port;
            _reg["DirectConnectionArchive"] = _pnlCon.IsDirect;
            foreach (var pair in _tableNames)
                _reg[pair.Key] = pair.Value.Text.Trim();
            return true;
        }

        private void CmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveSettings())
                    Close();
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "");
            }
        }

        private void CmdCreateTables_Click(object sender, EventArgs e)
        {
            try
            {
                if (!SaveSettings())
                    return;
                var service = new ArchiveService();
                service.CreateRequestsArchiveTables(_tableNames["EligRequestHeaderArchive"].Text.Trim(), _tableNames["EligRequestDetailArchive"].Text.Trim());
                service.CreateResponseArchiveTables(_tableNames["EligResponseHeaderArchive"].Text.Trim(), _tableNames["EligResponseMembersArchive"].Text.Trim(),
                    _tableNames["EligResponseBenefitsArchive"].Text.Trim(), _tableNames["EligRequestValidationArchive"].Text.Trim());
                service.CreateTransLogArchiveTables(_tableNames["TransLogArchive"].Text.Trim(), _tableNames["TransLogErrorsArchive"].Text.Trim(),
                    _tableNames["RealtimeLogsArchive"].Text.Trim());
                _reg["TestedArchive"] = true;
                HIPAAMessageBox.ShowInformation("The archive tables are ready.", "");
            }
            catch (Exception ex)
            {
                _reg["TestedArchive"] = false;
                HIPAAMessageBox.ShowError(ex.Message, "");
            }
        }

        #region Designer
        private ComboBox cboDatabaseType;
        private GroupBox grpConnection;
        private GroupBox grpTables;
        private Button cmdCreateTables;
        private Button cmdSave;
        private Button cmdCancel;

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // grpConnection
            // 
            grpConnection = Frm270SQLSetup.NewConnectionGroup("Archive Database", 285, out cboDatabaseType, out _pnlCon);
            grpTables = Frm270SQLSetup.NewTablesGroup("Archive Tables", TableKeys, _tableNames, new Rectangle(340, 5, 400, 285), 26);
            cmdCreateTables = Frm270SQLSetup.NewButton(this, "cmdCreateTables", "Create Tables", new Point(420, 300), CmdCreateTables_Click);
            cmdSave = Frm270SQLSetup.NewButton(this, "cmdSave", "Save", new Point(530, 300), CmdSave_Click);
            cmdCancel = Frm270SQLSetup.NewButton(this, "cmdCancel", "Close", new Point(640, 300), (sender, e) => Close());
            // 
            // FrmDatabaseArchivingSetup
            // 
            CancelButton = cmdCancel;
            ClientSize = new Size(750, 340);
            Controls.Add(grpConnection);
            Controls.Add(grpTables);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmDatabaseArchivingSetup";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Database Archiving Setup";
            Load += FrmDatabaseArchivingSetup_Load;
            ResumeLayout(false);
        }
        #endregion Designer
    }
}
