/*
 * Shows a Windows Forms dialog for editing proxy settings. It writes them to a QlmLicense object
 * and to an ILicenseSettingsProvider store. On load it copies the license's proxy values into the
 * controls, and the two checkboxes enable or disable their own input fields. OK writes the
 * controls back to both the license and the store, then closes the dialog. Cancel only closes it,
 * through the form's CancelButton, so nothing is written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QlmLicenseLib;

namespace HIPAABase.License
{
    public class FrmLicenseProxy : Form
    {
        private readonly QlmLicense _license;
        private readonly ILicenseSettingsProvider _settingsProvider;
        private IContainer components;
        private CheckBox chkAuthServer;
        private Label lblUser;
        private Label lblDomain;
        private Label lblPassword;
        private TextBox txtUser;
        private TextBox txtDomain;
        private TextBox txtPassword;
        private CheckBox chkHost;
        private Label label1;
        private Label lblHost;
        private Label lblPort;
        private NumericUpDown numPort;
        private TextBox txtHost;
        private Button btnOK;
        private Button btnCancel;

        public FrmLicenseProxy(QlmLicense license, ILicenseSettingsProvider settingsProvider)
        {
            _license = license;
            _settingsProvider = settingsProvider;
            InitializeComponent();
        }

        private void ChkAuthServer_CheckedChanged(object sender, EventArgs e)
        {
            txtUser.Enabled = chkAuthServer.Checked;
            txtDomain.Enabled = chkAuthServer.Checked;
            txtPassword.Enabled = chkAuthServer.Checked;
        }

        private void ChkHost_CheckedChanged(object sender, EventArgs e)
        {
            txtHost.Enabled = chkHost.Checked;
            numPort.Enabled = chkHost.Checked;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            this._license.ProxyUser = this.txtUser.Text;
            this._license.ProxyDomain = this.txtDomain.Text;
            this._license.ProxyPassword = this.txtPassword.Text;
            this._license.UseProxyServer = this.chkAuthServer.Checked;
            // The password goes to the store only through the encrypted setter, under "ProxyPass".
            // The Load handler reads it back with GetEncryptedValue and that same key, so the two
            // key strings must stay identical.
            _settingsProvider.SetEncryptedValue("ProxyPass", txtPassword.Text);
            _settingsProvider["ProxyUser"] = this.txtUser.Text;
            _settingsProvider["ProxyDomain"] = this.txtDomain.Text;
            _settingsProvider[nameof(QlmLicense.UseProxyServer)] = this.chkAuthServer.Checked;

            if (this.chkHost.Checked)
            {
                this._license.ProxyHost = this.txtHost.Text;
                this._license.ProxyPort = (int)this.numPort.Value;
                _settingsProvider[nameof(QlmLicense.ProxyHost)] = this.txtHost.Text;
                _settingsProvider[nameof(QlmLicense.ProxyPort)] = _license.ProxyPort;
            }
            else
            {
                // With no explicit host, the license falls back to port 80, but the store keeps an
                // empty string for the port, not 80.
                this._license.ProxyHost = "";
                this._license.ProxyPort = 80;
                _settingsProvider[nameof(QlmLicense.ProxyHost)] = "";
                _settingsProvider[nameof(QlmLicense.ProxyPort)] = "";
            }

            this.Close();
        }

        private void FrmLicenseProxy_Load(object sender, EventArgs e)
        {
            // Assigning Checked raises ChkAuthServer_CheckedChanged only when the value actually
            // changes from the designer default of false.
            this.chkAuthServer.Checked = this._license.UseProxyServer;
            if (chkAuthServer.Checked)
            {
                this.txtUser.Text = this._license.ProxyUser;
                this.txtDomain.Text = this._license.ProxyDomain;
                // The password comes from the encrypted store, not from the license.
                this.txtPassword.Text = _settingsProvider.GetEncryptedValue("ProxyPass");
            }

            // An empty host means no explicit proxy, so chkHost stays unchecked and the port keeps
            // the designer default of 80.
            if (string.IsNullOrEmpty(this._license.ProxyHost)) return;
            this.chkHost.Checked = true;
            this.txtHost.Text = this._license.ProxyHost;
            // NumericUpDown throws if ProxyPort falls outside the 0–65535 range set in
            // InitializeComponent.
            this.numPort.Value = this._license.ProxyPort;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Load, CheckedChanged and Click handlers. Enter triggers
        /// BtnOK_Click through AcceptButton, and Esc closes the dialog through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkAuthServer = new CheckBox();
            this.lblUser = new Label();
            this.lblDomain = new Label();
            this.lblPassword = new Label();
            this.txtUser = new TextBox();
            this.txtDomain = new TextBox();
            this.txtPassword = new TextBox();
            this.chkHost = new CheckBox();
            this.label1 = new Label();
            this.lblHost = new Label();
            this.lblPort = new Label();
            this.numPort = new NumericUpDown();
            this.txtHost = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.numPort.BeginInit();
            this.SuspendLayout();

            this.chkAuthServer.AutoSize = true;
            this.chkAuthServer.Location = new Point(9, 10);
            this.chkAuthServer.Margin = new Padding(2, 3, 2, 3);
            this.chkAuthServer.Name = "chkAuthServer";
            this.chkAuthServer.Size = new Size(279, 17);
            this.chkAuthServer.TabIndex = 0;
            this.chkAuthServer.Text = "Use an authenicated server to connect to the internet";
            this.chkAuthServer.UseVisualStyleBackColor = true;
            this.chkAuthServer.CheckedChanged += new EventHandler(this.ChkAuthServer_CheckedChanged);

            this.lblUser.AutoSize = true;
            this.lblUser.Location = new Point(31, 41);
            this.lblUser.Margin = new Padding(2, 0, 2, 0);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(32, 13);
            this.lblUser.TabIndex = 1;
            this.lblUser.Text = "User:";

            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new Point(31, 68);
            this.lblDomain.Margin = new Padding(2, 0, 2, 0);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new Size(46, 13);
            this.lblDomain.TabIndex = 2;
            this.lblDomain.Text = "Domain:";

            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(31, 94);
            this.lblPassword.Margin = new Padding(2, 0, 2, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(56, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password:";

            this.txtUser.Location = new Point(87, 38);
            this.txtUser.Margin = new Padding(2, 3, 2, 3);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new Size(285, 20);
            this.txtUser.TabIndex = 4;

            this.txtDomain.Location = new Point(87, 64);
            this.txtDomain.Margin = new Padding(2, 3, 2, 3);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new Size(285, 20);
            this.txtDomain.TabIndex = 5;

            this.txtPassword.Location = new Point(87, 90);
            this.txtPassword.Margin = new Padding(2, 3, 2, 3);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(285, 20);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.UseSystemPasswordChar = true;

            this.chkHost.AutoSize = true;
            this.chkHost.Location = new Point(9, 120);
            this.chkHost.Margin = new Padding(2, 3, 2, 3);
            this.chkHost.Name = "chkHost";
            this.chkHost.Size = new Size(234, 17);
            this.chkHost.TabIndex = 7;
            this.chkHost.Text = "Specify the host and port of the proxy server";
            this.chkHost.UseVisualStyleBackColor = true;
            this.chkHost.CheckedChanged += new EventHandler(this.ChkHost_CheckedChanged);

            this.label1.AutoSize = true;
            this.label1.Location = new Point(28, 140);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(341, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Dy default, the proxy server configured in Internet Explorer will be used.";

            this.lblHost.AutoSize = true;
            this.lblHost.Location = new Point(31, 175);
            this.lblHost.Margin = new Padding(2, 0, 2, 0);
            this.lblHost.Name = "lblHost";
            this.lblHost.Size = new Size(32, 13);
            this.lblHost.TabIndex = 9;
            this.lblHost.Text = "Host:";

            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(31, 202);
            this.lblPort.Margin = new Padding(2, 0, 2, 0);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(29, 13);
            this.lblPort.TabIndex = 10;
            this.lblPort.Text = "Port:";

            this.numPort.Location = new Point(87, 198);
            this.numPort.Margin = new Padding(2, 3, 2, 3);
            this.numPort.Maximum = new decimal(new int[4]
            {
                65535,
                0,
                0,
                0
            });
            this.numPort.Name = "numPort";
            this.numPort.Size = new Size(64, 20);
            this.numPort.TabIndex = 11;
            this.numPort.Value = new decimal(new int[4]
            {
                80,
                0,
                0,
                0
            });

            this.txtHost.Location = new Point(87, 172);
            this.txtHost.Margin = new Padding(2, 3, 2, 3);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new Size(285, 20);
            this.txtHost.TabIndex = 12;

            this.btnOK.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnOK.Location = new Point(169, 224);
            this.btnOK.Margin = new Padding(2, 3, 2, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(100, 30);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnCancel.Location = new Point(273, 224);
            this.btnCancel.Margin = new Padding(2, 3, 2, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 30);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;

            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 266);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtHost);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblHost);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkHost);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.chkAuthServer);
            this.Margin = new Padding(2, 3, 2, 3);
            this.Name = "FrmLicenseProxy";
            this.ShowIcon = false;
            this.Text = "Proxy Settings";
            this.Load += new EventHandler(this.FrmLicenseProxy_Load);
            this.numPort.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
