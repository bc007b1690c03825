namespace HIPAAEligibilityResponder
{
    partial class frmHSD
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmbPatternCode = new System.Windows.Forms.ComboBox();
            this.cmbDPTime = new System.Windows.Forms.ComboBox();
            this.txtNumPeriod = new System.Windows.Forms.TextBox();
            this.cmbTimePeriod = new System.Windows.Forms.ComboBox();
            this.txtSampleModulus = new System.Windows.Forms.TextBox();
            this.cmbUnit = new System.Windows.Forms.ComboBox();
            this.txtQuantity = new System.Windows.Forms.TextBox();
            this.cmbQuantQual = new System.Windows.Forms.ComboBox();
            this.lblNumPeriod = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.lblOneVisit = new System.Windows.Forms.Label();
            this.lblPerweek = new System.Windows.Forms.Label();
            this.lblExample = new System.Windows.Forms.Label();
            this.lblDPTime = new System.Windows.Forms.Label();
            this.lblDeliveryPattern = new System.Windows.Forms.Label();
            this.lblTimeFrame = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.gbDeliverySpec = new System.Windows.Forms.GroupBox();
            this.dgvBenifits = new System.Windows.Forms.DataGridView();
            this.QuantQual = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SamplingUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SampleMod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimePeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PeriodCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pattern = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PatternTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Edit = new System.Windows.Forms.DataGridViewButtonColumn();
            this.lblNumber = new System.Windows.Forms.Label();
            this.lblTimePeriod = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblQuantityQulifier = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.ToolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.gbDSDS = new System.Windows.Forms.GroupBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.gbDeliverySpec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBenifits)).BeginInit();
            this.gbDSDS.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbPatternCode
            // 
            this.cmbPatternCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPatternCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbPatternCode.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPatternCode.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbPatternCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPatternCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbPatternCode.Location = new System.Drawing.Point(8, 183);
            this.cmbPatternCode.Name = "cmbPatternCode";
            this.cmbPatternCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbPatternCode.Size = new System.Drawing.Size(356, 24);
            this.cmbPatternCode.TabIndex = 18;
            this.cmbPatternCode.SelectedIndexChanged += new System.EventHandler(this.CmbPatternCode_SelectedIndexChanged);
            this.cmbPatternCode.Validating += new System.ComponentModel.CancelEventHandler(this.CmbPatternCode_Validating);
            // 
            // cmbDPTime
            // 
            this.cmbDPTime.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbDPTime.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbDPTime.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDPTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbDPTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDPTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDPTime.Location = new System.Drawing.Point(373, 183);
            this.cmbDPTime.Name = "cmbDPTime";
            this.cmbDPTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbDPTime.Size = new System.Drawing.Size(316, 24);
            this.cmbDPTime.TabIndex = 20;
            this.cmbDPTime.Validating += new System.ComponentModel.CancelEventHandler(this.CmbDPTime_Validating);
            // 
            // txtNumPeriod
            // 
            this.txtNumPeriod.AcceptsReturn = true;
            this.txtNumPeriod.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumPeriod.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtNumPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumPeriod.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNumPeriod.Location = new System.Drawing.Point(30, 132);
            this.txtNumPeriod.MaxLength = 0;
            this.txtNumPeriod.Name = "txtNumPeriod";
            this.txtNumPeriod.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumPeriod.Size = new System.Drawing.Size(49, 22);
            this.txtNumPeriod.TabIndex = 13;
            this.txtNumPeriod.TextChanged += new System.EventHandler(this.TxtNumPeriod_TextChanged);
            // 
            // cmbTimePeriod
            // 
            this.cmbTimePeriod.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbTimePeriod.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbTimePeriod.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTimePeriod.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbTimePeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTimePeriod.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbTimePeriod.Location = new System.Drawing.Point(89, 132);
            this.cmbTimePeriod.Name = "cmbTimePeriod";
            this.cmbTimePeriod.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbTimePeriod.Size = new System.Drawing.Size(275, 24);
            this.cmbTimePeriod.TabIndex = 15;
            this.cmbTimePeriod.Validating += new System.ComponentModel.CancelEventHandler(this.CmbTimePeriod_Validating);
            // 
            // txtSampleModulus
            // 
            this.txtSampleModulus.AcceptsReturn = true;
            this.txtSampleModulus.BackColor = System.Drawing.SystemColors.Window;
            this.txtSampleModulus.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSampleModulus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSampleModulus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSampleModulus.Location = new System.Drawing.Point(30, 85);
            this.txtSampleModulus.MaxLength = 0;
            this.txtSampleModulus.Name = "txtSampleModulus";
            this.txtSampleModulus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSampleModulus.Size = new System.Drawing.Size(49, 22);
            this.txtSampleModulus.TabIndex = 6;
            this.txtSampleModulus.TextChanged += new System.EventHandler(this.TxtSampleModulus_TextChanged);
            // 
            // cmbUnit
            // 
            this.cmbUnit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbUnit.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbUnit.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUnit.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbUnit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbUnit.Location = new System.Drawing.Point(113, 85);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbUnit.Size = new System.Drawing.Size(251, 24);
            this.cmbUnit.TabIndex = 8;
            this.cmbUnit.Validating += new System.ComponentModel.CancelEventHandler(this.CmbUnit_Validating);
            // 
            // txtQuantity
            // 
            this.txtQuantity.AcceptsReturn = true;
            this.txtQuantity.BackColor = System.Drawing.SystemColors.Window;
            this.txtQuantity.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQuantity.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtQuantity.Location = new System.Drawing.Point(30, 38);
            this.txtQuantity.MaxLength = 0;
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtQuantity.Size = new System.Drawing.Size(49, 22);
            this.txtQuantity.TabIndex = 1;
            this.txtQuantity.TextChanged += new System.EventHandler(this.TxtQuantity_TextChanged);
            // 
            // cmbQuantQual
            // 
            this.cmbQuantQual.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbQuantQual.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbQuantQual.BackColor = System.Drawing.SystemColors.Window;
            this.cmbQuantQual.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbQuantQual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbQuantQual.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbQuantQual.Location = new System.Drawing.Point(89, 38);
            this.cmbQuantQual.Name = "cmbQuantQual";
            this.cmbQuantQual.Size = new System.Drawing.Size(275, 24);
            this.cmbQuantQual.TabIndex = 3;
            this.cmbQuantQual.TextChanged += new System.EventHandler(this.CmbQuantQual_TextChanged);
            this.cmbQuantQual.Validating += new System.ComponentModel.CancelEventHandler(this.CmbQuantQual_Validating);
            // 
            // lblNumPeriod
            // 
            this.lblNumPeriod.AutoSize = true;
            this.lblNumPeriod.BackColor = System.Drawing.SystemColors.Control;
            this.lblNumPeriod.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNumPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumPeriod.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumPeriod.Location = new System.Drawing.Point(27, 114);
            this.lblNumPeriod.Name = "lblNumPeriod";
            this.lblNumPeriod.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblNumPeriod.Size = new System.Drawing.Size(56, 16);
            this.lblNumPeriod.TabIndex = 12;
            this.lblNumPeriod.Text = "Number";
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.BackColor = System.Drawing.SystemColors.Control;
            this.Label10.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label10.Location = new System.Drawing.Point(6, 135);
            this.Label10.Name = "Label10";
            this.Label10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label10.Size = new System.Drawing.Size(23, 16);
            this.Label10.TabIndex = 11;
            this.Label10.Text = "for";
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.BackColor = System.Drawing.SystemColors.Control;
            this.Label9.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label9.Location = new System.Drawing.Point(82, 88);
            this.Label9.Name = "Label9";
            this.Label9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label9.Size = new System.Drawing.Size(28, 16);
            this.Label9.TabIndex = 9;
            this.Label9.Text = "per";
            // 
            // lblOneVisit
            // 
            this.lblOneVisit.BackColor = System.Drawing.SystemColors.Control;
            this.lblOneVisit.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblOneVisit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOneVisit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblOneVisit.Location = new System.Drawing.Point(373, 126);
            this.lblOneVisit.Name = "lblOneVisit";
            this.lblOneVisit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblOneVisit.Size = new System.Drawing.Size(319, 37);
            this.lblOneVisit.TabIndex = 16;
            this.lblOneVisit.Text = "One visit per week for 3 Month 1/3 Mon,1/3 Wednesday,1/3 Friday in A.M.";
            // 
            // lblPerweek
            // 
            this.lblPerweek.AutoSize = true;
            this.lblPerweek.BackColor = System.Drawing.SystemColors.Control;
            this.lblPerweek.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPerweek.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPerweek.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblPerweek.Location = new System.Drawing.Point(373, 88);
            this.lblPerweek.Name = "lblPerweek";
            this.lblPerweek.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPerweek.Size = new System.Drawing.Size(285, 16);
            this.lblPerweek.TabIndex = 10;
            this.lblPerweek.Text = "Twelve visits, three visits per week, for 1 month.";
            // 
            // lblExample
            // 
            this.lblExample.AutoSize = true;
            this.lblExample.BackColor = System.Drawing.SystemColors.Control;
            this.lblExample.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblExample.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExample.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblExample.Location = new System.Drawing.Point(373, 41);
            this.lblExample.Name = "lblExample";
            this.lblExample.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblExample.Size = new System.Drawing.Size(210, 16);
            this.lblExample.TabIndex = 4;
            this.lblExample.Text = "For example: 25 Visits per 3 Month";
            // 
            // lblDPTime
            // 
            this.lblDPTime.AutoSize = true;
            this.lblDPTime.BackColor = System.Drawing.SystemColors.Control;
            this.lblDPTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDPTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDPTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDPTime.Location = new System.Drawing.Point(373, 166);
            this.lblDPTime.Name = "lblDPTime";
            this.lblDPTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDPTime.Size = new System.Drawing.Size(137, 16);
            this.lblDPTime.TabIndex = 19;
            this.lblDPTime.Text = "Delivery Pattern Time";
            // 
            // lblDeliveryPattern
            // 
            this.lblDeliveryPattern.AutoSize = true;
            this.lblDeliveryPattern.BackColor = System.Drawing.SystemColors.Control;
            this.lblDeliveryPattern.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDeliveryPattern.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeliveryPattern.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDeliveryPattern.Location = new System.Drawing.Point(8, 166);
            this.lblDeliveryPattern.Name = "lblDeliveryPattern";
            this.lblDeliveryPattern.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDeliveryPattern.Size = new System.Drawing.Size(106, 16);
            this.lblDeliveryPattern.TabIndex = 17;
            this.lblDeliveryPattern.Text = "Delivery  Pattern";
            // 
            // lblTimeFrame
            // 
            this.lblTimeFrame.AutoSize = true;
            this.lblTimeFrame.BackColor = System.Drawing.SystemColors.Control;
            this.lblTimeFrame.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTimeFrame.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimeFrame.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimeFrame.Location = new System.Drawing.Point(86, 114);
            this.lblTimeFrame.Name = "lblTimeFrame";
            this.lblTimeFrame.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTimeFrame.Size = new System.Drawing.Size(81, 16);
            this.lblTimeFrame.TabIndex = 14;
            this.lblTimeFrame.Text = "Time Frame";
            // 
            // lblQuantity
            // 
            this.lblQuantity.AutoSize = true;
            this.lblQuantity.BackColor = System.Drawing.SystemColors.Control;
            this.lblQuantity.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuantity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblQuantity.Location = new System.Drawing.Point(27, 22);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblQuantity.Size = new System.Drawing.Size(56, 16);
            this.lblQuantity.TabIndex = 0;
            this.lblQuantity.Text = "Quantity";
            // 
            // gbDeliverySpec
            // 
            this.gbDeliverySpec.BackColor = System.Drawing.SystemColors.Control;
            this.gbDeliverySpec.Controls.Add(this.dgvBenifits);
            this.gbDeliverySpec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDeliverySpec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbDeliverySpec.Location = new System.Drawing.Point(12, 267);
            this.gbDeliverySpec.Name = "gbDeliverySpec";
            this.gbDeliverySpec.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbDeliverySpec.Size = new System.Drawing.Size(697, 191);
            this.gbDeliverySpec.TabIndex = 1;
            this.gbDeliverySpec.TabStop = false;
            this.gbDeliverySpec.Text = "Listed Service Delivery Specifications";
            // 
            // dgvBenifits
            // 
            this.dgvBenifits.AllowUserToAddRows = false;
            this.dgvBenifits.AllowUserToDeleteRows = false;
            this.dgvBenifits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBenifits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.QuantQual,
            this.Quant,
            this.SamplingUnit,
            this.SampleMod,
            this.TimePeriod,
            this.PeriodCount,
            this.Pattern,
            this.PatternTime,
            this.Edit});
            this.dgvBenifits.Location = new System.Drawing.Point(8, 19);
            this.dgvBenifits.Name = "dgvBenifits";
            this.dgvBenifits.ReadOnly = true;
            this.dgvBenifits.Size = new System.Drawing.Size(681, 164);
            this.dgvBenifits.TabIndex = 0;
            this.dgvBenifits.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvBenifits_CellClick);
            // 
            // QuantQual
            // 
            this.QuantQual.HeaderText = "Quant.Qual";
            this.QuantQual.Name = "QuantQual";
            this.QuantQual.ReadOnly = true;
            this.QuantQual.Width = 70;
            // 
            // Quant
            // 
            this.Quant.HeaderText = "Quant";
            this.Quant.Name = "Quant";
            this.Quant.ReadOnly = true;
            this.Quant.Width = 70;
            // 
            // SamplingUnit
            // 
            this.SamplingUnit.HeaderText = "Sampling Unit";
            this.SamplingUnit.Name = "SamplingUnit";
            this.SamplingUnit.ReadOnly = true;
            this.SamplingUnit.Width = 70;
            // 
            // SampleMod
            // 
            this.SampleMod.HeaderText = "Sample Mod";
            this.SampleMod.Name = "SampleMod";
            this.SampleMod.ReadOnly = true;
            this.SampleMod.Width = 70;
            // 
            // TimePeriod
            // 
            this.TimePeriod.HeaderText = "Time Period";
            this.TimePeriod.Name = "TimePeriod";
            this.TimePeriod.ReadOnly = true;
            this.TimePeriod.Width = 70;
            // 
            // PeriodCount
            // 
            this.PeriodCount.HeaderText = "Period Count";
            this.PeriodCount.Name = "PeriodCount";
            this.PeriodCount.ReadOnly = true;
            this.PeriodCount.Width = 70;
            // 
            // Pattern
            // 
            this.Pattern.HeaderText = "Pattern";
            this.Pattern.Name = "Pattern";
            this.Pattern.ReadOnly = true;
            this.Pattern.Width = 70;
            // 
            // PatternTime
            // 
            this.PatternTime.HeaderText = "Pattern Time";
            this.PatternTime.Name = "PatternTime";
            this.PatternTime.ReadOnly = true;
            this.PatternTime.Width = 70;
            // 
            // Edit
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            this.Edit.DefaultCellStyle = dataGridViewCellStyle2;
            this.Edit.HeaderText = "Edit";
            this.Edit.Name = "Edit";
            this.Edit.ReadOnly = true;
            this.Edit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Edit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Edit.Text = "Edit";
            this.Edit.Width = 70;
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.BackColor = System.Drawing.SystemColors.Control;
            this.lblNumber.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumber.Location = new System.Drawing.Point(27, 69);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblNumber.Size = new System.Drawing.Size(56, 16);
            this.lblNumber.TabIndex = 5;
            this.lblNumber.Text = "Number";
            // 
            // lblTimePeriod
            // 
            this.lblTimePeriod.AutoSize = true;
            this.lblTimePeriod.BackColor = System.Drawing.SystemColors.Control;
            this.lblTimePeriod.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTimePeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimePeriod.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTimePeriod.Location = new System.Drawing.Point(110, 69);
            this.lblTimePeriod.Name = "lblTimePeriod";
            this.lblTimePeriod.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTimePeriod.Size = new System.Drawing.Size(194, 16);
            this.lblTimePeriod.TabIndex = 7;
            this.lblTimePeriod.Text = "Sampling Time Period Qualifier";
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnAdd.Enabled = false;
            this.btnAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.Location = new System.Drawing.Point(489, 213);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnAdd.Size = new System.Drawing.Size(200, 30);
            this.btnAdd.TabIndex = 21;
            this.btnAdd.Text = "Add Specification";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // lblQuantityQulifier
            // 
            this.lblQuantityQulifier.AutoSize = true;
            this.lblQuantityQulifier.BackColor = System.Drawing.SystemColors.Control;
            this.lblQuantityQulifier.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblQuantityQulifier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuantityQulifier.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblQuantityQulifier.Location = new System.Drawing.Point(88, 22);
            this.lblQuantityQulifier.Name = "lblQuantityQulifier";
            this.lblQuantityQulifier.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblQuantityQulifier.Size = new System.Drawing.Size(108, 16);
            this.lblQuantityQulifier.TabIndex = 2;
            this.lblQuantityQulifier.Text = "Quantity Qualifier";
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.SystemColors.Control;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnNext.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnNext.Location = new System.Drawing.Point(609, 465);
            this.btnNext.Name = "btnNext";
            this.btnNext.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnNext.Size = new System.Drawing.Size(100, 35);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "Done";
            this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // gbDSDS
            // 
            this.gbDSDS.BackColor = System.Drawing.SystemColors.Control;
            this.gbDSDS.Controls.Add(this.cmbPatternCode);
            this.gbDSDS.Controls.Add(this.cmbDPTime);
            this.gbDSDS.Controls.Add(this.btnAdd);
            this.gbDSDS.Controls.Add(this.txtNumPeriod);
            this.gbDSDS.Controls.Add(this.cmbTimePeriod);
            this.gbDSDS.Controls.Add(this.txtSampleModulus);
            this.gbDSDS.Controls.Add(this.cmbUnit);
            this.gbDSDS.Controls.Add(this.txtQuantity);
            this.gbDSDS.Controls.Add(this.cmbQuantQual);
            this.gbDSDS.Controls.Add(this.lblNumPeriod);
            this.gbDSDS.Controls.Add(this.Label9);
            this.gbDSDS.Controls.Add(this.lblOneVisit);
            this.gbDSDS.Controls.Add(this.lblPerweek);
            this.gbDSDS.Controls.Add(this.lblExample);
            this.gbDSDS.Controls.Add(this.lblDPTime);
            this.gbDSDS.Controls.Add(this.lblDeliveryPattern);
            this.gbDSDS.Controls.Add(this.lblNumber);
            this.gbDSDS.Controls.Add(this.lblTimePeriod);
            this.gbDSDS.Controls.Add(this.lblTimeFrame);
            this.gbDSDS.Controls.Add(this.lblQuantity);
            this.gbDSDS.Controls.Add(this.lblQuantityQulifier);
            this.gbDSDS.Controls.Add(this.Label10);
            this.gbDSDS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDSDS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbDSDS.Location = new System.Drawing.Point(12, 12);
            this.gbDSDS.Name = "gbDSDS";
            this.gbDSDS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbDSDS.Size = new System.Drawing.Size(697, 249);
            this.gbDSDS.TabIndex = 0;
            this.gbDSDS.TabStop = false;
            this.gbDSDS.Text = "Describe Service Delivery Specifics";
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnHelp.Location = new System.Drawing.Point(12, 465);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(100, 35);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // frmHSD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(723, 507);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.gbDeliverySpec);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.gbDSDS);
            this.Name = "frmHSD";
            this.Text = "Response: Health Care Services Delivery";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmHSD_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmHSD_FormClosed);
            this.Load += new System.EventHandler(this.FrmHSD_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmHSD_HelpRequested);
            this.gbDeliverySpec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBenifits)).EndInit();
            this.gbDSDS.ResumeLayout(false);
            this.gbDSDS.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ComboBox cmbPatternCode;
        public System.Windows.Forms.ComboBox cmbDPTime;
        public System.Windows.Forms.TextBox txtNumPeriod;
        public System.Windows.Forms.ComboBox cmbTimePeriod;
        public System.Windows.Forms.TextBox txtSampleModulus;
        public System.Windows.Forms.ComboBox cmbUnit;
        public System.Windows.Forms.TextBox txtQuantity;
        public System.Windows.Forms.ComboBox cmbQuantQual;
        public System.Windows.Forms.Label lblNumPeriod;
        public System.Windows.Forms.Label Label10;
        public System.Windows.Forms.Label Label9;
        private System.Windows.Forms.Label lblOneVisit;
        private System.Windows.Forms.Label lblPerweek;
        private System.Windows.Forms.Label lblExample;
        public System.Windows.Forms.Label lblDPTime;
        public System.Windows.Forms.Label lblDeliveryPattern;
        public System.Windows.Forms.Label lblTimeFrame;
        public System.Windows.Forms.Label lblQuantity;
        public System.Windows.Forms.GroupBox gbDeliverySpec;
        private System.Windows.Forms.DataGridView dgvBenifits;
        private System.Windows.Forms.DataGridViewTextBoxColumn QuantQual;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quant;
        private System.Windows.Forms.DataGridViewTextBoxColumn SamplingUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn SampleMod;
        private System.Windows.Forms.DataGridViewTextBoxColumn TimePeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn PeriodCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pattern;
        private System.Windows.Forms.DataGridViewTextBoxColumn PatternTime;
        private System.Windows.Forms.DataGridViewButtonColumn Edit;
        public System.Windows.Forms.Label lblNumber;
        public System.Windows.Forms.Label lblTimePeriod;
        public System.Windows.Forms.Button btnAdd;
        public System.Windows.Forms.Label lblQuantityQulifier;
        public System.Windows.Forms.Button btnNext;
        public System.Windows.Forms.ToolTip ToolTipMain;
        public System.Windows.Forms.GroupBox gbDSDS;
        private System.Windows.Forms.Button btnHelp;
    }
}
