namespace HIPAAUtilities
{
  partial class FrmDelimiters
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

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.cmbES = new System.Windows.Forms.ComboBox();
      this.cmbST = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.cmbRS = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.cmbSS = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.btnSave = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnRestore = new System.Windows.Forms.Button();
      this.btnHelp = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label1.Location = new System.Drawing.Point(12, 14);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(120, 16);
      this.label1.TabIndex = 0;
      this.label1.Text = "Element Separator";
      // 
      // cmbES
      // 
      this.cmbES.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.cmbES.FormattingEnabled = true;
      this.cmbES.Location = new System.Drawing.Point(156, 10);
      this.cmbES.Name = "cmbES";
      this.cmbES.Size = new System.Drawing.Size(116, 26);
      this.cmbES.TabIndex = 0;
      this.cmbES.SelectedIndexChanged += new System.EventHandler(this.Cmb_SelectedIndexChanged);
      // 
      // cmbST
      // 
      this.cmbST.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.cmbST.FormattingEnabled = true;
      this.cmbST.Location = new System.Drawing.Point(156, 102);
      this.cmbST.Name = "cmbST";
      this.cmbST.Size = new System.Drawing.Size(116, 26);
      this.cmbST.TabIndex = 3;
      this.cmbST.SelectedIndexChanged += new System.EventHandler(this.Cmb_SelectedIndexChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label2.Location = new System.Drawing.Point(12, 106);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(130, 16);
      this.label2.TabIndex = 2;
      this.label2.Text = "Segment Terminator";
      // 
      // cmbRS
      // 
      this.cmbRS.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.cmbRS.FormattingEnabled = true;
      this.cmbRS.Location = new System.Drawing.Point(156, 71);
      this.cmbRS.Name = "cmbRS";
      this.cmbRS.Size = new System.Drawing.Size(116, 26);
      this.cmbRS.TabIndex = 2;
      this.cmbRS.SelectedIndexChanged += new System.EventHandler(this.Cmb_SelectedIndexChanged);
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label3.Location = new System.Drawing.Point(12, 75);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(132, 16);
      this.label3.TabIndex = 4;
      this.label3.Text = "Repetition Separator";
      // 
      // cmbSS
      // 
      this.cmbSS.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.cmbSS.FormattingEnabled = true;
      this.cmbSS.Location = new System.Drawing.Point(156, 40);
      this.cmbSS.Name = "cmbSS";
      this.cmbSS.Size = new System.Drawing.Size(116, 26);
      this.cmbSS.TabIndex = 1;
      this.cmbSS.SelectedIndexChanged += new System.EventHandler(this.Cmb_SelectedIndexChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.label4.Location = new System.Drawing.Point(12, 44);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(143, 16);
      this.label4.TabIndex = 6;
      this.label4.Text = "Subelement Separator";
      // 
      // btnSave
      // 
      this.btnSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.btnSave.Location = new System.Drawing.Point(12, 142);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(156, 30);
      this.btnSave.TabIndex = 4;
      this.btnSave.Text = "Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
      // 
      // btnClose
      // 
      this.btnClose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.btnClose.Location = new System.Drawing.Point(174, 142);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(98, 30);
      this.btnClose.TabIndex = 6;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
      // 
      // btnRestore
      // 
      this.btnRestore.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.btnRestore.Location = new System.Drawing.Point(12, 178);
      this.btnRestore.Name = "btnRestore";
      this.btnRestore.Size = new System.Drawing.Size(156, 30);
      this.btnRestore.TabIndex = 5;
      this.btnRestore.Text = "Restore Default Values";
      this.btnRestore.UseVisualStyleBackColor = true;
      this.btnRestore.Click += new System.EventHandler(this.BtnRestore_Click);
      // 
      // btnHelp
      // 
      this.btnHelp.Font = new System.Drawing.Font("Arial", 9F);
      this.btnHelp.Location = new System.Drawing.Point(174, 179);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(98, 30);
      this.btnHelp.TabIndex = 7;
      this.btnHelp.Text = "Help";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
      // 
      // FrmDelimiters
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(284, 219);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnRestore);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.cmbSS);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.cmbRS);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.cmbST);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cmbES);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmDelimiters";
      this.ShowIcon = false;
      this.Text = "Delimiters";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmDelimiters_HelpRequested);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cmbES;
    private System.Windows.Forms.ComboBox cmbST;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cmbRS;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox cmbSS;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnRestore;
    private System.Windows.Forms.Button btnHelp;
  }
}
