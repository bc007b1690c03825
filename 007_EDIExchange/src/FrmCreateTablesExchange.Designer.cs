namespace EDI_Exchange
{
    partial class FrmCreateTablesExchange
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
            this.grpDB = new System.Windows.Forms.GroupBox();
            this.optMySQL = new System.Windows.Forms.RadioButton();
            this.optDB2 = new System.Windows.Forms.RadioButton();
            this.optOracle = new System.Windows.Forms.RadioButton();
            this.optSQLServer = new System.Windows.Forms.RadioButton();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tabTransLog = new System.Windows.Forms.TabPage();
            this.tabTradingPartner = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabTransLogErrors = new System.Windows.Forms.TabPage();
            this.tabRealTimeLog = new System.Windows.Forms.TabPage();
            this.tabSendLog = new System.Windows.Forms.TabPage();
            this.tabSendLogItems = new System.Windows.Forms.TabPage();
            this.tabCompanySetup = new System.Windows.Forms.TabPage();
            this.grpDB.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDB
            // 
            this.grpDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDB.BackColor = System.Drawing.SystemColors.Control;
            this.grpDB.Controls.Add(this.optMySQL);
            this.grpDB.Controls.Add(this.optDB2);
            this.grpDB.Controls.Add(this.optOracle);
            this.grpDB.Controls.Add(this.optSQLServer);
            this.grpDB.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpDB.Location = new System.Drawing.Point(411, 0);
            this.grpDB.Name = "grpDB";
            this.grpDB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpDB.Size = new System.Drawing.Size(407, 37);
            this.grpDB.TabIndex = 15;
            this.grpDB.TabStop = false;
            this.grpDB.Text = "Database";
            // 
            // optMySQL
            // 
            this.optMySQL.AutoSize = true;
            this.optMySQL.BackColor = System.Drawing.Color.Transparent;
            this.optMySQL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optMySQL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optMySQL.Location = new System.Drawing.Point(160, 13);
            this.optMySQL.Name = "optMySQL";
            this.optMySQL.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optMySQL.Size = new System.Drawing.Size(119, 20);
            this.optMySQL.TabIndex = 15;
            this.optMySQL.TabStop = true;
            this.optMySQL.Text = "MySQL/Generic";
            this.optMySQL.UseVisualStyleBackColor = false;
            this.optMySQL.Click += new System.EventHandler(this.OptMySQL_Click);
            // 
            // optDB2
            // 
            this.optDB2.AutoSize = true;
            this.optDB2.BackColor = System.Drawing.SystemColors.Control;
            this.optDB2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optDB2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optDB2.Location = new System.Drawing.Point(354, 13);
            this.optDB2.Name = "optDB2";
            this.optDB2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optDB2.Size = new System.Drawing.Size(51, 20);
            this.optDB2.TabIndex = 19;
            this.optDB2.TabStop = true;
            this.optDB2.Text = "DB2";
            this.optDB2.UseVisualStyleBackColor = false;
            this.optDB2.Click += new System.EventHandler(this.OptDB2_Click);
            // 
            // optOracle
            // 
            this.optOracle.AutoSize = true;
            this.optOracle.BackColor = System.Drawing.SystemColors.Control;
            this.optOracle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optOracle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optOracle.Location = new System.Drawing.Point(284, 13);
            this.optOracle.Name = "optOracle";
            this.optOracle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optOracle.Size = new System.Drawing.Size(64, 20);
            this.optOracle.TabIndex = 18;
            this.optOracle.TabStop = true;
            this.optOracle.Text = "Oracle";
            this.optOracle.UseVisualStyleBackColor = false;
            this.optOracle.Click += new System.EventHandler(this.OptOracle_Click);
            // 
            // optSQLServer
            // 
            this.optSQLServer.AutoSize = true;
            this.optSQLServer.BackColor = System.Drawing.SystemColors.Control;
            this.optSQLServer.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optSQLServer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optSQLServer.Location = new System.Drawing.Point(6, 13);
            this.optSQLServer.Name = "optSQLServer";
            this.optSQLServer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optSQLServer.Size = new System.Drawing.Size(149, 20);
            this.optSQLServer.TabIndex = 14;
            this.optSQLServer.TabStop = true;
            this.optSQLServer.Text = "Microsoft SQL Server";
            this.optSQLServer.UseVisualStyleBackColor = false;
            this.optSQLServer.Click += new System.EventHandler(this.OptSQLServer_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdHelp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.cmdHelp.Location = new System.Drawing.Point(13, 496);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(100, 30);
            this.cmdHelp.TabIndex = 25;
            this.cmdHelp.Text = "Help";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.CmdHelp_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button1.Location = new System.Drawing.Point(718, 496);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 30);
            this.button1.TabIndex = 27;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // tabTransLog
            // 
            this.tabTransLog.BackColor = System.Drawing.SystemColors.Control;
            this.tabTransLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tabTransLog.Location = new System.Drawing.Point(4, 24);
            this.tabTransLog.Name = "tabTransLog";
            this.tabTransLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabTransLog.Size = new System.Drawing.Size(818, 426);
            this.tabTransLog.TabIndex = 1;
            this.tabTransLog.Text = "TRANS_LOG";
            // 
            // tabTradingPartner
            // 
            this.tabTradingPartner.BackColor = System.Drawing.SystemColors.Control;
            this.tabTradingPartner.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabTradingPartner.Location = new System.Drawing.Point(4, 24);
            this.tabTradingPartner.Name = "tabTradingPartner";
            this.tabTradingPartner.Padding = new System.Windows.Forms.Padding(3);
            this.tabTradingPartner.Size = new System.Drawing.Size(804, 422);
            this.tabTradingPartner.TabIndex = 0;
            this.tabTradingPartner.Text = "Trading Partner";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabTradingPartner);
            this.tabControl1.Controls.Add(this.tabTransLog);
            this.tabControl1.Controls.Add(this.tabTransLogErrors);
            this.tabControl1.Controls.Add(this.tabRealTimeLog);
            this.tabControl1.Controls.Add(this.tabSendLog);
            this.tabControl1.Controls.Add(this.tabSendLogItems);
            this.tabControl1.Controls.Add(this.tabCompanySetup);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tabControl1.ItemSize = new System.Drawing.Size(112, 20);
            this.tabControl1.Location = new System.Drawing.Point(10, 40);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(812, 450);
            this.tabControl1.TabIndex = 26;
            // 
            // tabTransLogErrors
            // 
            this.tabTransLogErrors.BackColor = System.Drawing.SystemColors.Control;
            this.tabTransLogErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabTransLogErrors.Location = new System.Drawing.Point(4, 24);
            this.tabTransLogErrors.Name = "tabTransLogErrors";
            this.tabTransLogErrors.Size = new System.Drawing.Size(818, 426);
            this.tabTransLogErrors.TabIndex = 4;
            this.tabTransLogErrors.Text = "TRANS_LOG_ERRORS";
            // 
            // tabRealTimeLog
            // 
            this.tabRealTimeLog.BackColor = System.Drawing.SystemColors.Control;
            this.tabRealTimeLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabRealTimeLog.Location = new System.Drawing.Point(4, 24);
            this.tabRealTimeLog.Name = "tabRealTimeLog";
            this.tabRealTimeLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabRealTimeLog.Size = new System.Drawing.Size(818, 426);
            this.tabRealTimeLog.TabIndex = 5;
            this.tabRealTimeLog.Text = "REALTIME_LOG";
            // 
            // tabSendLog
            // 
            this.tabSendLog.BackColor = System.Drawing.SystemColors.Control;
            this.tabSendLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabSendLog.Location = new System.Drawing.Point(4, 24);
            this.tabSendLog.Name = "tabSendLog";
            this.tabSendLog.Size = new System.Drawing.Size(818, 426);
            this.tabSendLog.TabIndex = 2;
            this.tabSendLog.Text = "SEND_LOG";
            // 
            // tabSendLogItems
            // 
            this.tabSendLogItems.Location = new System.Drawing.Point(4, 24);
            this.tabSendLogItems.Name = "tabSendLogItems";
            this.tabSendLogItems.Size = new System.Drawing.Size(818, 426);
            this.tabSendLogItems.TabIndex = 6;
            this.tabSendLogItems.Text = "SendLogItems";
            this.tabSendLogItems.UseVisualStyleBackColor = true;
            // 
            // tabCompanySetup
            // 
            this.tabCompanySetup.BackColor = System.Drawing.SystemColors.Control;
            this.tabCompanySetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tabCompanySetup.Location = new System.Drawing.Point(4, 24);
            this.tabCompanySetup.Name = "tabCompanySetup";
            this.tabCompanySetup.Size = new System.Drawing.Size(818, 426);
            this.tabCompanySetup.TabIndex = 3;
            this.tabCompanySetup.Text = "COMPANY_SETUP";
            // 
            // FrmCreateTablesExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(832, 535);
            this.Controls.Add(this.grpDB);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.tabControl1);
            this.Name = "FrmCreateTablesExchange";
            this.Padding = new System.Windows.Forms.Padding(10, 40, 10, 45);
            this.ShowIcon = false;
            this.Text = "Create Tables for EDI Exchange";
            this.Load += new System.EventHandler(this.FrmCreateTablesExchange_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmCreateTablesExchange_HelpRequested);
            this.grpDB.ResumeLayout(false);
            this.grpDB.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.GroupBox grpDB;
        public System.Windows.Forms.RadioButton optMySQL;
        public System.Windows.Forms.RadioButton optSQLServer;
        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabTransLog;
        private System.Windows.Forms.TabPage tabTradingPartner;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSendLog;
        private System.Windows.Forms.TabPage tabCompanySetup;
        private System.Windows.Forms.TabPage tabTransLogErrors;
        public System.Windows.Forms.RadioButton optOracle;
        public System.Windows.Forms.RadioButton optDB2;
        private System.Windows.Forms.TabPage tabRealTimeLog;
        private System.Windows.Forms.TabPage tabSendLogItems;
    }
}
