namespace HIPAAUtilities.Print {
    partial class FrmHipaaImageFileOptions {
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
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.optImageBlack = new System.Windows.Forms.RadioButton();
            this.optImageRed = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.optPDF = new System.Windows.Forms.RadioButton();
            this.optTIFF = new System.Windows.Forms.RadioButton();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.optNone = new System.Windows.Forms.RadioButton();
            this.optDay = new System.Windows.Forms.RadioButton();
            this.optWeek = new System.Windows.Forms.RadioButton();
            this.optYearMonthDay = new System.Windows.Forms.RadioButton();
            this.optSingleFile = new System.Windows.Forms.RadioButton();
            this.optMultiFile = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lnkSetupName = new System.Windows.Forms.LinkLabel();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.btnImagePath = new System.Windows.Forms.Button();
            this.txtImagePath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.folderBrDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBoxTiffOptions = new System.Windows.Forms.GroupBox();
            this.pnlPhotometric = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.optWhiteIsZero = new System.Windows.Forms.RadioButton();
            this.optBlackIsZero = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCCITT4 = new System.Windows.Forms.Label();
            this.lblCCITT3 = new System.Windows.Forms.Label();
            this.optCCITT3 = new System.Windows.Forms.RadioButton();
            this.optCCITT4 = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.optPackbits = new System.Windows.Forms.RadioButton();
            this.optLZW = new System.Windows.Forms.RadioButton();
            this.chkVRequalHR = new System.Windows.Forms.CheckBox();
            this.trackBarHR = new System.Windows.Forms.TrackBar();
            this.labelHR = new System.Windows.Forms.Label();
            this.labelVR = new System.Windows.Forms.Label();
            this.trackBarVR = new System.Windows.Forms.TrackBar();
            this.lblVR = new System.Windows.Forms.Label();
            this.btnSetDefault = new System.Windows.Forms.Button();
            this.lblHR = new System.Windows.Forms.Label();
            this.lblImageResolution = new System.Windows.Forms.Label();
            this.opt32bpp = new System.Windows.Forms.RadioButton();
            this.opt24bpp = new System.Windows.Forms.RadioButton();
            this.opt8bpp = new System.Windows.Forms.RadioButton();
            this.opt4bpp = new System.Windows.Forms.RadioButton();
            this.opt1bpp = new System.Windows.Forms.RadioButton();
            this.lblColorDepth = new System.Windows.Forms.Label();
            this.groupBoxPdfOptions = new System.Windows.Forms.GroupBox();
            this.chkUseCompressionPDF = new System.Windows.Forms.CheckBox();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBoxTiffOptions.SuspendLayout();
            this.pnlPhotometric.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVR)).BeginInit();
            this.groupBoxPdfOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.optImageBlack);
            this.groupBox5.Controls.Add(this.optImageRed);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox5.Location = new System.Drawing.Point(478, 69);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(182, 70);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Color On Images";
            // 
            // optImageBlack
            // 
            this.optImageBlack.AutoSize = true;
            this.optImageBlack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optImageBlack.Location = new System.Drawing.Point(14, 42);
            this.optImageBlack.Name = "optImageBlack";
            this.optImageBlack.Size = new System.Drawing.Size(55, 19);
            this.optImageBlack.TabIndex = 1;
            this.optImageBlack.TabStop = true;
            this.optImageBlack.Text = "Black";
            this.optImageBlack.UseVisualStyleBackColor = true;
            // 
            // optImageRed
            // 
            this.optImageRed.AutoSize = true;
            this.optImageRed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optImageRed.ForeColor = System.Drawing.Color.Red;
            this.optImageRed.Location = new System.Drawing.Point(14, 20);
            this.optImageRed.Name = "optImageRed";
            this.optImageRed.Size = new System.Drawing.Size(48, 19);
            this.optImageRed.TabIndex = 0;
            this.optImageRed.TabStop = true;
            this.optImageRed.Text = "Red";
            this.optImageRed.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.Location = new System.Drawing.Point(560, 386);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnHelp.Location = new System.Drawing.Point(12, 386);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(100, 30);
            this.btnHelp.TabIndex = 10;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSave.Location = new System.Drawing.Point(454, 386);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.optPDF);
            this.groupBox4.Controls.Add(this.optTIFF);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox4.Location = new System.Drawing.Point(12, 69);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(211, 44);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Image Format";
            // 
            // optPDF
            // 
            this.optPDF.AutoSize = true;
            this.optPDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optPDF.Location = new System.Drawing.Point(110, 19);
            this.optPDF.Name = "optPDF";
            this.optPDF.Size = new System.Drawing.Size(91, 19);
            this.optPDF.TabIndex = 1;
            this.optPDF.TabStop = true;
            this.optPDF.Text = "PDF Format";
            this.optPDF.UseVisualStyleBackColor = true;
            this.optPDF.CheckedChanged += new System.EventHandler(this.OptPDF_CheckedChanged);
            // 
            // optTIFF
            // 
            this.optTIFF.AutoSize = true;
            this.optTIFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optTIFF.Location = new System.Drawing.Point(7, 19);
            this.optTIFF.Name = "optTIFF";
            this.optTIFF.Size = new System.Drawing.Size(91, 19);
            this.optTIFF.TabIndex = 0;
            this.optTIFF.TabStop = true;
            this.optTIFF.Text = "TIFF Format";
            this.optTIFF.UseVisualStyleBackColor = true;
            this.optTIFF.CheckedChanged += new System.EventHandler(this.OptTIFF_CheckedChanged);
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.optNone);
            this.groupBox14.Controls.Add(this.optDay);
            this.groupBox14.Controls.Add(this.optWeek);
            this.groupBox14.Controls.Add(this.optYearMonthDay);
            this.groupBox14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox14.Location = new System.Drawing.Point(229, 69);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(243, 142);
            this.groupBox14.TabIndex = 8;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Image folder options";
            // 
            // optNone
            // 
            this.optNone.AutoSize = true;
            this.optNone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.optNone.Location = new System.Drawing.Point(6, 23);
            this.optNone.Name = "optNone";
            this.optNone.Size = new System.Drawing.Size(55, 19);
            this.optNone.TabIndex = 0;
            this.optNone.TabStop = true;
            this.optNone.Text = "None";
            this.optNone.UseVisualStyleBackColor = true;
            // 
            // optDay
            // 
            this.optDay.AutoSize = true;
            this.optDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optDay.Location = new System.Drawing.Point(6, 102);
            this.optDay.Name = "optDay";
            this.optDay.Size = new System.Drawing.Size(185, 19);
            this.optDay.TabIndex = 3;
            this.optDay.TabStop = true;
            this.optDay.Text = "Sub-Folders for Year and Day";
            this.optDay.UseVisualStyleBackColor = true;
            // 
            // optWeek
            // 
            this.optWeek.AutoSize = true;
            this.optWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optWeek.Location = new System.Drawing.Point(6, 75);
            this.optWeek.Name = "optWeek";
            this.optWeek.Size = new System.Drawing.Size(195, 19);
            this.optWeek.TabIndex = 2;
            this.optWeek.TabStop = true;
            this.optWeek.Text = "Sub-Folders for Year and Week";
            this.optWeek.UseVisualStyleBackColor = true;
            // 
            // optYearMonthDay
            // 
            this.optYearMonthDay.AutoSize = true;
            this.optYearMonthDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optYearMonthDay.Location = new System.Drawing.Point(6, 49);
            this.optYearMonthDay.Name = "optYearMonthDay";
            this.optYearMonthDay.Size = new System.Drawing.Size(226, 19);
            this.optYearMonthDay.TabIndex = 1;
            this.optYearMonthDay.TabStop = true;
            this.optYearMonthDay.Text = "Sub-Folders for Year, Month and Day";
            this.optYearMonthDay.UseVisualStyleBackColor = true;
            // 
            // optSingleFile
            // 
            this.optSingleFile.AutoSize = true;
            this.optSingleFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optSingleFile.Location = new System.Drawing.Point(7, 16);
            this.optSingleFile.Name = "optSingleFile";
            this.optSingleFile.Size = new System.Drawing.Size(196, 34);
            this.optSingleFile.TabIndex = 0;
            this.optSingleFile.TabStop = true;
            this.optSingleFile.Text = "All images in one File with EDI \r\nFile Name as Image File Name";
            this.optSingleFile.UseVisualStyleBackColor = true;
            // 
            // optMultiFile
            // 
            this.optMultiFile.AutoSize = true;
            this.optMultiFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optMultiFile.Location = new System.Drawing.Point(6, 53);
            this.optMultiFile.Name = "optMultiFile";
            this.optMultiFile.Size = new System.Drawing.Size(173, 19);
            this.optMultiFile.TabIndex = 1;
            this.optMultiFile.TabStop = true;
            this.optMultiFile.Text = "One Image File per Record";
            this.optMultiFile.UseVisualStyleBackColor = true;
            this.optMultiFile.CheckedChanged += new System.EventHandler(this.OptMultiFile_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lnkSetupName);
            this.groupBox2.Controls.Add(this.optMultiFile);
            this.groupBox2.Controls.Add(this.optSingleFile);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox2.Location = new System.Drawing.Point(12, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(211, 93);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Image File Options";
            // 
            // lnkSetupName
            // 
            this.lnkSetupName.AutoSize = true;
            this.lnkSetupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lnkSetupName.Location = new System.Drawing.Point(47, 72);
            this.lnkSetupName.Name = "lnkSetupName";
            this.lnkSetupName.Size = new System.Drawing.Size(131, 15);
            this.lnkSetupName.TabIndex = 2;
            this.lnkSetupName.TabStop = true;
            this.lnkSetupName.Text = "Setup image file name";
            this.lnkSetupName.Visible = false;
            this.lnkSetupName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkSetupName_LinkClicked);
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.btnImagePath);
            this.groupBox11.Controls.Add(this.txtImagePath);
            this.groupBox11.Controls.Add(this.label3);
            this.groupBox11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox11.Location = new System.Drawing.Point(12, 12);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(648, 51);
            this.groupBox11.TabIndex = 2;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Image Files";
            // 
            // btnImagePath
            // 
            this.btnImagePath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImagePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnImagePath.Location = new System.Drawing.Point(605, 20);
            this.btnImagePath.Name = "btnImagePath";
            this.btnImagePath.Size = new System.Drawing.Size(37, 21);
            this.btnImagePath.TabIndex = 1;
            this.btnImagePath.Text = "...";
            this.btnImagePath.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnImagePath.UseVisualStyleBackColor = true;
            this.btnImagePath.Click += new System.EventHandler(this.BtnImagePath_Click);
            // 
            // txtImagePath
            // 
            this.txtImagePath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtImagePath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtImagePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtImagePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtImagePath.Location = new System.Drawing.Point(164, 20);
            this.txtImagePath.Name = "txtImagePath";
            this.txtImagePath.Size = new System.Drawing.Size(442, 21);
            this.txtImagePath.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(4, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(159, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "Output Path For Image Files";
            // 
            // groupBoxTiffOptions
            // 
            this.groupBoxTiffOptions.Controls.Add(this.pnlPhotometric);
            this.groupBoxTiffOptions.Controls.Add(this.panel1);
            this.groupBoxTiffOptions.Controls.Add(this.chkVRequalHR);
            this.groupBoxTiffOptions.Controls.Add(this.trackBarHR);
            this.groupBoxTiffOptions.Controls.Add(this.labelHR);
            this.groupBoxTiffOptions.Controls.Add(this.labelVR);
            this.groupBoxTiffOptions.Controls.Add(this.trackBarVR);
            this.groupBoxTiffOptions.Controls.Add(this.lblVR);
            this.groupBoxTiffOptions.Controls.Add(this.btnSetDefault);
            this.groupBoxTiffOptions.Controls.Add(this.lblHR);
            this.groupBoxTiffOptions.Controls.Add(this.lblImageResolution);
            this.groupBoxTiffOptions.Controls.Add(this.opt32bpp);
            this.groupBoxTiffOptions.Controls.Add(this.opt24bpp);
            this.groupBoxTiffOptions.Controls.Add(this.opt8bpp);
            this.groupBoxTiffOptions.Controls.Add(this.opt4bpp);
            this.groupBoxTiffOptions.Controls.Add(this.opt1bpp);
            this.groupBoxTiffOptions.Controls.Add(this.lblColorDepth);
            this.groupBoxTiffOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxTiffOptions.Location = new System.Drawing.Point(12, 217);
            this.groupBoxTiffOptions.Name = "groupBoxTiffOptions";
            this.groupBoxTiffOptions.Size = new System.Drawing.Size(648, 163);
            this.groupBoxTiffOptions.TabIndex = 12;
            this.groupBoxTiffOptions.TabStop = false;
            this.groupBoxTiffOptions.Text = "Options for TIFF";
            // 
            // pnlPhotometric
            // 
            this.pnlPhotometric.Controls.Add(this.label4);
            this.pnlPhotometric.Controls.Add(this.optWhiteIsZero);
            this.pnlPhotometric.Controls.Add(this.optBlackIsZero);
            this.pnlPhotometric.Location = new System.Drawing.Point(236, 13);
            this.pnlPhotometric.Name = "pnlPhotometric";
            this.pnlPhotometric.Size = new System.Drawing.Size(108, 144);
            this.pnlPhotometric.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 30);
            this.label4.TabIndex = 0;
            this.label4.Text = "Photometric\r\nInterpretation:";
            // 
            // optWhiteIsZero
            // 
            this.optWhiteIsZero.AutoSize = true;
            this.optWhiteIsZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optWhiteIsZero.Location = new System.Drawing.Point(6, 43);
            this.optWhiteIsZero.Name = "optWhiteIsZero";
            this.optWhiteIsZero.Size = new System.Drawing.Size(96, 19);
            this.optWhiteIsZero.TabIndex = 2;
            this.optWhiteIsZero.TabStop = true;
            this.optWhiteIsZero.Text = "White Is Zero";
            this.optWhiteIsZero.UseVisualStyleBackColor = true;
            // 
            // optBlackIsZero
            // 
            this.optBlackIsZero.AutoSize = true;
            this.optBlackIsZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optBlackIsZero.Location = new System.Drawing.Point(6, 68);
            this.optBlackIsZero.Name = "optBlackIsZero";
            this.optBlackIsZero.Size = new System.Drawing.Size(95, 19);
            this.optBlackIsZero.TabIndex = 1;
            this.optBlackIsZero.TabStop = true;
            this.optBlackIsZero.Text = "Black Is Zero";
            this.optBlackIsZero.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblCCITT4);
            this.panel1.Controls.Add(this.lblCCITT3);
            this.panel1.Controls.Add(this.optCCITT3);
            this.panel1.Controls.Add(this.optCCITT4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.optPackbits);
            this.panel1.Controls.Add(this.optLZW);
            this.panel1.Location = new System.Drawing.Point(116, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(114, 144);
            this.panel1.TabIndex = 6;
            // 
            // lblCCITT4
            // 
            this.lblCCITT4.AutoSize = true;
            this.lblCCITT4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCCITT4.Location = new System.Drawing.Point(48, 130);
            this.lblCCITT4.Name = "lblCCITT4";
            this.lblCCITT4.Size = new System.Drawing.Size(63, 13);
            this.lblCCITT4.TabIndex = 6;
            this.lblCCITT4.Text = "(CCITT T.6)";
            // 
            // lblCCITT3
            // 
            this.lblCCITT3.AutoSize = true;
            this.lblCCITT3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCCITT3.Location = new System.Drawing.Point(48, 95);
            this.lblCCITT3.Name = "lblCCITT3";
            this.lblCCITT3.Size = new System.Drawing.Size(63, 13);
            this.lblCCITT3.TabIndex = 4;
            this.lblCCITT3.Text = "(CCITT T.4)";
            this.lblCCITT3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // optCCITT3
            // 
            this.optCCITT3.AutoSize = true;
            this.optCCITT3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optCCITT3.Location = new System.Drawing.Point(6, 75);
            this.optCCITT3.Name = "optCCITT3";
            this.optCCITT3.Size = new System.Drawing.Size(105, 19);
            this.optCCITT3.TabIndex = 3;
            this.optCCITT3.TabStop = true;
            this.optCCITT3.Text = "CCITT Group 3";
            this.optCCITT3.UseVisualStyleBackColor = true;
            // 
            // optCCITT4
            // 
            this.optCCITT4.AutoSize = true;
            this.optCCITT4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optCCITT4.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.optCCITT4.Location = new System.Drawing.Point(6, 111);
            this.optCCITT4.Name = "optCCITT4";
            this.optCCITT4.Size = new System.Drawing.Size(105, 19);
            this.optCCITT4.TabIndex = 5;
            this.optCCITT4.TabStop = true;
            this.optCCITT4.Text = "CCITT Group 4";
            this.optCCITT4.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(3, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "Compression:";
            // 
            // optPackbits
            // 
            this.optPackbits.AutoSize = true;
            this.optPackbits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optPackbits.Location = new System.Drawing.Point(6, 52);
            this.optPackbits.Name = "optPackbits";
            this.optPackbits.Size = new System.Drawing.Size(71, 19);
            this.optPackbits.TabIndex = 2;
            this.optPackbits.TabStop = true;
            this.optPackbits.Text = "Packbits";
            this.optPackbits.UseVisualStyleBackColor = true;
            // 
            // optLZW
            // 
            this.optLZW.AutoSize = true;
            this.optLZW.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.optLZW.Location = new System.Drawing.Point(6, 29);
            this.optLZW.Name = "optLZW";
            this.optLZW.Size = new System.Drawing.Size(50, 19);
            this.optLZW.TabIndex = 1;
            this.optLZW.TabStop = true;
            this.optLZW.Text = "LZW";
            this.optLZW.UseVisualStyleBackColor = true;
            // 
            // chkVRequalHR
            // 
            this.chkVRequalHR.AutoSize = true;
            this.chkVRequalHR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkVRequalHR.Location = new System.Drawing.Point(378, 88);
            this.chkVRequalHR.Name = "chkVRequalHR";
            this.chkVRequalHR.Size = new System.Drawing.Size(226, 17);
            this.chkVRequalHR.TabIndex = 11;
            this.chkVRequalHR.Text = "Vertical Resolution = Horisontal Resolution";
            this.chkVRequalHR.UseVisualStyleBackColor = true;
            // 
            // trackBarHR
            // 
            this.trackBarHR.AutoSize = false;
            this.trackBarHR.LargeChange = 10;
            this.trackBarHR.Location = new System.Drawing.Point(371, 56);
            this.trackBarHR.Maximum = 300;
            this.trackBarHR.Minimum = 96;
            this.trackBarHR.Name = "trackBarHR";
            this.trackBarHR.Size = new System.Drawing.Size(236, 34);
            this.trackBarHR.TabIndex = 10;
            this.trackBarHR.TickFrequency = 20;
            this.trackBarHR.Value = 96;
            // 
            // labelHR
            // 
            this.labelHR.AutoSize = true;
            this.labelHR.Location = new System.Drawing.Point(507, 41);
            this.labelHR.Name = "labelHR";
            this.labelHR.Size = new System.Drawing.Size(24, 13);
            this.labelHR.TabIndex = 9;
            this.labelHR.Text = "dpi";
            // 
            // labelVR
            // 
            this.labelVR.AutoSize = true;
            this.labelVR.Location = new System.Drawing.Point(507, 110);
            this.labelVR.Name = "labelVR";
            this.labelVR.Size = new System.Drawing.Size(24, 13);
            this.labelVR.TabIndex = 13;
            this.labelVR.Text = "dpi";
            // 
            // trackBarVR
            // 
            this.trackBarVR.AutoSize = false;
            this.trackBarVR.LargeChange = 10;
            this.trackBarVR.Location = new System.Drawing.Point(371, 128);
            this.trackBarVR.Maximum = 300;
            this.trackBarVR.Minimum = 96;
            this.trackBarVR.Name = "trackBarVR";
            this.trackBarVR.Size = new System.Drawing.Size(236, 30);
            this.trackBarVR.TabIndex = 14;
            this.trackBarVR.TickFrequency = 20;
            this.trackBarVR.Value = 96;
            // 
            // lblVR
            // 
            this.lblVR.AutoSize = true;
            this.lblVR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblVR.Location = new System.Drawing.Point(378, 108);
            this.lblVR.Name = "lblVR";
            this.lblVR.Size = new System.Drawing.Size(107, 15);
            this.lblVR.TabIndex = 12;
            this.lblVR.Text = "Vertical resolution:";
            // 
            // btnSetDefault
            // 
            this.btnSetDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSetDefault.Location = new System.Drawing.Point(543, 11);
            this.btnSetDefault.Name = "btnSetDefault";
            this.btnSetDefault.Size = new System.Drawing.Size(100, 23);
            this.btnSetDefault.TabIndex = 15;
            this.btnSetDefault.Text = "Set default values";
            this.btnSetDefault.UseVisualStyleBackColor = true;
            // 
            // lblHR
            // 
            this.lblHR.AutoSize = true;
            this.lblHR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHR.Location = new System.Drawing.Point(378, 39);
            this.lblHR.Name = "lblHR";
            this.lblHR.Size = new System.Drawing.Size(123, 15);
            this.lblHR.TabIndex = 8;
            this.lblHR.Text = "Horizontal resolution:";
            // 
            // lblImageResolution
            // 
            this.lblImageResolution.AutoSize = true;
            this.lblImageResolution.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblImageResolution.Location = new System.Drawing.Point(378, 12);
            this.lblImageResolution.Name = "lblImageResolution";
            this.lblImageResolution.Size = new System.Drawing.Size(107, 15);
            this.lblImageResolution.TabIndex = 7;
            this.lblImageResolution.Text = "Image Resolution:";
            // 
            // opt32bpp
            // 
            this.opt32bpp.AutoSize = true;
            this.opt32bpp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.opt32bpp.Location = new System.Drawing.Point(11, 135);
            this.opt32bpp.Name = "opt32bpp";
            this.opt32bpp.Size = new System.Drawing.Size(63, 19);
            this.opt32bpp.TabIndex = 5;
            this.opt32bpp.TabStop = true;
            this.opt32bpp.Text = "32 bpp";
            this.opt32bpp.UseVisualStyleBackColor = true;
            // 
            // opt24bpp
            // 
            this.opt24bpp.AutoSize = true;
            this.opt24bpp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.opt24bpp.Location = new System.Drawing.Point(11, 111);
            this.opt24bpp.Name = "opt24bpp";
            this.opt24bpp.Size = new System.Drawing.Size(63, 19);
            this.opt24bpp.TabIndex = 4;
            this.opt24bpp.TabStop = true;
            this.opt24bpp.Text = "24 bpp";
            this.opt24bpp.UseVisualStyleBackColor = true;
            // 
            // opt8bpp
            // 
            this.opt8bpp.AutoSize = true;
            this.opt8bpp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.opt8bpp.Location = new System.Drawing.Point(11, 87);
            this.opt8bpp.Name = "opt8bpp";
            this.opt8bpp.Size = new System.Drawing.Size(56, 19);
            this.opt8bpp.TabIndex = 3;
            this.opt8bpp.TabStop = true;
            this.opt8bpp.Text = "8 bpp";
            this.opt8bpp.UseVisualStyleBackColor = true;
            // 
            // opt4bpp
            // 
            this.opt4bpp.AutoSize = true;
            this.opt4bpp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.opt4bpp.Location = new System.Drawing.Point(11, 63);
            this.opt4bpp.Name = "opt4bpp";
            this.opt4bpp.Size = new System.Drawing.Size(56, 19);
            this.opt4bpp.TabIndex = 2;
            this.opt4bpp.TabStop = true;
            this.opt4bpp.Text = "4 bpp";
            this.opt4bpp.UseVisualStyleBackColor = true;
            // 
            // opt1bpp
            // 
            this.opt1bpp.AutoSize = true;
            this.opt1bpp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.opt1bpp.Location = new System.Drawing.Point(11, 39);
            this.opt1bpp.Name = "opt1bpp";
            this.opt1bpp.Size = new System.Drawing.Size(89, 19);
            this.opt1bpp.TabIndex = 1;
            this.opt1bpp.TabStop = true;
            this.opt1bpp.Text = "Black/White";
            this.opt1bpp.UseVisualStyleBackColor = true;
            // 
            // lblColorDepth
            // 
            this.lblColorDepth.AutoSize = true;
            this.lblColorDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblColorDepth.Location = new System.Drawing.Point(8, 16);
            this.lblColorDepth.Name = "lblColorDepth";
            this.lblColorDepth.Size = new System.Drawing.Size(75, 15);
            this.lblColorDepth.TabIndex = 0;
            this.lblColorDepth.Text = "Color Depth:";
            // 
            // groupBoxPdfOptions
            // 
            this.groupBoxPdfOptions.Controls.Add(this.chkUseCompressionPDF);
            this.groupBoxPdfOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxPdfOptions.Location = new System.Drawing.Point(478, 164);
            this.groupBoxPdfOptions.Name = "groupBoxPdfOptions";
            this.groupBoxPdfOptions.Size = new System.Drawing.Size(182, 47);
            this.groupBoxPdfOptions.TabIndex = 13;
            this.groupBoxPdfOptions.TabStop = false;
            this.groupBoxPdfOptions.Text = "Options for PDF";
            // 
            // chkUseCompressionPDF
            // 
            this.chkUseCompressionPDF.AutoSize = true;
            this.chkUseCompressionPDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkUseCompressionPDF.Location = new System.Drawing.Point(12, 19);
            this.chkUseCompressionPDF.Name = "chkUseCompressionPDF";
            this.chkUseCompressionPDF.Size = new System.Drawing.Size(165, 19);
            this.chkUseCompressionPDF.TabIndex = 0;
            this.chkUseCompressionPDF.Text = "Use content compression";
            this.chkUseCompressionPDF.UseVisualStyleBackColor = true;
            // 
            // FrmHipaaImageFileOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 425);
            this.Controls.Add(this.groupBoxPdfOptions);
            this.Controls.Add(this.groupBoxTiffOptions);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox14);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHipaaImageFileOptions";
            this.ShowIcon = false;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.FrmHipaaImageFileOptions_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Frm835Setup_HelpRequested);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBoxTiffOptions.ResumeLayout(false);
            this.groupBoxTiffOptions.PerformLayout();
            this.pnlPhotometric.ResumeLayout(false);
            this.pnlPhotometric.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVR)).EndInit();
            this.groupBoxPdfOptions.ResumeLayout(false);
            this.groupBoxPdfOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton optImageBlack;
        private System.Windows.Forms.RadioButton optImageRed;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton optPDF;
        private System.Windows.Forms.RadioButton optTIFF;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.RadioButton optNone;
        private System.Windows.Forms.RadioButton optDay;
        private System.Windows.Forms.RadioButton optWeek;
        private System.Windows.Forms.RadioButton optYearMonthDay;
        private System.Windows.Forms.RadioButton optSingleFile;
        private System.Windows.Forms.RadioButton optMultiFile;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button btnImagePath;
        private System.Windows.Forms.TextBox txtImagePath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FolderBrowserDialog folderBrDlg;
        private System.Windows.Forms.GroupBox groupBoxTiffOptions;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblCCITT4;
        private System.Windows.Forms.Label lblCCITT3;
        private System.Windows.Forms.RadioButton optCCITT3;
        private System.Windows.Forms.RadioButton optCCITT4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton optPackbits;
        private System.Windows.Forms.RadioButton optLZW;
        private System.Windows.Forms.CheckBox chkVRequalHR;
        private System.Windows.Forms.TrackBar trackBarHR;
        private System.Windows.Forms.Label labelHR;
        private System.Windows.Forms.Label labelVR;
        private System.Windows.Forms.TrackBar trackBarVR;
        private System.Windows.Forms.Label lblVR;
        private System.Windows.Forms.Button btnSetDefault;
        private System.Windows.Forms.Label lblHR;
        private System.Windows.Forms.Label lblImageResolution;
        private System.Windows.Forms.RadioButton opt32bpp;
        private System.Windows.Forms.RadioButton opt24bpp;
        private System.Windows.Forms.RadioButton opt8bpp;
        private System.Windows.Forms.RadioButton opt4bpp;
        private System.Windows.Forms.RadioButton opt1bpp;
        private System.Windows.Forms.Label lblColorDepth;
        private System.Windows.Forms.GroupBox groupBoxPdfOptions;
        private System.Windows.Forms.CheckBox chkUseCompressionPDF;
        private System.Windows.Forms.Panel pnlPhotometric;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton optWhiteIsZero;
        private System.Windows.Forms.RadioButton optBlackIsZero;
        private System.Windows.Forms.LinkLabel lnkSetupName;
    }
}
