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

        private Button NewButton(string name, string text, int x, EventHandler click)
        {
            var btn = new Button { Location = new Point(x, 300), Name = name, Size = new Size(110, 30), Text = text };
            if (click != null)
                btn.Click += click;
            Controls.Add(btn);
            return btn;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // grpConnection
            // 
            grpConnection = new GroupBox { Location = new Point(10, 5), Name = "grpConnection", Size = new Size(320, 285), Text = "Archive Database" };
            cboDatabaseType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 22), Name = "cboDatabaseType", Size = new Size(300, 21) };
            cboDatabaseType.SelectedIndexChanged += (sender, e) => _pnlCon.ChangeControlForDBType(cboDatabaseType.Text);
            _pnlCon = new ConnectionPanelWithOracle { Location = new Point(10, 50), Size = new Size(300, 212) };
            grpConnection.Controls.AddRange(new Control[] { cboDatabaseType, _pnlCon });
            // 
            // grpTables
            // 
            grpTables = new GroupBox { Location = new Point(340, 5), Name = "grpTables", Size = new Size(400, 285), Text = "Archive Tables" };
            for (int i = 0; i < TableKeys.Length; i++)
            {
                grpTables.Controls.Add(new Label { AutoSize = true, Location = new Point(10, 25 + i * 26), Text = TableKeys[i] });
                var txt = new TextBox { Location = new Point(200, 22 + i * 26), Name = "txt" + TableKeys[i], Size = new Size(190, 20) };
                grpTables.Controls.Add(txt);
                _tableNames.Add(TableKeys[i], txt);
            }
            cmdCreateTables = NewButton("cmdCreateTables", "Create Tables", 400, CmdCreateTables_Click);
            cmdSave = NewButton("cmdSave", "Save", 515, CmdSave_Click);
            cmdCancel = NewButton("cmdCancel", "Close", 630, (sender, e) => Close());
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
