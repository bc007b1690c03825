namespace HIPAAsuiteRegistryManager
{
    partial class RegistryManagerForm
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
            this.treeViewRegistryHives = new System.Windows.Forms.TreeView();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.deleteFileBtn = new System.Windows.Forms.Button();
            this.copyToFileSettingsBtn = new System.Windows.Forms.Button();
            this.copyToDefaultUsersSettingsBtn = new System.Windows.Forms.Button();
            this.copyToCurrentUserSettingsBtn = new System.Windows.Forms.Button();
            this.copyToLocalMachineSettingsBtn = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.refreshBtn = new System.Windows.Forms.Button();
            this.RegHiveChkbx = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioBtnUsersSettings = new System.Windows.Forms.RadioButton();
            this.radioBtnLocalMachineSettings = new System.Windows.Forms.RadioButton();
            this.radioBtnCurrentUserSettings = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.helpBtn = new System.Windows.Forms.Button();
            this.radioBtnFileSettings = new System.Windows.Forms.RadioButton();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewRegistryHives
            // 
            this.treeViewRegistryHives.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewRegistryHives.Location = new System.Drawing.Point(3, 16);
            this.treeViewRegistryHives.Name = "treeViewRegistryHives";
            this.treeViewRegistryHives.Size = new System.Drawing.Size(474, 420);
            this.treeViewRegistryHives.TabIndex = 0;
            this.treeViewRegistryHives.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeViewRegistryHives_MouseClick);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.deleteFileBtn);
            this.groupBox6.Controls.Add(this.copyToFileSettingsBtn);
            this.groupBox6.Controls.Add(this.copyToDefaultUsersSettingsBtn);
            this.groupBox6.Controls.Add(this.copyToCurrentUserSettingsBtn);
            this.groupBox6.Controls.Add(this.copyToLocalMachineSettingsBtn);
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(502, 97);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(291, 149);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Copy settings";
            // 
            // deleteFileBtn
            // 
            this.deleteFileBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteFileBtn.Location = new System.Drawing.Point(153, 115);
            this.deleteFileBtn.Name = "deleteFileBtn";
            this.deleteFileBtn.Size = new System.Drawing.Size(129, 23);
            this.deleteFileBtn.TabIndex = 16;
            this.deleteFileBtn.Text = "Delete File";
            this.deleteFileBtn.UseVisualStyleBackColor = true;
            this.deleteFileBtn.Click += new System.EventHandler(this.DeleteFileBtn_Click);
            // 
            // copyToFileSettingsBtn
            // 
            this.copyToFileSettingsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.copyToFileSettingsBtn.Location = new System.Drawing.Point(3, 115);
            this.copyToFileSettingsBtn.Name = "copyToFileSettingsBtn";
            this.copyToFileSettingsBtn.Size = new System.Drawing.Size(129, 23);
            this.copyToFileSettingsBtn.TabIndex = 15;
            this.copyToFileSettingsBtn.Text = "Copy to File";
            this.copyToFileSettingsBtn.UseVisualStyleBackColor = true;
            this.copyToFileSettingsBtn.Click += new System.EventHandler(this.CopyToFileSettingsBtn_Click);
            // 
            // copyToDefaultUsersSettingsBtn
            // 
            this.copyToDefaultUsersSettingsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.copyToDefaultUsersSettingsBtn.Location = new System.Drawing.Point(3, 86);
            this.copyToDefaultUsersSettingsBtn.Name = "copyToDefaultUsersSettingsBtn";
            this.copyToDefaultUsersSettingsBtn.Size = new System.Drawing.Size(279, 23);
            this.copyToDefaultUsersSettingsBtn.TabIndex = 14;
            this.copyToDefaultUsersSettingsBtn.Text = "Copy to Default Users Settings";
            this.copyToDefaultUsersSettingsBtn.UseVisualStyleBackColor = true;
            this.copyToDefaultUsersSettingsBtn.Click += new System.EventHandler(this.CopyToUsersSettingsBtn_Click);
            // 
            // copyToCurrentUserSettingsBtn
            // 
            this.copyToCurrentUserSettingsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.copyToCurrentUserSettingsBtn.Location = new System.Drawing.Point(3, 28);
            this.copyToCurrentUserSettingsBtn.Name = "copyToCurrentUserSettingsBtn";
            this.copyToCurrentUserSettingsBtn.Size = new System.Drawing.Size(279, 23);
            this.copyToCurrentUserSettingsBtn.TabIndex = 13;
            this.copyToCurrentUserSettingsBtn.Text = "Copy to Current User Settings";
            this.copyToCurrentUserSettingsBtn.UseVisualStyleBackColor = true;
            this.copyToCurrentUserSettingsBtn.Click += new System.EventHandler(this.CopyToDefaultUserSettingsBtn_Click);
            // 
            // copyToLocalMachineSettingsBtn
            // 
            this.copyToLocalMachineSettingsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.copyToLocalMachineSettingsBtn.Location = new System.Drawing.Point(3, 57);
            this.copyToLocalMachineSettingsBtn.Name = "copyToLocalMachineSettingsBtn";
            this.copyToLocalMachineSettingsBtn.Size = new System.Drawing.Size(279, 23);
            this.copyToLocalMachineSettingsBtn.TabIndex = 12;
            this.copyToLocalMachineSettingsBtn.Text = "Copy to Local Machine Settings";
            this.copyToLocalMachineSettingsBtn.UseVisualStyleBackColor = true;
            this.copyToLocalMachineSettingsBtn.Click += new System.EventHandler(this.CopyToLocalMachineSettingsBtn_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.refreshBtn);
            this.groupBox4.Controls.Add(this.RegHiveChkbx);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(14, 31);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(311, 53);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "HIPAAsuite Registry settings";
            // 
            // refreshBtn
            // 
            this.refreshBtn.Location = new System.Drawing.Point(205, 20);
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Size = new System.Drawing.Size(100, 23);
            this.refreshBtn.TabIndex = 3;
            this.refreshBtn.Text = "Refresh";
            this.refreshBtn.UseVisualStyleBackColor = true;
            this.refreshBtn.Click += new System.EventHandler(this.RefreshBtn_Click);
            // 
            // RegHiveChkbx
            // 
            this.RegHiveChkbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RegHiveChkbx.FormattingEnabled = true;
            this.RegHiveChkbx.Items.AddRange(new object[] {
            "Current User Settings",
            "Local Machine Settings",
            "Default User's Settings",
            "File Settings"});
            this.RegHiveChkbx.Location = new System.Drawing.Point(6, 22);
            this.RegHiveChkbx.Name = "RegHiveChkbx";
            this.RegHiveChkbx.Size = new System.Drawing.Size(181, 21);
            this.RegHiveChkbx.TabIndex = 4;
            this.RegHiveChkbx.SelectedIndexChanged += new System.EventHandler(this.RegHiveChkbx_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioBtnFileSettings);
            this.groupBox3.Controls.Add(this.radioBtnUsersSettings);
            this.groupBox3.Controls.Add(this.radioBtnLocalMachineSettings);
            this.groupBox3.Controls.Add(this.radioBtnCurrentUserSettings);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(505, 263);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(288, 119);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Set the suite to read from";
            // 
            // radioBtnUsersSettings
            // 
            this.radioBtnUsersSettings.AutoSize = true;
            this.radioBtnUsersSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnUsersSettings.Location = new System.Drawing.Point(6, 64);
            this.radioBtnUsersSettings.Name = "radioBtnUsersSettings";
            this.radioBtnUsersSettings.Size = new System.Drawing.Size(233, 17);
            this.radioBtnUsersSettings.TabIndex = 3;
            this.radioBtnUsersSettings.TabStop = true;
            this.radioBtnUsersSettings.Tag = "3";
            this.radioBtnUsersSettings.Text = "Default User's Settings (For system account)";
            this.radioBtnUsersSettings.UseVisualStyleBackColor = true;
            this.radioBtnUsersSettings.CheckedChanged += new System.EventHandler(this.radioBtnRegSettings_CheckedChanged);
            // 
            // radioBtnLocalMachineSettings
            // 
            this.radioBtnLocalMachineSettings.AutoSize = true;
            this.radioBtnLocalMachineSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnLocalMachineSettings.Location = new System.Drawing.Point(6, 41);
            this.radioBtnLocalMachineSettings.Name = "radioBtnLocalMachineSettings";
            this.radioBtnLocalMachineSettings.Size = new System.Drawing.Size(181, 17);
            this.radioBtnLocalMachineSettings.TabIndex = 1;
            this.radioBtnLocalMachineSettings.TabStop = true;
            this.radioBtnLocalMachineSettings.Tag = "2";
            this.radioBtnLocalMachineSettings.Text = "Local machine settings (All users)";
            this.radioBtnLocalMachineSettings.UseVisualStyleBackColor = true;
            this.radioBtnLocalMachineSettings.CheckedChanged += new System.EventHandler(this.radioBtnRegSettings_CheckedChanged);
            // 
            // radioBtnCurrentUserSettings
            // 
            this.radioBtnCurrentUserSettings.AutoSize = true;
            this.radioBtnCurrentUserSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnCurrentUserSettings.Location = new System.Drawing.Point(6, 19);
            this.radioBtnCurrentUserSettings.Name = "radioBtnCurrentUserSettings";
            this.radioBtnCurrentUserSettings.Size = new System.Drawing.Size(123, 17);
            this.radioBtnCurrentUserSettings.TabIndex = 0;
            this.radioBtnCurrentUserSettings.TabStop = true;
            this.radioBtnCurrentUserSettings.Tag = "1";
            this.radioBtnCurrentUserSettings.Text = "Current User settings";
            this.radioBtnCurrentUserSettings.UseVisualStyleBackColor = true;
            this.radioBtnCurrentUserSettings.CheckedChanged += new System.EventHandler(this.radioBtnRegSettings_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.treeViewRegistryHives);
            this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(12, 97);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(480, 439);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Registry";
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.125F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.Location = new System.Drawing.Point(502, 584);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(2);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(88, 31);
            this.btnHelp.TabIndex = 13;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.125F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(706, 584);
            this.btnExit.Margin = new System.Windows.Forms.Padding(2);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(88, 31);
            this.btnExit.TabIndex = 14;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.cancelBtn.Location = new System.Drawing.Point(718, 510);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 15;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // helpBtn
            // 
            this.helpBtn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.helpBtn.Location = new System.Drawing.Point(637, 510);
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.Size = new System.Drawing.Size(75, 23);
            this.helpBtn.TabIndex = 16;
            this.helpBtn.Text = "Help";
            this.helpBtn.UseVisualStyleBackColor = true;
            this.helpBtn.Click += new System.EventHandler(this.helpBtn_Click);
            // 
            // radioBtnFileSettings
            // 
            this.radioBtnFileSettings.AutoSize = true;
            this.radioBtnFileSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnFileSettings.Location = new System.Drawing.Point(6, 87);
            this.radioBtnFileSettings.Name = "radioBtnFileSettings";
            this.radioBtnFileSettings.Size = new System.Drawing.Size(82, 17);
            this.radioBtnFileSettings.TabIndex = 4;
            this.radioBtnFileSettings.TabStop = true;
            this.radioBtnFileSettings.Tag = "3";
            this.radioBtnFileSettings.Text = "File Settings";
            this.radioBtnFileSettings.UseVisualStyleBackColor = true;
            // 
            // RegistryManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(810, 548);
            this.Controls.Add(this.helpBtn);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistryManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HIPAAsuite Registry Manager";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RegistryManagerForm_HelpButtonClicked);
            this.groupBox6.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeViewRegistryHives;
        private System.Windows.Forms.Button refreshBtn;
        private System.Windows.Forms.ComboBox RegHiveChkbx;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioBtnLocalMachineSettings;
        private System.Windows.Forms.RadioButton radioBtnCurrentUserSettings;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button copyToCurrentUserSettingsBtn;
        private System.Windows.Forms.Button copyToLocalMachineSettingsBtn;
        private System.Windows.Forms.Button copyToDefaultUsersSettingsBtn;
        private System.Windows.Forms.RadioButton radioBtnUsersSettings;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button helpBtn;
        private System.Windows.Forms.Button copyToFileSettingsBtn;
        private System.Windows.Forms.Button deleteFileBtn;
        private System.Windows.Forms.RadioButton radioBtnFileSettings;
    }
}
