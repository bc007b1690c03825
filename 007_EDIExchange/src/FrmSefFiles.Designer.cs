namespace EDI_Exchange
{
	partial class FrmSefFiles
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
			this.gbSefFiles = new System.Windows.Forms.GroupBox();
			this.lstSEF = new System.Windows.Forms.ListBox();
			this.gbSefFiles.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbSefFiles
			// 
			this.gbSefFiles.Controls.Add(this.lstSEF);
			this.gbSefFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbSefFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.gbSefFiles.Location = new System.Drawing.Point(7, 7);
			this.gbSefFiles.Name = "gbSefFiles";
			this.gbSefFiles.Padding = new System.Windows.Forms.Padding(3, 7, 3, 3);
			this.gbSefFiles.Size = new System.Drawing.Size(312, 519);
			this.gbSefFiles.TabIndex = 0;
			this.gbSefFiles.TabStop = false;
			this.gbSefFiles.Text = "Available Standard Exchange Format (SEF)  Files";
			// 
			// lstSEF
			// 
			this.lstSEF.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstSEF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lstSEF.FormattingEnabled = true;
			this.lstSEF.ItemHeight = 16;
			this.lstSEF.Location = new System.Drawing.Point(3, 20);
			this.lstSEF.Name = "lstSEF";
			this.lstSEF.Size = new System.Drawing.Size(306, 496);
			this.lstSEF.TabIndex = 0;
			// 
			// FrmSefFiles
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(326, 533);
			this.Controls.Add(this.gbSefFiles);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSefFiles";
			this.Padding = new System.Windows.Forms.Padding(7);
			this.ShowIcon = false;
			this.Text = "SEF Files";
			this.Load += new System.EventHandler(this.FrmSefFiles_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmSefFiles_HelpRequested);
			this.gbSefFiles.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox gbSefFiles;
		private System.Windows.Forms.ListBox lstSEF;
	}
}
