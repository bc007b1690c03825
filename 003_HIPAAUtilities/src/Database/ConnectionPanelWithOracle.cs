/*
 * A WinForms user control that collects database connection settings and reshapes its layout for
 * ODBC, Oracle or other database types. ChangeControlForDBType sets labels, moves the host and
 * port cells in the grid, and turns the credential boxes on or off. While Oracle is active, the
 * direct-connection checkbox then shows or hides the host and port rows through ChangeChkDirect.
 * Every input control re-raises the control's own TextChanged so a host form can react to any
 * edit. CheckSettingsOnErrors validates the entries, and LoadSettingsFromReg and SaveSettingsToReg
 * move the values to and from a RegistryUtil under fixed key names.
 */
using HIPAABase;
using HIPAABase.Messages;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HIPAAUtilities.Database
{
    public class ConnectionPanelWithOracle : UserControl
    {
        /// <summary>
        /// Database-type string that, when passed to ChangeControlForDBType by exact equality,
        /// clears and disables the user and password boxes.
        /// </summary>
        private readonly string _dbIntegratedSecurity;
        /// <summary>
        /// Set only by ChangeControlForDBType; until it is true, ChangeChkDirect returns early, so
        /// toggling the checkbox changes no layout.
        /// </summary>
        private bool _isOracle;

        private IContainer components;
        private TableLayoutPanel tablePanel;
        private NumericUpDown nmbPort;
        private CheckBox chkDirect;
        private TextBox txtDSN;
        private Label lblDSN;
        private Label lblUsername;
        private Label lblPort;
        private TextBox txtDatabase;
        private TextBox txtSQLPassword;
        private TextBox txtSQLUser;
        private Label lblDatabase;
        private Label lblPassword;
        private CheckBox chkPwdEnc;
        private TableLayoutPanel tableLayoutPanel1;

        public string DSN
        {
            get => txtDSN.Text.Trim();
            set => txtDSN.Text = value;
        }

        public string Database
        {
            get => txtDatabase.Text.Trim();
            set => txtDatabase.Text = value;
        }

        public string User
        {
            get => txtSQLUser.Text.Trim();
            set => txtSQLUser.Text = value;
        }

        public string Password
        {
            get => txtSQLPassword.Text.Trim();
            set => txtSQLPassword.Text = value;
        }

        public bool IsDirect
        {
            get => chkDirect.Checked;
            set => chkDirect.Checked = value;
        }

        public bool PasswordEncrypted
        {
            get => chkPwdEnc.Checked;
            set => chkPwdEnc.Checked = value;
        }

        /// <summary>
        /// A spinner value of 0 reads back as "", so zero means no port. The setter ignores text
        /// that is not an integer and keeps the old value: "1521" sets 1521, while "" leaves the
        /// designer default of 1521 or whatever value was there before.
        /// </summary>
        public string Port
        {
            get => nmbPort.Value > 0 ? nmbPort.Value.ToString(StringFunc.EngCulture) : "";
            set
            {
                if (int.TryParse(value, out var port))
                {
                    nmbPort.Value = port;
                }
            }
        }

        /// <summary>
        /// Hides the base Size with a 2-pixel offset. Setting width 240 stores a base width of 242,
        /// and Width subtracts 2 again, so reading back gives 240.
        /// </summary>
        public new Size Size
        {
            get => new Size(Width, base.Size.Height);
            set => base.Size = new Size(value.Width + 2, value.Height);
        }

        public new int Width => base.Size.Width - 2;

        public ConnectionPanelWithOracle(string dbIntegratedSecurity)
        {
            this._dbIntegratedSecurity = dbIntegratedSecurity;
            InitializeComponent();
        }

        /// <summary>
        /// Without an argument, the integrated-security type string comes from DatabaseUtil.
        /// </summary>
        public ConnectionPanelWithOracle()
        {
            this._dbIntegratedSecurity = DatabaseUtil.GetSqlServerIntegratedSecurity();
            InitializeComponent();
        }

        /// <summary>
        /// With a direct connection the second field is labelled SID; otherwise it is labelled
        /// Server.
        /// </summary>
        private void SetOracleNames()
        {
            lblDatabase.Text = chkDirect.Checked ? "SID" : "Server";
        }

        public void ChangeControlForDBType(string databaseType)
        {
            // ODBC wins: a type string containing both "ODBC Connection" and "Oracle" is handled
            // as ODBC, not Oracle.
            var isODBC = databaseType.Contains("ODBC Connection");
            _isOracle = !isODBC && databaseType.Contains("Oracle");

            if (isODBC)
            {
                lblDSN.Text = "Data Source Name";
            }
            else
            {
                lblDSN.Text = _isOracle ? "Hostname" : "Database Server Name";
            }

            if (_isOracle)
            {
                SetOracleNames();
            }
            else
            {
                lblDatabase.Text = "Database";
            }

            SetOracleVisible(_isOracle);

            // Exact string comparison, unlike the Contains checks above; on a match any typed
            // credentials are cleared as well as disabled.
            if (databaseType == _dbIntegratedSecurity)
            {
                txtSQLUser.Text = "";
                txtSQLPassword.Text = "";
                txtSQLUser.Enabled = false;
                txtSQLPassword.Enabled = false;
                txtSQLUser.BackColor = txtSQLPassword.BackColor = Color.LightGray;
            }
            else
            {
                txtSQLUser.Enabled = true;
                txtSQLPassword.Enabled = true;
                txtSQLUser.BackColor = txtSQLPassword.BackColor = Color.White;
            }
        }

        public bool CheckSettingsOnErrors(string databaseType)
        {
            var isODBC = databaseType.Contains("ODBC Connection");
            var isOracle = databaseType.Contains("Oracle") && !isODBC;
            // A host is required for every non-Oracle type, and for Oracle only when direct is
            // checked, since Oracle without direct hides the host box.
            var directNeeded = isOracle && IsDirect || !isOracle;

            // Returns true when a problem was found and a warning was shown.
            if (string.IsNullOrWhiteSpace(txtDSN.Text) & directNeeded)
            {
                HIPAAMessageBox.ShowWarning($"{(isODBC ? "Data Source Name" : "Database Server Name")} is empty!");
                return true;
            }

            if (isODBC)
            {
                // Filled ODBC fields trigger a question. Answering No clears them and answering
                // Yes keeps them; either way the method returns false.
                if ((!string.IsNullOrWhiteSpace(txtDatabase.Text) ||
                     !string.IsNullOrWhiteSpace(txtSQLUser.Text) ||
                     !string.IsNullOrWhiteSpace(txtSQLPassword.Text)) &&
                    HIPAAMessageBox.ShowConfirmation("Normally database, user name and password are configured in\r\n                    the Windows Data Sources (ODBC) manager and do not need to be given here. Do\r\n                    you need these entries?",
                        "ODBC", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    txtDatabase.Text = "";
                    txtSQLUser.Text = "";
                    txtSQLPassword.Text = "";
                }
            }
            else
            {
                // Every non-ODBC type needs the second field, which is the SID or Server field for
                // Oracle.
                if (string.IsNullOrWhiteSpace(txtDatabase.Text))
                {
                    HIPAAMessageBox.ShowWarning("Database is empty!");
                    return true;
                }
            }

            return false;
        }

        private void SetDSNSize()
        {
            if (chkDirect.Checked && chkDirect.Visible)
            {
                // In direct mode the host box shares its row with the port spinner. With a table
                // width of 242 and a port width of 59, diffWidth is 175 and the host width is 118.
                // A diffWidth of 0 or less leaves the width unchanged.
                var diffWidth = tablePanel.Width - nmbPort.Width - 8;
                if (diffWidth>0) txtDSN.Size = new Size(diffWidth - 57, txtDSN.Size.Height);
            }
            else
            {
                // Full-width case: a base width of 242 gives Width 240, so the host box is 193
                // wide.
                txtDSN.Size = new Size(Width - 47, txtDSN.Size.Height);
            }
        }

        private void ConnectionPanel_SizeChanged(object sender, EventArgs e)
        {
            // Size.Width is the base width minus 2, so a base of 242 gives the other boxes a width
            // of 190.
            var labelWith = Size.Width - 50;
            int height = txtDSN.Size.Height;
            SetDSNSize();
            txtDatabase.Size = new Size(labelWith, height);
            txtSQLUser.Size = new Size(labelWith, height);
            txtSQLPassword.Size = new Size(labelWith, height);
        }

        /// <summary>
        /// These handlers forward each edit as the control's own TextChanged.
        /// </summary>
        private void TxtDSN_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        private void TxtDatabase_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        private void TxtSQLUser_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        private void TxtSQLPassword_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        private void ChkDirect_CheckedChanged(object sender, EventArgs e)
        {
            // The layout is updated before TextChanged is raised, so listeners see the new
            // arrangement.
            ChangeChkDirect();
            OnTextChanged(e);
        }

        private void ChangeChkDirect()
        {
            if (!_isOracle) return;
            if (chkDirect.Checked)
            {
                nmbPort.Visible = true;
                txtDSN.Visible = true;
                // Rows 1 and 2 hold the port/host labels and the spinner/host box. They are
                // restored to the designer percentages or collapsed to zero height.
                tablePanel.RowStyles[1].Height = 10.9f;
                tablePanel.RowStyles[2].Height = 14.1f;
            }
            else
            {
                tablePanel.RowStyles[1].Height = 0;
                nmbPort.Visible = false;
                txtDSN.Visible = false;
                tablePanel.RowStyles[2].Height = 0;
            }
            SetDSNSize();
            SetOracleNames();
        }

        /// <summary>
        /// For Oracle, the host label and box move to column 1 beside the port in column 0, and row
        /// 0 (the checkbox) gets 30 px. Otherwise the host spans both columns, row 0 collapses, and
        /// rows 1 and 2 are restored because an earlier Oracle non-direct state may have zeroed
        /// them.
        /// </summary>
        private void SetOracleVisible(bool isOracle)
        {
            chkDirect.Visible = isOracle;

            if (isOracle)
            {
                tablePanel.SetColumnSpan(lblDSN, 1);
                tablePanel.SetColumnSpan(txtDSN, 1);
                tablePanel.SetColumn(lblDSN, 1);
                tablePanel.SetColumn(txtDSN, 1);
                tablePanel.SetColumn(lblPort, 0);
                tablePanel.SetColumn(nmbPort, 0);
                lblPort.Visible = true;
                tablePanel.RowStyles[0].Height = 30;
                ChangeChkDirect();
            }
            else
            {
                lblPort.Visible = false;
                nmbPort.Visible = false;
                tablePanel.SetColumn(lblDSN, 0);
                tablePanel.SetColumn(txtDSN, 0);
                tablePanel.SetColumnSpan(lblDSN, 2);
                tablePanel.SetColumnSpan(txtDSN, 2);
                lblDSN.Visible = true;
                txtDSN.Visible = true;
                tablePanel.RowStyles[0].Height = 0;
                tablePanel.RowStyles[1].Height = 10.9f;
                tablePanel.RowStyles[2].Height = 14.1f;
                SetDSNSize();
            }
        }

        private void NmbPort_ValueChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        /// <summary>
        /// Sizes the host box once the control loads, since no SizeChanged may have fired yet.
        /// </summary>
        private void ConnectionPanelWithOracle_Load(object sender, EventArgs e)
        {
            SetDSNSize();
        }

        /// <summary>
        /// Each key is applied only when present, so missing keys keep the current values.
        /// PasswordEncrypted is read before Password so the stored flag decides the conversion. If
        /// GetEncryptedStringAlt throws, the raw stored text stays in Password. Setting IsDirect
        /// last can fire ChkDirect_CheckedChanged and relayout an Oracle panel.
        /// </summary>
        public void LoadSettingsFromReg(RegistryUtil reg)
        {
            if (reg["DSN"] != null)
            {
                DSN = reg["DSN"].ToString();
            }
            if (reg["Database"] != null)
            {
                Database = reg["Database"].ToString();
            }
            if (reg["Username"] != null)
            {
                User = reg["Username"].ToString();
            }
            if (reg["PasswordEncrypted"] != null)
            {
                PasswordEncrypted = reg.BooleanValue("PasswordEncrypted");
            }
            if (reg["Password"] != null)
            {
                Password = reg["Password"].ToString();

                try
                {
                    if (PasswordEncrypted)
                    {
                        Password = EncryptionUtil.GetEncryptedStringAlt(Password);
                    }
                }
                catch
                {
                }
            }

            if (reg["Port"] != null)
            {
                Port = reg["Port"].ToString();
            }
            if (reg["DirectConnection"] != null)
            {
                IsDirect = reg.BooleanValue("DirectConnection");
            }
        }

        /// <summary>
        /// The password passes through SetEncryptedString only when the flag is set, and the flag
        /// is stored as well so loading can pick the matching path. A zero port is saved as "".
        /// </summary>
        public void SaveSettingsToReg(RegistryUtil _reg)
        {
            _reg["DSN"] = DSN;
            _reg["Database"] = Database;
            _reg["Username"] = User;
            _reg["Password"] = PasswordEncrypted ? EncryptionUtil.SetEncryptedString(Password) : Password;
            _reg["Port"] = Port;
            _reg["DirectConnection"] = IsDirect;
            _reg["PasswordEncrypted"] = PasswordEncrypted;
        }

        private void chkPwdEnc_CheckedChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 10-row, 2-column grid whose first column is fixed at 65 px, inside a
        /// one-cell outer table. The port spinner defaults to 1521 and allows up to 99999.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtDSN = new TextBox();
            this.lblDSN = new Label();
            this.lblUsername = new Label();
            this.lblPassword = new Label();
            this.lblDatabase = new Label();
            this.txtSQLUser = new TextBox();
            this.txtDatabase = new TextBox();
            this.chkDirect = new CheckBox();
            this.lblPort = new Label();
            this.nmbPort = new NumericUpDown();
            this.tablePanel = new TableLayoutPanel();
            this.chkPwdEnc = new CheckBox();
            this.txtSQLPassword = new TextBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize)this.nmbPort).BeginInit();
            this.tablePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDSN
            // 
            this.txtDSN.BackColor = SystemColors.Window;
            this.txtDSN.Cursor = Cursors.IBeam;
            this.txtDSN.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtDSN.ForeColor = SystemColors.WindowText;
            this.txtDSN.Location = new Point(65, 47);
            this.txtDSN.Margin = new Padding(0);
            this.txtDSN.MaxLength = 0;
            this.txtDSN.Name = "txtDSN";
            this.txtDSN.RightToLeft = RightToLeft.No;
            this.txtDSN.Size = new Size(171, 22);
            this.txtDSN.TabIndex = 4;
            this.txtDSN.TextChanged += new EventHandler(this.TxtDSN_TextChanged);
            // 
            // lblDSN
            // 
            this.lblDSN.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblDSN.AutoSize = true;
            this.lblDSN.BackColor = SystemColors.Control;
            this.lblDSN.Cursor = Cursors.Default;
            this.lblDSN.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblDSN.ForeColor = SystemColors.ControlText;
            this.lblDSN.Location = new Point(65, 31);
            this.lblDSN.Margin = new Padding(0);
            this.lblDSN.Name = "lblDSN";
            this.lblDSN.RightToLeft = RightToLeft.No;
            this.lblDSN.Size = new Size(141, 16);
            this.lblDSN.TabIndex = 3;
            this.lblDSN.Text = "Database Server Name";
            this.lblDSN.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lblUsername
            // 
            this.lblUsername.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblUsername.AutoSize = true;
            this.lblUsername.BackColor = SystemColors.Control;
            this.tablePanel.SetColumnSpan(this.lblUsername, 2);
            this.lblUsername.Cursor = Cursors.Default;
            this.lblUsername.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblUsername.ForeColor = SystemColors.ControlText;
            this.lblUsername.Location = new Point(0, 109);
            this.lblUsername.Margin = new Padding(0);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.RightToLeft = RightToLeft.No;
            this.lblUsername.Size = new Size(67, 16);
            this.lblUsername.TabIndex = 7;
            this.lblUsername.Text = "Username";
            this.lblUsername.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = SystemColors.Control;
            this.tablePanel.SetColumnSpan(this.lblPassword, 2);
            this.lblPassword.Cursor = Cursors.Default;
            this.lblPassword.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblPassword.ForeColor = SystemColors.ControlText;
            this.lblPassword.Location = new Point(0, 148);
            this.lblPassword.Margin = new Padding(0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.RightToLeft = RightToLeft.No;
            this.lblPassword.Size = new Size(65, 16);
            this.lblPassword.TabIndex = 9;
            this.lblPassword.Text = "Password";
            this.lblPassword.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lblDatabase
            // 
            this.lblDatabase.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.BackColor = SystemColors.Control;
            this.tablePanel.SetColumnSpan(this.lblDatabase, 2);
            this.lblDatabase.Cursor = Cursors.Default;
            this.lblDatabase.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblDatabase.ForeColor = SystemColors.ControlText;
            this.lblDatabase.Location = new Point(0, 70);
            this.lblDatabase.Margin = new Padding(0);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.RightToLeft = RightToLeft.No;
            this.lblDatabase.Size = new Size(63, 16);
            this.lblDatabase.TabIndex = 5;
            this.lblDatabase.Text = "Database";
            this.lblDatabase.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txtSQLUser
            // 
            this.txtSQLUser.AcceptsReturn = true;
            this.txtSQLUser.BackColor = SystemColors.Window;
            this.tablePanel.SetColumnSpan(this.txtSQLUser, 2);
            this.txtSQLUser.Cursor = Cursors.IBeam;
            this.txtSQLUser.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtSQLUser.ForeColor = SystemColors.WindowText;
            this.txtSQLUser.Location = new Point(0, 125);
            this.txtSQLUser.Margin = new Padding(0, 0, 7, 0);
            this.txtSQLUser.MaxLength = 0;
            this.txtSQLUser.Name = "txtSQLUser";
            this.txtSQLUser.RightToLeft = RightToLeft.No;
            this.txtSQLUser.Size = new Size(236, 22);
            this.txtSQLUser.TabIndex = 8;
            this.txtSQLUser.TextChanged += new EventHandler(this.TxtSQLUser_TextChanged);
            // 
            // txtDatabase
            // 
            this.txtDatabase.AcceptsReturn = true;
            this.txtDatabase.BackColor = SystemColors.Window;
            this.tablePanel.SetColumnSpan(this.txtDatabase, 2);
            this.txtDatabase.Cursor = Cursors.IBeam;
            this.txtDatabase.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtDatabase.ForeColor = SystemColors.WindowText;
            this.txtDatabase.Location = new Point(0, 86);
            this.txtDatabase.Margin = new Padding(0);
            this.txtDatabase.MaxLength = 0;
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.RightToLeft = RightToLeft.No;
            this.txtDatabase.Size = new Size(236, 22);
            this.txtDatabase.TabIndex = 6;
            this.txtDatabase.TextChanged += new EventHandler(this.TxtDatabase_TextChanged);
            // 
            // chkDirect
            // 
            this.chkDirect.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkDirect.AutoSize = true;
            this.tablePanel.SetColumnSpan(this.chkDirect, 2);
            this.chkDirect.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.chkDirect.Location = new Point(0, 11);
            this.chkDirect.Margin = new Padding(0);
            this.chkDirect.Name = "chkDirect";
            this.chkDirect.Size = new Size(169, 19);
            this.chkDirect.TabIndex = 0;
            this.chkDirect.Text = "Direct TCP/IP connection ";
            this.chkDirect.TextAlign = ContentAlignment.BottomLeft;
            this.chkDirect.UseVisualStyleBackColor = true;
            this.chkDirect.CheckedChanged += new EventHandler(this.ChkDirect_CheckedChanged);
            // 
            // lblPort
            // 
            this.lblPort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblPort.AutoSize = true;
            this.lblPort.BackColor = SystemColors.Control;
            this.lblPort.Cursor = Cursors.Default;
            this.lblPort.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblPort.ForeColor = SystemColors.ControlText;
            this.lblPort.Location = new Point(3, 31);
            this.lblPort.Name = "lblPort";
            this.lblPort.RightToLeft = RightToLeft.No;
            this.lblPort.Size = new Size(32, 16);
            this.lblPort.TabIndex = 1;
            this.lblPort.Text = "Port";
            // 
            // nmbPort
            // 
            this.nmbPort.AutoSize = true;
            this.nmbPort.Font = new Font("Arial", 9.75F);
            this.nmbPort.Location = new Point(0, 47);
            this.nmbPort.Margin = new Padding(0);
            this.nmbPort.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nmbPort.Name = "nmbPort";
            this.nmbPort.Size = new Size(59, 22);
            this.nmbPort.TabIndex = 2;
            this.nmbPort.Value = new decimal(new int[] { 1521, 0, 0, 0 });
            this.nmbPort.ValueChanged += new EventHandler(this.NmbPort_ValueChanged);
            // 
            // tablePanel
            // 
            this.tablePanel.AutoSize = true;
            this.tablePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tablePanel.ColumnCount = 2;
            this.tablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 65F));
            this.tablePanel.ColumnStyles.Add(new ColumnStyle());
            this.tablePanel.Controls.Add(this.chkPwdEnc, 0, 9);
            this.tablePanel.Controls.Add(this.nmbPort, 0, 2);
            this.tablePanel.Controls.Add(this.lblPort, 0, 1);
            this.tablePanel.Controls.Add(this.chkDirect, 0, 0);
            this.tablePanel.Controls.Add(this.txtDatabase, 0, 4);
            this.tablePanel.Controls.Add(this.txtSQLPassword, 0, 8);
            this.tablePanel.Controls.Add(this.txtSQLUser, 0, 6);
            this.tablePanel.Controls.Add(this.lblDatabase, 0, 3);
            this.tablePanel.Controls.Add(this.lblPassword, 0, 7);
            this.tablePanel.Controls.Add(this.lblUsername, 0, 5);
            this.tablePanel.Controls.Add(this.lblDSN, 1, 1);
            this.tablePanel.Controls.Add(this.txtDSN, 1, 2);
            this.tablePanel.Dock = DockStyle.Fill;
            this.tablePanel.Location = new Point(0, 0);
            this.tablePanel.Margin = new Padding(0);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.RowCount = 10;
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10.9F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.1F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10.9F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.1F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10.9F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.1F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 10.9F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.1F));
            this.tablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tablePanel.Size = new Size(242, 212);
            this.tablePanel.TabIndex = 0;
            // 
            // chkPwdEnc
            // 
            this.chkPwdEnc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkPwdEnc.AutoSize = true;
            this.tablePanel.SetColumnSpan(this.chkPwdEnc, 2);
            this.chkPwdEnc.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.chkPwdEnc.Location = new Point(0, 193);
            this.chkPwdEnc.Margin = new Padding(0);
            this.chkPwdEnc.Name = "chkPwdEnc";
            this.chkPwdEnc.Size = new Size(195, 19);
            this.chkPwdEnc.TabIndex = 11;
            this.chkPwdEnc.Text = "Support Password Encryption";
            this.chkPwdEnc.TextAlign = ContentAlignment.BottomLeft;
            this.chkPwdEnc.UseVisualStyleBackColor = true;
            this.chkPwdEnc.CheckedChanged += new EventHandler(this.chkPwdEnc_CheckedChanged);
            // 
            // txtSQLPassword
            // 
            this.txtSQLPassword.AcceptsReturn = true;
            this.txtSQLPassword.BackColor = SystemColors.Window;
            this.tablePanel.SetColumnSpan(this.txtSQLPassword, 2);
            this.txtSQLPassword.Cursor = Cursors.IBeam;
            this.txtSQLPassword.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtSQLPassword.ForeColor = SystemColors.WindowText;
            this.txtSQLPassword.ImeMode = ImeMode.Disable;
            this.txtSQLPassword.Location = new Point(0, 164);
            this.txtSQLPassword.Margin = new Padding(0);
            this.txtSQLPassword.MaxLength = 0;
            this.txtSQLPassword.Name = "txtSQLPassword";
            this.txtSQLPassword.PasswordChar = '*';
            this.txtSQLPassword.RightToLeft = RightToLeft.No;
            this.txtSQLPassword.Size = new Size(236, 22);
            this.txtSQLPassword.TabIndex = 10;
            this.txtSQLPassword.TextChanged += new EventHandler(this.TxtSQLPassword_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.tablePanel, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(242, 212);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ConnectionPanelWithOracle
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(0);
            this.Name = "ConnectionPanelWithOracle";
            this.Size = new Size(242, 212);
            this.Load += new EventHandler(this.ConnectionPanelWithOracle_Load);
            this.SizeChanged += new EventHandler(this.ConnectionPanel_SizeChanged);
            ((ISupportInitialize)this.nmbPort).EndInit();
            this.tablePanel.ResumeLayout(false);
            this.tablePanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
