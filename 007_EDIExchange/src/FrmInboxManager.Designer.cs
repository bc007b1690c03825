namespace EDI_Exchange
{
	partial class FrmInboxManager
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInboxManager));
			this.grpFTP = new System.Windows.Forms.GroupBox();
			this.progressFtp = new System.Windows.Forms.ProgressBar();
			this.btnFtp = new System.Windows.Forms.Button();
			this.grpInbox = new System.Windows.Forms.GroupBox();
			this.lblProgress = new System.Windows.Forms.Label();
			this.progressProcessInbox = new System.Windows.Forms.ProgressBar();
			this.btnProcessInbox = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtProcessMessage = new System.Windows.Forms.RichTextBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.statusFile = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusLabelFtp = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusProcessFile = new System.Windows.Forms.ToolStripStatusLabel();
			this.grpCheckEDI = new System.Windows.Forms.GroupBox();
			this.lblCheckEDIProgress = new System.Windows.Forms.Label();
			this.progressCheckEDI = new System.Windows.Forms.ProgressBar();
			this.btnCheckEDI = new System.Windows.Forms.Button();
			this.btnAbort = new System.Windows.Forms.Button();
			this.btnSaveReport = new System.Windows.Forms.Button();
			this.Create999Chbx = new System.Windows.Forms.CheckBox();
			this.SendToTPChbx = new System.Windows.Forms.CheckBox();
			this.grpFTP.SuspendLayout();
			this.grpInbox.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.grpCheckEDI.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpFTP
			// 
			this.grpFTP.Controls.Add(this.progressFtp);
			this.grpFTP.Controls.Add(this.btnFtp);
			this.grpFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.grpFTP.Location = new System.Drawing.Point(259, 3);
			this.grpFTP.Name = "grpFTP";
			this.grpFTP.Size = new System.Drawing.Size(260, 100);
			this.grpFTP.TabIndex = 0;
			this.grpFTP.TabStop = false;
			this.grpFTP.Text = "Loading EDI Files into Inbox";
			// 
			// progressFtp
			// 
			this.progressFtp.Location = new System.Drawing.Point(11, 71);
			this.progressFtp.Name = "progressFtp";
			this.progressFtp.Size = new System.Drawing.Size(242, 23);
			this.progressFtp.TabIndex = 5;
			// 
			// btnFtp
			// 
			this.btnFtp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnFtp.Location = new System.Drawing.Point(8, 19);
			this.btnFtp.Name = "btnFtp";
			this.btnFtp.Size = new System.Drawing.Size(242, 30);
			this.btnFtp.TabIndex = 1;
			this.btnFtp.Text = "Download from FTP Server";
			this.btnFtp.UseVisualStyleBackColor = true;
			this.btnFtp.Click += new System.EventHandler(this.BtnFtp_Click);
			// 
			// grpInbox
			// 
			this.grpInbox.Controls.Add(this.lblProgress);
			this.grpInbox.Controls.Add(this.progressProcessInbox);
			this.grpInbox.Controls.Add(this.btnProcessInbox);
			this.grpInbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.grpInbox.Location = new System.Drawing.Point(525, 3);
			this.grpInbox.Name = "grpInbox";
			this.grpInbox.Size = new System.Drawing.Size(286, 100);
			this.grpInbox.TabIndex = 1;
			this.grpInbox.TabStop = false;
			this.grpInbox.Text = "Processing Inbox";
			// 
			// lblProgress
			// 
			this.lblProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblProgress.Location = new System.Drawing.Point(7, 49);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(272, 21);
			this.lblProgress.TabIndex = 2;
			this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// progressProcessInbox
			// 
			this.progressProcessInbox.Location = new System.Drawing.Point(7, 71);
			this.progressProcessInbox.Name = "progressProcessInbox";
			this.progressProcessInbox.Size = new System.Drawing.Size(272, 23);
			this.progressProcessInbox.TabIndex = 1;
			// 
			// btnProcessInbox
			// 
			this.btnProcessInbox.AutoSize = true;
			this.btnProcessInbox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnProcessInbox.Location = new System.Drawing.Point(7, 19);
			this.btnProcessInbox.Name = "btnProcessInbox";
			this.btnProcessInbox.Size = new System.Drawing.Size(272, 30);
			this.btnProcessInbox.TabIndex = 0;
			this.btnProcessInbox.Text = " Process Inbox";
			this.btnProcessInbox.UseVisualStyleBackColor = true;
			this.btnProcessInbox.Click += new System.EventHandler(this.BtnProcessInbox_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox3.Controls.Add(this.txtProcessMessage);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.groupBox3.Location = new System.Drawing.Point(4, 109);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(976, 560);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Activity Log and Warnings";
			// 
			// txtProcessMessage
			// 
			this.txtProcessMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtProcessMessage.BackColor = System.Drawing.SystemColors.Window;
			this.txtProcessMessage.Location = new System.Drawing.Point(6, 20);
			this.txtProcessMessage.Name = "txtProcessMessage";
			this.txtProcessMessage.ReadOnly = true;
			this.txtProcessMessage.Size = new System.Drawing.Size(964, 500);
			this.txtProcessMessage.TabIndex = 0;
			this.txtProcessMessage.Text = "";
			this.txtProcessMessage.WordWrap = false;
			// 
			// statusStrip1
			// 
			this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.statusFile,
			this.statusLabelFtp,
			this.statusProcessFile});
			this.statusStrip1.Location = new System.Drawing.Point(0, 639);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(984, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// statusFile
			// 
			this.statusFile.AutoSize = false;
			this.statusFile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.statusFile.Name = "statusFile";
			this.statusFile.Size = new System.Drawing.Size(320, 17);
			this.statusFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// statusLabelFtp
			// 
			this.statusLabelFtp.AutoSize = false;
			this.statusLabelFtp.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.statusLabelFtp.Name = "statusLabelFtp";
			this.statusLabelFtp.Size = new System.Drawing.Size(310, 17);
			// 
			// statusProcessFile
			// 
			this.statusProcessFile.AutoSize = false;
			this.statusProcessFile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.statusProcessFile.Name = "statusProcessFile";
			this.statusProcessFile.Size = new System.Drawing.Size(310, 17);
			// 
			// grpCheckEDI
			// 
			this.grpCheckEDI.Controls.Add(this.SendToTPChbx);
			this.grpCheckEDI.Controls.Add(this.Create999Chbx);
			this.grpCheckEDI.Controls.Add(this.lblCheckEDIProgress);
			this.grpCheckEDI.Controls.Add(this.progressCheckEDI);
			this.grpCheckEDI.Controls.Add(this.btnCheckEDI);
			this.grpCheckEDI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.grpCheckEDI.Location = new System.Drawing.Point(10, 3);
			this.grpCheckEDI.Name = "grpCheckEDI";
			this.grpCheckEDI.Size = new System.Drawing.Size(244, 100);
			this.grpCheckEDI.TabIndex = 3;
			this.grpCheckEDI.TabStop = false;
			this.grpCheckEDI.Text = "Check EDI File";
			// 
			// lblCheckEDIProgress
			// 
			this.lblCheckEDIProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblCheckEDIProgress.Location = new System.Drawing.Point(7, 49);
			this.lblCheckEDIProgress.Name = "lblCheckEDIProgress";
			this.lblCheckEDIProgress.Size = new System.Drawing.Size(229, 21);
			this.lblCheckEDIProgress.TabIndex = 2;
			this.lblCheckEDIProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// progressCheckEDI
			// 
			this.progressCheckEDI.Location = new System.Drawing.Point(7, 71);
			this.progressCheckEDI.Name = "progressCheckEDI";
			this.progressCheckEDI.Size = new System.Drawing.Size(229, 23);
			this.progressCheckEDI.TabIndex = 1;
			// 
			// btnCheckEDI
			// 
			this.btnCheckEDI.AutoSize = true;
			this.btnCheckEDI.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnCheckEDI.Location = new System.Drawing.Point(7, 19);
			this.btnCheckEDI.Name = "btnCheckEDI";
			this.btnCheckEDI.Size = new System.Drawing.Size(229, 30);
			this.btnCheckEDI.TabIndex = 0;
			this.btnCheckEDI.Text = "Select and Check EDI File";
			this.btnCheckEDI.UseVisualStyleBackColor = true;
			this.btnCheckEDI.Click += new System.EventHandler(this.BtnCheckEDI_Click);
			// 
			// btnAbort
			// 
			this.btnAbort.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnAbort.Location = new System.Drawing.Point(814, 67);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(138, 30);
			this.btnAbort.TabIndex = 4;
			this.btnAbort.Text = "Abort processing";
			this.btnAbort.UseVisualStyleBackColor = true;
			this.btnAbort.Visible = false;
			this.btnAbort.Click += new System.EventHandler(this.BtnAbort_Click);
			// 
			// btnSaveReport
			// 
			this.btnSaveReport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.btnSaveReport.Location = new System.Drawing.Point(814, 67);
			this.btnSaveReport.Name = "btnSaveReport";
			this.btnSaveReport.Size = new System.Drawing.Size(138, 30);
			this.btnSaveReport.TabIndex = 5;
			this.btnSaveReport.Text = "Save Report";
			this.btnSaveReport.UseVisualStyleBackColor = true;
			this.btnSaveReport.Visible = false;
			this.btnSaveReport.Click += new System.EventHandler(this.BtnSaveReport_Click);
			// 
			// Create999Chbx
			// 
			this.Create999Chbx.AutoSize = true;
			this.Create999Chbx.Location = new System.Drawing.Point(7, 49);
			this.Create999Chbx.Name = "Create999Chbx";
			this.Create999Chbx.Size = new System.Drawing.Size(96, 19);
			this.Create999Chbx.TabIndex = 3;
			this.Create999Chbx.Text = "Create 999";
			this.Create999Chbx.UseVisualStyleBackColor = true;
			// 
			// SendToTPChbx
			// 
			this.SendToTPChbx.AutoSize = true;
			this.SendToTPChbx.Location = new System.Drawing.Point(140, 50);
			this.SendToTPChbx.Name = "SendToTPChbx";
			this.SendToTPChbx.Size = new System.Drawing.Size(96, 19);
			this.SendToTPChbx.TabIndex = 4;
			this.SendToTPChbx.Text = "Send to TP";
			this.SendToTPChbx.UseVisualStyleBackColor = true;
			// 
			// FrmInboxManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(984, 661);
			this.Controls.Add(this.btnSaveReport);
			this.Controls.Add(this.btnAbort);
			this.Controls.Add(this.grpCheckEDI);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.grpInbox);
			this.Controls.Add(this.grpFTP);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmInboxManager";
			this.Text = "Inbox Manager";
			this.Activated += new System.EventHandler(this.FrmInboxManager_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInboxManager_FormClosing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmInboxManager_HelpRequested);
			this.grpFTP.ResumeLayout(false);
			this.grpInbox.ResumeLayout(false);
			this.grpInbox.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.grpCheckEDI.ResumeLayout(false);
			this.grpCheckEDI.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox grpFTP;
		private System.Windows.Forms.GroupBox grpInbox;
		private System.Windows.Forms.Button btnProcessInbox;
		private System.Windows.Forms.GroupBox groupBox3;
		internal System.Windows.Forms.ToolStripStatusLabel statusFile;
		private System.Windows.Forms.StatusStrip statusStrip1;
		public System.Windows.Forms.Label lblProgress;
		public System.Windows.Forms.ProgressBar progressProcessInbox;
		public System.Windows.Forms.ToolStripStatusLabel statusProcessFile;
		public System.Windows.Forms.ToolStripStatusLabel statusLabelFtp;
		public System.Windows.Forms.ProgressBar progressFtp;
		private System.Windows.Forms.Button btnFtp;
		public System.Windows.Forms.RichTextBox txtProcessMessage;
		private System.Windows.Forms.GroupBox grpCheckEDI;
		public System.Windows.Forms.Label lblCheckEDIProgress;
		public System.Windows.Forms.ProgressBar progressCheckEDI;
		private System.Windows.Forms.Button btnCheckEDI;
		private System.Windows.Forms.Button btnAbort;
		private System.Windows.Forms.Button btnSaveReport;
		private System.Windows.Forms.CheckBox SendToTPChbx;
		private System.Windows.Forms.CheckBox Create999Chbx;
	}
}
