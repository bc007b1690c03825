namespace EDI_Exchange
{
    partial class FrmAutoProcessSetup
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
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle typeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAutoresponse = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkDataExport = new System.Windows.Forms.CheckBox();
            this.chkPrint = new System.Windows.Forms.CheckBox();
            this.panelPrinterName = new System.Windows.Forms.Panel();
            this.cmbPrinterList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpb837 = new System.Windows.Forms.GroupBox();
            this.dgvOptions = new System.Windows.Forms.DataGridView();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataExport = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Print = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Printer = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Image = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkImage = new System.Windows.Forms.CheckBox();
            this.chkIncludeServiceTypeCodesNotOnEQ = new System.Windows.Forms.CheckBox();
            this.chkAscii = new System.Windows.Forms.CheckBox();
            this.chkExcel = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClearOptions = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkFTP = new System.Windows.Forms.CheckBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panelPrinterName.SuspendLayout();
            this.grpb837.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptions)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAutoresponse);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.chkDataExport);
            this.groupBox1.Controls.Add(this.chkPrint);
            this.groupBox1.Controls.Add(this.panelPrinterName);
            this.groupBox1.Controls.Add(this.grpb837);
            this.groupBox1.Controls.Add(this.chkImage);
            this.groupBox1.Controls.Add(this.chkIncludeServiceTypeCodesNotOnEQ);
            this.groupBox1.Controls.Add(this.chkAscii);
            this.groupBox1.Controls.Add(this.chkExcel);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox1.Location = new System.Drawing.Point(8, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(490, 137);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Default Automatic Processing Options";
            // 
            // chkAutoresponse
            // 
            this.chkAutoresponse.AutoSize = true;
            this.chkAutoresponse.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.chkAutoresponse.Location = new System.Drawing.Point(262, 19);
            this.chkAutoresponse.Name = "chkAutoresponse";
            this.chkAutoresponse.Size = new System.Drawing.Size(161, 21);
            this.chkAutoresponse.TabIndex = 1;
            this.chkAutoresponse.Text = "Create Autoresponse";
            this.chkAutoresponse.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label2.Location = new System.Drawing.Point(12, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "Save to:";
            // 
            // chkDataExport
            // 
            this.chkDataExport.AutoSize = true;
            this.chkDataExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.chkDataExport.Location = new System.Drawing.Point(15, 19);
            this.chkDataExport.Name = "chkDataExport";
            this.chkDataExport.Size = new System.Drawing.Size(147, 21);
            this.chkDataExport.TabIndex = 0;
            this.chkDataExport.Text = "Export in Database";
            this.chkDataExport.UseVisualStyleBackColor = true;
            // 
            // chkPrint
            // 
            this.chkPrint.AutoSize = true;
            this.chkPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.chkPrint.Location = new System.Drawing.Point(15, 54);
            this.chkPrint.Name = "chkPrint";
            this.chkPrint.Size = new System.Drawing.Size(56, 21);
            this.chkPrint.TabIndex = 2;
            this.chkPrint.Text = "Print";
            this.chkPrint.UseVisualStyleBackColor = true;
            this.chkPrint.CheckedChanged += new System.EventHandler(this.ChkPrint_CheckedChanged);
            // 
            // panelPrinterName
            // 
            this.panelPrinterName.Controls.Add(this.cmbPrinterList);
            this.panelPrinterName.Controls.Add(this.label1);
            this.panelPrinterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.panelPrinterName.Location = new System.Drawing.Point(74, 51);
            this.panelPrinterName.Margin = new System.Windows.Forms.Padding(0);
            this.panelPrinterName.Name = "panelPrinterName";
            this.panelPrinterName.Size = new System.Drawing.Size(413, 29);
            this.panelPrinterName.TabIndex = 3;
            this.panelPrinterName.Visible = false;
            // 
            // cmbPrinterList
            // 
            this.cmbPrinterList.FormattingEnabled = true;
            this.cmbPrinterList.Location = new System.Drawing.Point(88, 2);
            this.cmbPrinterList.Name = "cmbPrinterList";
            this.cmbPrinterList.Size = new System.Drawing.Size(319, 24);
            this.cmbPrinterList.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Use printer:";
            // 
            // grpb837
            // 
            this.grpb837.Controls.Add(this.dgvOptions);
            this.grpb837.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.grpb837.Location = new System.Drawing.Point(0, 0);
            this.grpb837.Name = "grpb837";
            this.grpb837.Size = new System.Drawing.Size(490, 140);
            this.grpb837.TabIndex = 2;
            this.grpb837.TabStop = false;
            this.grpb837.Text = "Default Automatic Processing Options";
            // 
            // dgvOptions
            // 
            this.dgvOptions.AllowUserToAddRows = false;
            this.dgvOptions.AllowUserToDeleteRows = false;
            this.dgvOptions.AllowUserToResizeRows = false;
            this.dgvOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Type,
            this.DataExport,
            this.Print,
            this.Printer,
            this.Image});
            this.dgvOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOptions.Location = new System.Drawing.Point(3, 16);
            this.dgvOptions.MultiSelect = false;
            this.dgvOptions.Name = "dgvOptions";
            this.dgvOptions.RowHeadersVisible = false;
            rowsCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dgvOptions.RowsDefaultCellStyle = rowsCellStyle;
            this.dgvOptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvOptions.Size = new System.Drawing.Size(484, 121);
            this.dgvOptions.TabIndex = 0;
            // 
            // Type
            // 
            typeCellStyle.BackColor = System.Drawing.SystemColors.Control;
            typeCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Type.DefaultCellStyle = typeCellStyle;
            this.Type.Frozen = true;
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            this.Type.Width = 50;
            // 
            // DataExport
            // 
            this.DataExport.FalseValue = "";
            this.DataExport.HeaderText = "Data Export";
            this.DataExport.IndeterminateValue = "";
            this.DataExport.Name = "DataExport";
            this.DataExport.TrueValue = "1";
            this.DataExport.Width = 80;
            // 
            // Print
            // 
            this.Print.FalseValue = "";
            this.Print.HeaderText = "Print";
            this.Print.IndeterminateValue = "";
            this.Print.Name = "Print";
            this.Print.TrueValue = "1";
            this.Print.Width = 45;
            // 
            // Printer
            // 
            this.Printer.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Printer.HeaderText = "Printer";
            this.Printer.Name = "Printer";
            this.Printer.Width = 250;
            // 
            // Image
            // 
            this.Image.FalseValue = "";
            this.Image.HeaderText = "Image";
            this.Image.IndeterminateValue = "";
            this.Image.Name = "Image";
            this.Image.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Image.TrueValue = "1";
            this.Image.Width = 50;
            // 
            // chkImage
            // 
            this.chkImage.AutoSize = true;
            this.chkImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.chkImage.Location = new System.Drawing.Point(86, 96);
            this.chkImage.Name = "chkImage";
            this.chkImage.Size = new System.Drawing.Size(65, 21);
            this.chkImage.TabIndex = 5;
            this.chkImage.Text = "Image";
            this.chkImage.UseVisualStyleBackColor = true;
            // 
            // chkIncludeServiceTypeCodesNotOnEQ
            // 
            this.chkIncludeServiceTypeCodesNotOnEQ.AutoSize = true;
            this.chkIncludeServiceTypeCodesNotOnEQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.chkIncludeServiceTypeCodesNotOnEQ.Location = new System.Drawing.Point(191, 83);
            this.chkIncludeServiceTypeCodesNotOnEQ.Name = "chkIncludeServiceTypeCodesNotOnEQ";
            this.chkIncludeServiceTypeCodesNotOnEQ.Size = new System.Drawing.Size(281, 21);
            this.chkIncludeServiceTypeCodesNotOnEQ.TabIndex = 8;
            this.chkIncludeServiceTypeCodesNotOnEQ.Text = "Include covered service types not in EQ.";
            this.chkIncludeServiceTypeCodesNotOnEQ.UseVisualStyleBackColor = true;
            // 
            // chkAscii
            // 
            this.chkAscii.AutoSize = true;
            this.chkAscii.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.chkAscii.Location = new System.Drawing.Point(262, 96);
            this.chkAscii.Name = "chkAscii";
            this.chkAscii.Size = new System.Drawing.Size(60, 21);
            this.chkAscii.TabIndex = 7;
            this.chkAscii.Text = "ASCII";
            this.chkAscii.UseVisualStyleBackColor = true;
            // 
            // chkExcel
            // 
            this.chkExcel.AutoSize = true;
            this.chkExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.chkExcel.Location = new System.Drawing.Point(173, 96);
            this.chkExcel.Name = "chkExcel";
            this.chkExcel.Size = new System.Drawing.Size(60, 21);
            this.chkExcel.TabIndex = 6;
            this.chkExcel.Text = "Excel";
            this.chkExcel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.Location = new System.Drawing.Point(289, 201);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.Location = new System.Drawing.Point(395, 201);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnClearOptions
            // 
            this.btnClearOptions.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnClearOptions.Location = new System.Drawing.Point(134, 201);
            this.btnClearOptions.Name = "btnClearOptions";
            this.btnClearOptions.Size = new System.Drawing.Size(149, 30);
            this.btnClearOptions.TabIndex = 4;
            this.btnClearOptions.Text = "Clear Options";
            this.btnClearOptions.UseVisualStyleBackColor = true;
            this.btnClearOptions.Click += new System.EventHandler(this.BtnClearOptions_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkFTP);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox2.Location = new System.Drawing.Point(8, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(490, 52);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Get Files from Trading Partners";
            // 
            // chkFTP
            // 
            this.chkFTP.AutoSize = true;
            this.chkFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkFTP.Location = new System.Drawing.Point(68, 19);
            this.chkFTP.Name = "chkFTP";
            this.chkFTP.Size = new System.Drawing.Size(368, 20);
            this.chkFTP.TabIndex = 0;
            this.chkFTP.Text = "Check FTP servers for new files and place them into Inbox";
            this.chkFTP.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnHelp.Location = new System.Drawing.Point(11, 201);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 30);
            this.btnHelp.TabIndex = 6;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // FrmAutoProcessSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(505, 239);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnClearOptions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAutoProcessSetup";
            this.ShowIcon = false;
            this.Text = "Automatic Processing Options";
            this.Load += new System.EventHandler(this.FrmAutoProcessSetup_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmAutoProcessSetup_HelpRequested);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelPrinterName.ResumeLayout(false);
            this.panelPrinterName.PerformLayout();
            this.grpb837.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOptions)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkDataExport;
        private System.Windows.Forms.Panel panelPrinterName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkPrint;
        private System.Windows.Forms.CheckBox chkImage;
        private System.Windows.Forms.CheckBox chkExcel;
        private System.Windows.Forms.CheckBox chkAscii;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbPrinterList;
        private System.Windows.Forms.GroupBox grpb837;
        private System.Windows.Forms.DataGridView dgvOptions;
        private System.Windows.Forms.Button btnClearOptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DataExport;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Print;
        private System.Windows.Forms.DataGridViewComboBoxColumn Printer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Image;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkFTP;
        private System.Windows.Forms.CheckBox chkAutoresponse;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.CheckBox chkIncludeServiceTypeCodesNotOnEQ;
    }
}
