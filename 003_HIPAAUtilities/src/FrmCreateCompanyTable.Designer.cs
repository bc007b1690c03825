namespace HIPAAUtilities
{
    partial class FrmCreateCompanyTable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpDB = new System.Windows.Forms.GroupBox();
            this.optDB2 = new System.Windows.Forms.RadioButton();
            this.optOracle = new System.Windows.Forms.RadioButton();
            this.optSQLServer = new System.Windows.Forms.RadioButton();
            this.optMySQL = new System.Windows.Forms.RadioButton();
            this.grpDB.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(10, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(685, 433);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            // 
            // grpDB
            // 
            this.grpDB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDB.BackColor = System.Drawing.SystemColors.Control;
            this.grpDB.Controls.Add(this.optDB2);
            this.grpDB.Controls.Add(this.optOracle);
            this.grpDB.Controls.Add(this.optSQLServer);
            this.grpDB.Controls.Add(this.optMySQL);
            this.grpDB.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpDB.Location = new System.Drawing.Point(281, 0);
            this.grpDB.Name = "grpDB";
            this.grpDB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpDB.Size = new System.Drawing.Size(414, 37);
            this.grpDB.TabIndex = 28;
            this.grpDB.TabStop = false;
            this.grpDB.Text = "Database";
            // 
            // optDB2
            // 
            this.optDB2.AutoSize = true;
            this.optDB2.BackColor = System.Drawing.SystemColors.Control;
            this.optDB2.Cursor = System.Windows.Forms.Cursors.Default;
            this.optDB2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optDB2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optDB2.Location = new System.Drawing.Point(357, 13);
            this.optDB2.Name = "optDB2";
            this.optDB2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optDB2.Size = new System.Drawing.Size(51, 20);
            this.optDB2.TabIndex = 19;
            this.optDB2.TabStop = true;
            this.optDB2.Text = "DB2";
            this.optDB2.UseVisualStyleBackColor = false;
            this.optDB2.CheckedChanged += new System.EventHandler(this.OptDB2_CheckedChanged);
            // 
            // optOracle
            // 
            this.optOracle.AutoSize = true;
            this.optOracle.BackColor = System.Drawing.SystemColors.Control;
            this.optOracle.Cursor = System.Windows.Forms.Cursors.Default;
            this.optOracle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optOracle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optOracle.Location = new System.Drawing.Point(284, 12);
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
            this.optSQLServer.Cursor = System.Windows.Forms.Cursors.Default;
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
            // optMySQL
            // 
            this.optMySQL.AutoSize = true;
            this.optMySQL.BackColor = System.Drawing.Color.Transparent;
            this.optMySQL.Cursor = System.Windows.Forms.Cursors.Default;
            this.optMySQL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optMySQL.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optMySQL.Location = new System.Drawing.Point(160, 12);
            this.optMySQL.Name = "optMySQL";
            this.optMySQL.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.optMySQL.Size = new System.Drawing.Size(119, 20);
            this.optMySQL.TabIndex = 15;
            this.optMySQL.TabStop = true;
            this.optMySQL.Text = "MySQL/Generic";
            this.optMySQL.UseVisualStyleBackColor = false;
            this.optMySQL.Click += new System.EventHandler(this.OptMySQL_Click);
            // 
            // FrmCreateCompanyTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(705, 483);
            this.Controls.Add(this.grpDB);
            this.Controls.Add(this.groupBox1);
            this.Name = "FrmCreateCompanyTable";
            this.Padding = new System.Windows.Forms.Padding(10, 40, 10, 10);
            this.ShowIcon = false;
            this.Text = "Create Table";
            this.Load += new System.EventHandler(this.FrmCreateCompanyTable_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmCreateCompanyTable_HelpRequested);
            this.grpDB.ResumeLayout(false);
            this.grpDB.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.GroupBox grpDB;
        public System.Windows.Forms.RadioButton optDB2;
        public System.Windows.Forms.RadioButton optOracle;
        public System.Windows.Forms.RadioButton optSQLServer;
        public System.Windows.Forms.RadioButton optMySQL;
    }
}
