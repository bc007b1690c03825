using System.Drawing;
using System.Windows.Forms;

namespace HIPAA999Master
{ 
   partial class Frm999Setup
	{
        private System.ComponentModel.IContainer components;

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btnSave = new Button();
			this.rbPriDocBlk = new RadioButton();
			this.rbScrBlk = new RadioButton();
			this.rbScrRed = new RadioButton();
			this.rbPriDocRed = new RadioButton();
			this.CommonDialog1Print = new PrintDialog();
			this.gbOnPrintedDoc = new GroupBox();
			this.gbDocumentColor = new GroupBox();
			this.gbOnScreen = new GroupBox();
			this.btnHelp = new Button();
			this.btnCancel = new Button();
			this.groupBox7 = new GroupBox();
			this.chkLog = new CheckBox();
			this.groupBox15 = new GroupBox();
			this.chkNoUpdate = new CheckBox();
			this.groupBox3 = new GroupBox();
			this.btnBrowse = new Button();
			this.txtMovedFileDir = new TextBox();
			this.lblMoveFileDir = new Label();
			this.optDelete = new RadioButton();
			this.optMove = new RadioButton();
			this.optLeave = new RadioButton();
			this.folderBrDlg = new FolderBrowserDialog();
			this.gbOnPrintedDoc.SuspendLayout();
			this.gbDocumentColor.SuspendLayout();
			this.gbOnScreen.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox15.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSave
			// 
			this.btnSave.BackColor = SystemColors.Control;
			this.btnSave.Cursor = Cursors.Default;
			this.btnSave.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnSave.ForeColor = SystemColors.ControlText;
			this.btnSave.Location = new Point(214, 215);
			this.btnSave.Name = "btnSave";
			this.btnSave.RightToLeft = RightToLeft.No;
			this.btnSave.Size = new Size(100, 30);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "&Save";
			this.btnSave.TextImageRelation = TextImageRelation.ImageAboveText;
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
			// 
			// rbPriDocBlk
			// 
			this.rbPriDocBlk.AutoSize = true;
			this.rbPriDocBlk.BackColor = SystemColors.Control;
			this.rbPriDocBlk.Cursor = Cursors.Default;
			this.rbPriDocBlk.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rbPriDocBlk.ForeColor = SystemColors.ControlText;
			this.rbPriDocBlk.Location = new Point(13, 42);
			this.rbPriDocBlk.Name = "rbPriDocBlk";
			this.rbPriDocBlk.RightToLeft = RightToLeft.No;
			this.rbPriDocBlk.Size = new Size(60, 20);
			this.rbPriDocBlk.TabIndex = 1;
			this.rbPriDocBlk.Text = "Black";
			this.rbPriDocBlk.UseVisualStyleBackColor = false;
			// 
			// rbScrBlk
			// 
			this.rbScrBlk.AutoSize = true;
			this.rbScrBlk.BackColor = SystemColors.Control;
			this.rbScrBlk.Cursor = Cursors.Default;
			this.rbScrBlk.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rbScrBlk.ForeColor = SystemColors.ControlText;
			this.rbScrBlk.Location = new Point(15, 42);
			this.rbScrBlk.Name = "rbScrBlk";
			this.rbScrBlk.RightToLeft = RightToLeft.No;
			this.rbScrBlk.Size = new Size(60, 20);
			this.rbScrBlk.TabIndex = 1;
			this.rbScrBlk.Text = "Black";
			this.rbScrBlk.UseVisualStyleBackColor = false;
			// 
			// rbScrRed
			// 
			this.rbScrRed.AutoSize = true;
			this.rbScrRed.BackColor = SystemColors.Control;
			this.rbScrRed.Checked = true;
			this.rbScrRed.Cursor = Cursors.Default;
			this.rbScrRed.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rbScrRed.ForeColor = Color.Red;
			this.rbScrRed.Location = new Point(15, 18);
			this.rbScrRed.Name = "rbScrRed";
			this.rbScrRed.RightToLeft = RightToLeft.No;
			this.rbScrRed.Size = new Size(52, 20);
			this.rbScrRed.TabIndex = 0;
			this.rbScrRed.TabStop = true;
			this.rbScrRed.Text = "Red";
			this.rbScrRed.UseVisualStyleBackColor = false;
			// 
			// rbPriDocRed
			// 
			this.rbPriDocRed.AutoSize = true;
			this.rbPriDocRed.BackColor = SystemColors.Control;
			this.rbPriDocRed.Checked = true;
			this.rbPriDocRed.Cursor = Cursors.Default;
			this.rbPriDocRed.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rbPriDocRed.ForeColor = Color.Red;
			this.rbPriDocRed.Location = new Point(13, 17);
			this.rbPriDocRed.Name = "rbPriDocRed";
			this.rbPriDocRed.RightToLeft = RightToLeft.No;
			this.rbPriDocRed.Size = new Size(52, 20);
			this.rbPriDocRed.TabIndex = 0;
			this.rbPriDocRed.TabStop = true;
			this.rbPriDocRed.Text = "Red";
			this.rbPriDocRed.UseVisualStyleBackColor = false;
			// 
			// gbOnPrintedDoc
			// 
			this.gbOnPrintedDoc.BackColor = SystemColors.Control;
			this.gbOnPrintedDoc.Controls.Add(this.rbPriDocBlk);
			this.gbOnPrintedDoc.Controls.Add(this.rbPriDocRed);
			this.gbOnPrintedDoc.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gbOnPrintedDoc.ForeColor = SystemColors.ControlText;
			this.gbOnPrintedDoc.Location = new Point(114, 16);
			this.gbOnPrintedDoc.Name = "gbOnPrintedDoc";
			this.gbOnPrintedDoc.RightToLeft = RightToLeft.No;
			this.gbOnPrintedDoc.Size = new Size(84, 75);
			this.gbOnPrintedDoc.TabIndex = 1;
			this.gbOnPrintedDoc.TabStop = false;
			this.gbOnPrintedDoc.Text = "On Paper";
			// 
			// gbDocumentColor
			// 
			this.gbDocumentColor.BackColor = SystemColors.Control;
			this.gbDocumentColor.Controls.Add(this.gbOnPrintedDoc);
			this.gbDocumentColor.Controls.Add(this.gbOnScreen);
			this.gbDocumentColor.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.gbDocumentColor.ForeColor = SystemColors.ControlText;
			this.gbDocumentColor.Location = new Point(209, 107);
			this.gbDocumentColor.Name = "gbDocumentColor";
			this.gbDocumentColor.RightToLeft = RightToLeft.No;
			this.gbDocumentColor.Size = new Size(211, 97);
			this.gbDocumentColor.TabIndex = 2;
			this.gbDocumentColor.TabStop = false;
			this.gbDocumentColor.Text = "Document Color";
			// 
			// gbOnScreen
			// 
			this.gbOnScreen.BackColor = SystemColors.Control;
			this.gbOnScreen.Controls.Add(this.rbScrBlk);
			this.gbOnScreen.Controls.Add(this.rbScrRed);
			this.gbOnScreen.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.gbOnScreen.ForeColor = SystemColors.ControlText;
			this.gbOnScreen.Location = new Point(9, 16);
			this.gbOnScreen.Name = "gbOnScreen";
			this.gbOnScreen.RightToLeft = RightToLeft.No;
			this.gbOnScreen.Size = new Size(99, 75);
			this.gbOnScreen.TabIndex = 0;
			this.gbOnScreen.TabStop = false;
			this.gbOnScreen.Text = "On Screen";
			// 
			// btnHelp
			// 
			this.btnHelp.BackColor = SystemColors.Control;
			this.btnHelp.Cursor = Cursors.Default;
			this.btnHelp.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnHelp.ForeColor = SystemColors.ControlText;
			this.btnHelp.Location = new Point(12, 215);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.RightToLeft = RightToLeft.No;
			this.btnHelp.Size = new Size(100, 30);
			this.btnHelp.TabIndex = 6;
			this.btnHelp.Text = "Help";
			this.btnHelp.TextImageRelation = TextImageRelation.ImageAboveText;
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = SystemColors.Control;
			this.btnCancel.Cursor = Cursors.Default;
			this.btnCancel.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = SystemColors.ControlText;
			this.btnCancel.Location = new Point(320, 215);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RightToLeft = RightToLeft.No;
			this.btnCancel.Size = new Size(100, 30);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "&Close";
			this.btnCancel.TextImageRelation = TextImageRelation.ImageAboveText;
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.chkLog);
            this.groupBox7.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.groupBox7.Location = new Point(12, 107);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new Size(191, 45);
			this.groupBox7.TabIndex = 4;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Log";
			// 
			// chkLog
			// 
			this.chkLog.AutoSize = true;
			this.chkLog.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.chkLog.Location = new Point(18, 20);
			this.chkLog.Name = "chkLog";
			this.chkLog.Size = new Size(144, 20);
			this.chkLog.TabIndex = 0;
			this.chkLog.Text = "Always Write to Log";
			this.chkLog.UseVisualStyleBackColor = true;
			// 
			// groupBox15
			// 
            this.groupBox15.Controls.Add(this.chkNoUpdate);
            this.groupBox15.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204);
            this.groupBox15.Location = new Point(11, 158);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new Size(191, 46);
			this.groupBox15.TabIndex = 13;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "Update";
			// 
			// chkNoUpdate
			// 
			this.chkNoUpdate.AutoSize = true;
            this.chkNoUpdate.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.chkNoUpdate.Location = new Point(18, 20);
			this.chkNoUpdate.Name = "chkNoUpdate";
			this.chkNoUpdate.Size = new Size(166, 20);
			this.chkNoUpdate.TabIndex = 0;
			this.chkNoUpdate.Text = "Never check for update";
			this.chkNoUpdate.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnBrowse);
			this.groupBox3.Controls.Add(this.txtMovedFileDir);
			this.groupBox3.Controls.Add(this.lblMoveFileDir);
			this.groupBox3.Controls.Add(this.optDelete);
			this.groupBox3.Controls.Add(this.optMove);
			this.groupBox3.Controls.Add(this.optLeave);
			this.groupBox3.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.groupBox3.Location = new Point(12, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(408, 89);
			this.groupBox3.TabIndex = 15;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Processed Files";
			// 
			// btnBrowse
			// 
            this.btnBrowse.FlatStyle = FlatStyle.Flat;
			this.btnBrowse.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.btnBrowse.Location = new Point(371, 60);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new Size(29, 21);
			this.btnBrowse.TabIndex = 5;
			this.btnBrowse.Text = "...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.BtnBrowse_Click);
			// 
			// txtMovedFileDir
			// 
			this.txtMovedFileDir.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.txtMovedFileDir.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
			this.txtMovedFileDir.BorderStyle = BorderStyle.FixedSingle;
			this.txtMovedFileDir.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.txtMovedFileDir.Location = new Point(10, 60);
			this.txtMovedFileDir.Name = "txtMovedFileDir";
			this.txtMovedFileDir.Size = new Size(362, 21);
			this.txtMovedFileDir.TabIndex = 4;
			// 
			// lblMoveFileDir
			// 
			this.lblMoveFileDir.AutoSize = true;
			this.lblMoveFileDir.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.lblMoveFileDir.Location = new Point(7, 42);
			this.lblMoveFileDir.Name = "lblMoveFileDir";
			this.lblMoveFileDir.Size = new Size(118, 15);
			this.lblMoveFileDir.TabIndex = 0;
			this.lblMoveFileDir.Text = "Moved File Directory";
			// 
			// optDelete
			// 
			this.optDelete.AutoSize = true;
			this.optDelete.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.optDelete.Location = new Point(274, 20);
			this.optDelete.Name = "optDelete";
			this.optDelete.Size = new Size(66, 20);
			this.optDelete.TabIndex = 3;
			this.optDelete.Text = "Delete";
			this.optDelete.UseVisualStyleBackColor = true;
			this.optDelete.CheckedChanged += new System.EventHandler(this.OptDelete_CheckedChanged);
			// 
			// optMove
			// 
			this.optMove.AutoSize = true;
			this.optMove.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.optMove.Location = new Point(157, 20);
			this.optMove.Name = "optMove";
			this.optMove.Size = new Size(60, 20);
			this.optMove.TabIndex = 2;
			this.optMove.Text = "Move";
			this.optMove.UseVisualStyleBackColor = true;
			this.optMove.CheckedChanged += new System.EventHandler(this.OptMove_CheckedChanged);
			// 
			// optLeave
			// 
			this.optLeave.AutoSize = true;
			this.optLeave.Checked = true;
			this.optLeave.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.optLeave.Location = new Point(7, 20);
			this.optLeave.Name = "optLeave";
			this.optLeave.Size = new Size(115, 20);
			this.optLeave.TabIndex = 1;
			this.optLeave.TabStop = true;
			this.optLeave.Text = "Leave in Place";
			this.optLeave.UseVisualStyleBackColor = true;
			this.optLeave.CheckedChanged += new System.EventHandler(this.OptLeave_CheckedChanged);
			// 
			// folderBrDlg
			// 
			this.folderBrDlg.Description = "Moved Files Directory";
			// 
			// Frm999Setup
			// 
			this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.ClientSize = new Size(433, 257);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox15);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.gbDocumentColor);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
			this.Name = "Frm999Setup";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Application Setup";
			this.Load += new System.EventHandler(this.FrmSetup_Load);
			this.HelpRequested += this.FrmSetup_HelpRequested;
			this.gbOnPrintedDoc.ResumeLayout(false);
			this.gbOnPrintedDoc.PerformLayout();
			this.gbDocumentColor.ResumeLayout(false);
			this.gbOnScreen.ResumeLayout(false);
			this.gbOnScreen.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox15.ResumeLayout(false);
			this.groupBox15.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);

		}
		public System.Windows.Forms.Button btnSave;
		public System.Windows.Forms.RadioButton rbPriDocBlk;
		public System.Windows.Forms.RadioButton rbScrBlk;
		public System.Windows.Forms.RadioButton rbScrRed;
		public System.Windows.Forms.RadioButton rbPriDocRed;
		public System.Windows.Forms.PrintDialog CommonDialog1Print;
		public System.Windows.Forms.GroupBox gbOnPrintedDoc;
		public System.Windows.Forms.GroupBox gbDocumentColor;
		public System.Windows.Forms.GroupBox gbOnScreen;
		public System.Windows.Forms.Button btnHelp;
		public System.Windows.Forms.Button btnCancel;
		private GroupBox groupBox7;
        private CheckBox chkLog;
        private GroupBox groupBox15;
        private CheckBox chkNoUpdate;
        private GroupBox groupBox3;
		private Button btnBrowse;
        private TextBox txtMovedFileDir;
        private Label lblMoveFileDir;
        private RadioButton optDelete;
        private RadioButton optMove;
        private RadioButton optLeave;
        private FolderBrowserDialog folderBrDlg;
	}
    
}
