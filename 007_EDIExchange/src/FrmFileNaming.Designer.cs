namespace EDI_Exchange {
  using HipaaCustomControls;

  partial class FrmFileNaming {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
        }
      base.Dispose(disposing);
      }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.flowPnlAdd = new System.Windows.Forms.FlowLayoutPanel();
      this.btnYear = new HipaaCustomControls.ButtonWithClose();
      this.btnDate = new HipaaCustomControls.ButtonWithClose();
      this.btnTime = new HipaaCustomControls.ButtonWithClose();
      this.btnTimeWithTicks = new HipaaCustomControls.ButtonWithClose();
      this.btnCompID = new HipaaCustomControls.ButtonWithClose();
      this.btnCompFileID = new HipaaCustomControls.ButtonWithClose();
      this.btnCompEIN = new HipaaCustomControls.ButtonWithClose();
      this.btnTP_ID = new HipaaCustomControls.ButtonWithClose();
      this.btnTransID = new HipaaCustomControls.ButtonWithClose();
      this.btnFileVersion = new HipaaCustomControls.ButtonWithClose();
      this.btnFileType = new HipaaCustomControls.ButtonWithClose();
      this.btnTransType = new HipaaCustomControls.ButtonWithClose();
      this.btnOrigFileName = new HipaaCustomControls.ButtonWithClose();
      this.flowPnlFileName = new System.Windows.Forms.FlowLayoutPanel();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.btnSave = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.cmbFileType = new System.Windows.Forms.ComboBox();
      this.btnRestore = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.cboFileType = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.lblFileNameSample = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.flowPnlAdd.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // flowPnlAdd
      // 
      this.flowPnlAdd.AllowDrop = true;
      this.flowPnlAdd.Controls.Add(this.btnYear);
      this.flowPnlAdd.Controls.Add(this.btnDate);
      this.flowPnlAdd.Controls.Add(this.btnTime);
      this.flowPnlAdd.Controls.Add(this.btnTimeWithTicks);
      this.flowPnlAdd.Controls.Add(this.btnCompID);
      this.flowPnlAdd.Controls.Add(this.btnCompFileID);
      this.flowPnlAdd.Controls.Add(this.btnCompEIN);
      this.flowPnlAdd.Controls.Add(this.btnTP_ID);
      this.flowPnlAdd.Controls.Add(this.btnTransID);
      this.flowPnlAdd.Controls.Add(this.btnFileVersion);
      this.flowPnlAdd.Controls.Add(this.btnFileType);
      this.flowPnlAdd.Controls.Add(this.btnTransType);
      this.flowPnlAdd.Controls.Add(this.btnOrigFileName);
      this.flowPnlAdd.Location = new System.Drawing.Point(10, 129);
      this.flowPnlAdd.Name = "flowPnlAdd";
      this.flowPnlAdd.Size = new System.Drawing.Size(863, 61);
      this.flowPnlAdd.TabIndex = 0;
      // 
      // btnYear
      // 
      this.btnYear.EnableClose = false;
      this.btnYear.Location = new System.Drawing.Point(3, 3);
      this.btnYear.Name = "btnYear";
      this.btnYear.Size = new System.Drawing.Size(136, 23);
      this.btnYear.TabIndex = 3;
      this.btnYear.Text = "Year in ‘YYYY’ format";
      // 
      // btnDate
      // 
      this.btnDate.EnableClose = false;
      this.btnDate.Location = new System.Drawing.Point(145, 3);
      this.btnDate.Name = "btnDate";
      this.btnDate.Size = new System.Drawing.Size(139, 23);
      this.btnDate.TabIndex = 10;
      this.btnDate.Text = "Date in ‘YYYYMMDD’";
      // 
      // btnTime
      // 
      this.btnTime.EnableClose = false;
      this.btnTime.Location = new System.Drawing.Point(290, 3);
      this.btnTime.Name = "btnTime";
      this.btnTime.Size = new System.Drawing.Size(115, 23);
      this.btnTime.TabIndex = 8;
      this.btnTime.Text = "Time in ‘hhmmss’";
      // 
      // btnTimeWithTicks
      // 
      this.btnTimeWithTicks.EnableClose = false;
      this.btnTimeWithTicks.Location = new System.Drawing.Point(411, 3);
      this.btnTimeWithTicks.Name = "btnTimeWithTicks";
      this.btnTimeWithTicks.Size = new System.Drawing.Size(118, 23);
      this.btnTimeWithTicks.TabIndex = 14;
      this.btnTimeWithTicks.Text = "Time in ‘hhmmssf’";
      // 
      // btnCompID
      // 
      this.btnCompID.EnableClose = false;
      this.btnCompID.Location = new System.Drawing.Point(535, 3);
      this.btnCompID.Name = "btnCompID";
      this.btnCompID.Size = new System.Drawing.Size(92, 23);
      this.btnCompID.TabIndex = 4;
      this.btnCompID.Text = "Company ID";
      // 
      // btnCompFileID
      // 
      this.btnCompFileID.EnableClose = false;
      this.btnCompFileID.Location = new System.Drawing.Point(633, 3);
      this.btnCompFileID.Name = "btnCompFileID";
      this.btnCompFileID.Size = new System.Drawing.Size(115, 23);
      this.btnCompFileID.TabIndex = 2;
      this.btnCompFileID.Text = "Company File ID";
      this.btnCompFileID.CloseClick += new System.EventHandler(this.ButtonWithClose1_CloseClick);
      // 
      // btnCompEIN
      // 
      this.btnCompEIN.EnableClose = false;
      this.btnCompEIN.Location = new System.Drawing.Point(754, 3);
      this.btnCompEIN.Name = "btnCompEIN";
      this.btnCompEIN.Size = new System.Drawing.Size(99, 23);
      this.btnCompEIN.TabIndex = 11;
      this.btnCompEIN.Text = "Company EIN";
      // 
      // btnTP_ID
      // 
      this.btnTP_ID.EnableClose = false;
      this.btnTP_ID.Location = new System.Drawing.Point(3, 32);
      this.btnTP_ID.Name = "btnTP_ID";
      this.btnTP_ID.Size = new System.Drawing.Size(121, 23);
      this.btnTP_ID.TabIndex = 7;
      this.btnTP_ID.Text = "Trading Partner ID";
      // 
      // btnTransID
      // 
      this.btnTransID.EnableClose = false;
      this.btnTransID.Location = new System.Drawing.Point(130, 32);
      this.btnTransID.Name = "btnTransID";
      this.btnTransID.Size = new System.Drawing.Size(104, 23);
      this.btnTransID.TabIndex = 5;
      this.btnTransID.Text = "Transaction ID";
      // 
      // btnFileVersion
      // 
      this.btnFileVersion.EnableClose = false;
      this.btnFileVersion.Location = new System.Drawing.Point(240, 32);
      this.btnFileVersion.Name = "btnFileVersion";
      this.btnFileVersion.Size = new System.Drawing.Size(88, 23);
      this.btnFileVersion.TabIndex = 9;
      this.btnFileVersion.Text = "File Version";
      // 
      // btnFileType
      // 
      this.btnFileType.EnableClose = false;
      this.btnFileType.Location = new System.Drawing.Point(334, 32);
      this.btnFileType.Name = "btnFileType";
      this.btnFileType.Size = new System.Drawing.Size(77, 23);
      this.btnFileType.TabIndex = 6;
      this.btnFileType.Text = "File Type";
      // 
      // btnTransType
      // 
      this.btnTransType.EnableClose = false;
      this.btnTransType.Location = new System.Drawing.Point(417, 32);
      this.btnTransType.Name = "btnTransType";
      this.btnTransType.Size = new System.Drawing.Size(117, 23);
      this.btnTransType.TabIndex = 12;
      this.btnTransType.Text = "Transaction Type";
      // 
      // btnOrigFileName
      // 
      this.btnOrigFileName.EnableClose = false;
      this.btnOrigFileName.Location = new System.Drawing.Point(540, 32);
      this.btnOrigFileName.Name = "btnOrigFileName";
      this.btnOrigFileName.Size = new System.Drawing.Size(119, 23);
      this.btnOrigFileName.TabIndex = 13;
      this.btnOrigFileName.Text = "Original File Name";
      // 
      // flowPnlFileName
      // 
      this.flowPnlFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.flowPnlFileName.Location = new System.Drawing.Point(10, 41);
      this.flowPnlFileName.Name = "flowPnlFileName";
      this.flowPnlFileName.Size = new System.Drawing.Size(770, 57);
      this.flowPnlFileName.TabIndex = 1;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label1.Location = new System.Drawing.Point(10, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(98, 15);
      this.label1.TabIndex = 2;
      this.label1.Text = "File Name for:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label2.Location = new System.Drawing.Point(10, 109);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(237, 15);
      this.label2.TabIndex = 3;
      this.label2.Text = "Available additional file name parts:";
      // 
      // btnSave
      // 
      this.btnSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSave.Location = new System.Drawing.Point(590, 198);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(177, 30);
      this.btnSave.TabIndex = 4;
      this.btnSave.Text = "Save file name";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.Button1_Click);
      // 
      // btnClose
      // 
      this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnClose.Location = new System.Drawing.Point(773, 198);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(100, 30);
      this.btnClose.TabIndex = 5;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
      // 
      // cmbFileType
      // 
      this.cmbFileType.FormattingEnabled = true;
      this.cmbFileType.Location = new System.Drawing.Point(112, 14);
      this.cmbFileType.Name = "cmbFileType";
      this.cmbFileType.Size = new System.Drawing.Size(184, 21);
      this.cmbFileType.TabIndex = 6;
      this.cmbFileType.SelectedIndexChanged += new System.EventHandler(this.CmbFileType_SelectedIndexChanged);
      // 
      // btnRestore
      // 
      this.btnRestore.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnRestore.Location = new System.Drawing.Point(10, 198);
      this.btnRestore.Name = "btnRestore";
      this.btnRestore.Size = new System.Drawing.Size(177, 30);
      this.btnRestore.TabIndex = 7;
      this.btnRestore.Text = "Restore default file name";
      this.btnRestore.UseVisualStyleBackColor = true;
      this.btnRestore.Click += new System.EventHandler(this.BtnRestore_Click);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label3.Location = new System.Drawing.Point(780, 14);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(102, 15);
      this.label3.TabIndex = 8;
      this.label3.Text = "File Extension:";
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.Controls.Add(this.cboFileType);
      this.flowLayoutPanel1.Location = new System.Drawing.Point(783, 41);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new System.Drawing.Size(92, 57);
      this.flowLayoutPanel1.TabIndex = 10;
      // 
      // cboFileType
      // 
      this.cboFileType.AllowDrop = true;
      this.cboFileType.FormattingEnabled = true;
      this.cboFileType.Location = new System.Drawing.Point(3, 3);
      this.cboFileType.MaxLength = 3;
      this.cboFileType.Name = "cboFileType";
      this.cboFileType.Size = new System.Drawing.Size(86, 21);
      this.cboFileType.TabIndex = 0;
      this.cboFileType.TextChanged += new System.EventHandler(this.CboFileType_TextChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label4.Location = new System.Drawing.Point(770, 69);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(18, 25);
      this.label4.TabIndex = 11;
      this.label4.Text = ".";
      // 
      // lblFileNameSample
      // 
      this.lblFileNameSample.AutoSize = true;
      this.lblFileNameSample.ForeColor = System.Drawing.Color.Maroon;
      this.lblFileNameSample.Location = new System.Drawing.Point(364, 18);
      this.lblFileNameSample.Name = "lblFileNameSample";
      this.lblFileNameSample.Size = new System.Drawing.Size(96, 13);
      this.lblFileNameSample.TabIndex = 12;
      this.lblFileNameSample.Text = "lblFileNameSample";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label5.Location = new System.Drawing.Point(314, 18);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(50, 13);
      this.label5.TabIndex = 13;
      this.label5.Text = "Example:";
      // 
      // FrmFileNaming
      // 
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoSize = true;
      this.ClientSize = new System.Drawing.Size(884, 237);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.lblFileNameSample);
      this.Controls.Add(this.flowLayoutPanel1);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.btnRestore);
      this.Controls.Add(this.cmbFileType);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.flowPnlFileName);
      this.Controls.Add(this.flowPnlAdd);
      this.Controls.Add(this.label4);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "FrmFileNaming";
      this.ShowIcon = false;
      this.Text = "Customize File Name";
      this.flowPnlAdd.ResumeLayout(false);
      this.flowLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

      }

    #endregion
    private System.Windows.Forms.FlowLayoutPanel flowPnlAdd;
    private System.Windows.Forms.FlowLayoutPanel flowPnlFileName;
    private ButtonWithClose btnCompFileID;
    private ButtonWithClose btnYear;
    private ButtonWithClose btnCompID;
    private ButtonWithClose btnTransID;
    private ButtonWithClose btnFileType;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private ButtonWithClose btnTP_ID;
    private ButtonWithClose btnTime;
    private ButtonWithClose btnFileVersion;
    private ButtonWithClose btnDate;
    private ButtonWithClose btnCompEIN;
    private ButtonWithClose btnTransType;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.ComboBox cmbFileType;
    private ButtonWithClose btnOrigFileName;
    private System.Windows.Forms.Button btnRestore;
    private ButtonWithClose btnTimeWithTicks;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.ComboBox cboFileType;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label lblFileNameSample;
    private System.Windows.Forms.Label label5;
    }
  }
