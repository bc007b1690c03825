using System;

namespace HIPAAEligibilityResponder
{
    partial class frm271Prov
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.ComboBox cmbIDCode;
        public System.Windows.Forms.TextBox txtAddress2;
        public System.Windows.Forms.TextBox txtIdentifier;
        public System.Windows.Forms.TextBox txtZip;
        public System.Windows.Forms.TextBox txtState;
        public System.Windows.Forms.TextBox txtCity;
        public System.Windows.Forms.TextBox txtAddress;
        public System.Windows.Forms.TextBox txtSuffix;
        public System.Windows.Forms.TextBox txtMiddle;
        public System.Windows.Forms.TextBox txtFirst;
        public System.Windows.Forms.TextBox txtLast;
        public System.Windows.Forms.GroupBox gbAddress;
        public System.Windows.Forms.ComboBox cmbEntityCode;
        public System.Windows.Forms.Label lblId;
        public System.Windows.Forms.Label lblIdCode;
        public System.Windows.Forms.Label lblZip;
        public System.Windows.Forms.Label lblState;
        public System.Windows.Forms.Label lblCity;
        public System.Windows.Forms.Label lblAddress;
        public System.Windows.Forms.Label lblSuffix;
        public System.Windows.Forms.Label lblMiddle;
        public System.Windows.Forms.Label lblFirst;
        public System.Windows.Forms.Label lblName;
        public System.Windows.Forms.Label lblIdentity;
        public System.Windows.Forms.Button btnHelp;
        public System.Windows.Forms.ComboBox cmbIDQualifier;
        public System.Windows.Forms.TextBox txtID;
        public System.Windows.Forms.Button btnSave;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.GroupBox gbProvider;
        public System.Windows.Forms.ComboBox cmbProvType;
        public System.Windows.Forms.Label lblProviderId;
        public System.Windows.Forms.Label lblQualifier;
        public System.Windows.Forms.Label lblProviderType;
        public System.Windows.Forms.TextBox txtContact;
        public System.Windows.Forms.Label lblContact;
        public System.Windows.Forms.GroupBox gbContact;
        public System.Windows.Forms.ToolTip ToolTipMain;
        private System.Windows.Forms.DataGridView dgvCommunication;
        private System.Windows.Forms.DataGridViewComboBoxColumn CommunicationType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Communication1;
        public System.Windows.Forms.Label lblAddress2;
        public System.Windows.Forms.TextBox txtSubdivision;
        public System.Windows.Forms.Label lblSubdivision;
        public System.Windows.Forms.TextBox txtCountry;
        public System.Windows.Forms.Label lblCountry;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmbIDCode = new System.Windows.Forms.ComboBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.txtIdentifier = new System.Windows.Forms.TextBox();
            this.txtZip = new System.Windows.Forms.TextBox();
            this.txtState = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtMiddle = new System.Windows.Forms.TextBox();
            this.txtFirst = new System.Windows.Forms.TextBox();
            this.txtLast = new System.Windows.Forms.TextBox();
            this.gbAddress = new System.Windows.Forms.GroupBox();
            this.txtSubdivision = new System.Windows.Forms.TextBox();
            this.lblSubdivision = new System.Windows.Forms.Label();
            this.txtCountry = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.cmbEntityCode = new System.Windows.Forms.ComboBox();
            this.lblId = new System.Windows.Forms.Label();
            this.lblIdCode = new System.Windows.Forms.Label();
            this.lblZip = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblIdentity = new System.Windows.Forms.Label();
            this.lblSuffix = new System.Windows.Forms.Label();
            this.lblMiddle = new System.Windows.Forms.Label();
            this.lblFirst = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.cmbIDQualifier = new System.Windows.Forms.ComboBox();
            this.txtID = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbProvider = new System.Windows.Forms.GroupBox();
            this.cmbProvType = new System.Windows.Forms.ComboBox();
            this.lblProviderId = new System.Windows.Forms.Label();
            this.lblQualifier = new System.Windows.Forms.Label();
            this.lblProviderType = new System.Windows.Forms.Label();
            this.txtContact = new System.Windows.Forms.TextBox();
            this.lblContact = new System.Windows.Forms.Label();
            this.gbContact = new System.Windows.Forms.GroupBox();
            this.dgvCommunication = new System.Windows.Forms.DataGridView();
            this.CommunicationType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Communication1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.gbAddress.SuspendLayout();
            this.gbProvider.SuspendLayout();
            this.gbContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommunication)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbIDCode
            // 
            this.cmbIDCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbIDCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIDCode.BackColor = System.Drawing.SystemColors.Window;
            this.cmbIDCode.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbIDCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbIDCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbIDCode.Location = new System.Drawing.Point(240, 32);
            this.cmbIDCode.Name = "cmbIDCode";
            this.cmbIDCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbIDCode.Size = new System.Drawing.Size(241, 24);
            this.cmbIDCode.TabIndex = 1;
            this.cmbIDCode.SelectedIndexChanged += new System.EventHandler(this.CmbIDCode_SelectedIndexChanged);
            this.cmbIDCode.Validating += new System.ComponentModel.CancelEventHandler(this.CmbIDCode_Validating);
            // 
            // txtAddress2
            // 
            this.txtAddress2.AcceptsReturn = true;
            this.txtAddress2.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAddress2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAddress2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAddress2.Location = new System.Drawing.Point(303, 122);
            this.txtAddress2.MaxLength = 55;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAddress2.Size = new System.Drawing.Size(362, 22);
            this.txtAddress2.TabIndex = 8;
            this.txtAddress2.Leave += new System.EventHandler(this.TxtAddress2_Leave);
            // 
            // txtIdentifier
            // 
            this.txtIdentifier.AcceptsReturn = true;
            this.txtIdentifier.BackColor = System.Drawing.SystemColors.Window;
            this.txtIdentifier.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIdentifier.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtIdentifier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIdentifier.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtIdentifier.Location = new System.Drawing.Point(488, 32);
            this.txtIdentifier.MaxLength = 0;
            this.txtIdentifier.Name = "txtIdentifier";
            this.txtIdentifier.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtIdentifier.Size = new System.Drawing.Size(177, 22);
            this.txtIdentifier.TabIndex = 2;
            this.txtIdentifier.Leave += new System.EventHandler(this.TxtIdentifier_Leave);
            // 
            // txtZip
            // 
            this.txtZip.AcceptsReturn = true;
            this.txtZip.BackColor = System.Drawing.SystemColors.Window;
            this.txtZip.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtZip.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtZip.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZip.Location = new System.Drawing.Point(390, 166);
            this.txtZip.MaxLength = 15;
            this.txtZip.Name = "txtZip";
            this.txtZip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtZip.Size = new System.Drawing.Size(132, 22);
            this.txtZip.TabIndex = 11;
            this.txtZip.Leave += new System.EventHandler(this.TxtZip_Leave);
            // 
            // txtState
            // 
            this.txtState.AcceptsReturn = true;
            this.txtState.BackColor = System.Drawing.SystemColors.Window;
            this.txtState.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtState.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtState.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtState.Location = new System.Drawing.Point(333, 166);
            this.txtState.MaxLength = 2;
            this.txtState.Name = "txtState";
            this.txtState.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtState.Size = new System.Drawing.Size(51, 22);
            this.txtState.TabIndex = 10;
            this.txtState.Leave += new System.EventHandler(this.TxtState_Leave);
            // 
            // txtCity
            // 
            this.txtCity.AcceptsReturn = true;
            this.txtCity.BackColor = System.Drawing.SystemColors.Window;
            this.txtCity.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCity.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCity.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCity.Location = new System.Drawing.Point(8, 166);
            this.txtCity.MaxLength = 30;
            this.txtCity.Name = "txtCity";
            this.txtCity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCity.Size = new System.Drawing.Size(316, 22);
            this.txtCity.TabIndex = 9;
            this.txtCity.Leave += new System.EventHandler(this.TxtCity_Leave);
            // 
            // txtAddress
            // 
            this.txtAddress.AcceptsReturn = true;
            this.txtAddress.BackColor = System.Drawing.SystemColors.Window;
            this.txtAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAddress.Location = new System.Drawing.Point(8, 122);
            this.txtAddress.MaxLength = 55;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAddress.Size = new System.Drawing.Size(289, 22);
            this.txtAddress.TabIndex = 7;
            this.txtAddress.Leave += new System.EventHandler(this.TxtAddress_Leave);
            // 
            // txtSuffix
            // 
            this.txtSuffix.AcceptsReturn = true;
            this.txtSuffix.BackColor = System.Drawing.SystemColors.Window;
            this.txtSuffix.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSuffix.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSuffix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSuffix.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSuffix.Location = new System.Drawing.Point(600, 78);
            this.txtSuffix.MaxLength = 10;
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSuffix.Size = new System.Drawing.Size(65, 22);
            this.txtSuffix.TabIndex = 6;
            this.txtSuffix.Leave += new System.EventHandler(this.TxtSuffix_Leave);
            // 
            // txtMiddle
            // 
            this.txtMiddle.AcceptsReturn = true;
            this.txtMiddle.BackColor = System.Drawing.SystemColors.Window;
            this.txtMiddle.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMiddle.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtMiddle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMiddle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMiddle.Location = new System.Drawing.Point(431, 78);
            this.txtMiddle.MaxLength = 25;
            this.txtMiddle.Name = "txtMiddle";
            this.txtMiddle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtMiddle.Size = new System.Drawing.Size(164, 22);
            this.txtMiddle.TabIndex = 5;
            this.txtMiddle.Leave += new System.EventHandler(this.TxtMiddle_Leave);
            // 
            // txtFirst
            // 
            this.txtFirst.AcceptsReturn = true;
            this.txtFirst.BackColor = System.Drawing.SystemColors.Window;
            this.txtFirst.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFirst.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFirst.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFirst.Location = new System.Drawing.Point(240, 78);
            this.txtFirst.MaxLength = 35;
            this.txtFirst.Name = "txtFirst";
            this.txtFirst.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFirst.Size = new System.Drawing.Size(185, 22);
            this.txtFirst.TabIndex = 4;
            this.txtFirst.Leave += new System.EventHandler(this.TxtFirst_Leave);
            // 
            // txtLast
            // 
            this.txtLast.AcceptsReturn = true;
            this.txtLast.BackColor = System.Drawing.SystemColors.Window;
            this.txtLast.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtLast.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLast.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLast.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtLast.Location = new System.Drawing.Point(8, 78);
            this.txtLast.MaxLength = 60;
            this.txtLast.Name = "txtLast";
            this.txtLast.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtLast.Size = new System.Drawing.Size(225, 22);
            this.txtLast.TabIndex = 3;
            this.txtLast.Leave += new System.EventHandler(this.TxtLast_Leave);
            // 
            // gbAddress
            // 
            this.gbAddress.BackColor = System.Drawing.SystemColors.Control;
            this.gbAddress.Controls.Add(this.txtSubdivision);
            this.gbAddress.Controls.Add(this.lblSubdivision);
            this.gbAddress.Controls.Add(this.txtCountry);
            this.gbAddress.Controls.Add(this.lblCountry);
            this.gbAddress.Controls.Add(this.cmbIDCode);
            this.gbAddress.Controls.Add(this.txtAddress2);
            this.gbAddress.Controls.Add(this.txtIdentifier);
            this.gbAddress.Controls.Add(this.txtZip);
            this.gbAddress.Controls.Add(this.txtState);
            this.gbAddress.Controls.Add(this.txtCity);
            this.gbAddress.Controls.Add(this.txtAddress);
            this.gbAddress.Controls.Add(this.txtSuffix);
            this.gbAddress.Controls.Add(this.txtMiddle);
            this.gbAddress.Controls.Add(this.txtFirst);
            this.gbAddress.Controls.Add(this.txtLast);
            this.gbAddress.Controls.Add(this.cmbEntityCode);
            this.gbAddress.Controls.Add(this.lblId);
            this.gbAddress.Controls.Add(this.lblIdCode);
            this.gbAddress.Controls.Add(this.lblZip);
            this.gbAddress.Controls.Add(this.lblState);
            this.gbAddress.Controls.Add(this.lblCity);
            this.gbAddress.Controls.Add(this.lblAddress);
            this.gbAddress.Controls.Add(this.lblIdentity);
            this.gbAddress.Controls.Add(this.lblSuffix);
            this.gbAddress.Controls.Add(this.lblMiddle);
            this.gbAddress.Controls.Add(this.lblFirst);
            this.gbAddress.Controls.Add(this.lblName);
            this.gbAddress.Controls.Add(this.lblAddress2);
            this.gbAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbAddress.Location = new System.Drawing.Point(12, 12);
            this.gbAddress.Name = "gbAddress";
            this.gbAddress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbAddress.Size = new System.Drawing.Size(675, 199);
            this.gbAddress.TabIndex = 38;
            this.gbAddress.TabStop = false;
            this.gbAddress.Text = "Name and Address Info";
            // 
            // txtSubdivision
            // 
            this.txtSubdivision.AcceptsReturn = true;
            this.txtSubdivision.BackColor = System.Drawing.SystemColors.Window;
            this.txtSubdivision.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSubdivision.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSubdivision.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubdivision.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSubdivision.Location = new System.Drawing.Point(590, 166);
            this.txtSubdivision.MaxLength = 3;
            this.txtSubdivision.Name = "txtSubdivision";
            this.txtSubdivision.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSubdivision.Size = new System.Drawing.Size(75, 22);
            this.txtSubdivision.TabIndex = 40;
            this.txtSubdivision.Leave += new System.EventHandler(this.TxtSubdivision_Leave);
            // 
            // lblSubdivision
            // 
            this.lblSubdivision.AutoSize = true;
            this.lblSubdivision.BackColor = System.Drawing.SystemColors.Control;
            this.lblSubdivision.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSubdivision.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubdivision.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSubdivision.Location = new System.Drawing.Point(587, 150);
            this.lblSubdivision.Name = "lblSubdivision";
            this.lblSubdivision.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSubdivision.Size = new System.Drawing.Size(78, 16);
            this.lblSubdivision.TabIndex = 41;
            this.lblSubdivision.Text = "Subdivision";
            // 
            // txtCountry
            // 
            this.txtCountry.AcceptsReturn = true;
            this.txtCountry.BackColor = System.Drawing.SystemColors.Window;
            this.txtCountry.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCountry.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCountry.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCountry.Location = new System.Drawing.Point(531, 166);
            this.txtCountry.MaxLength = 3;
            this.txtCountry.Name = "txtCountry";
            this.txtCountry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCountry.Size = new System.Drawing.Size(50, 22);
            this.txtCountry.TabIndex = 38;
            this.txtCountry.Leave += new System.EventHandler(this.TxtCountry_Leave);
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.BackColor = System.Drawing.SystemColors.Control;
            this.lblCountry.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountry.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCountry.Location = new System.Drawing.Point(528, 150);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCountry.Size = new System.Drawing.Size(53, 16);
            this.lblCountry.TabIndex = 39;
            this.lblCountry.Text = "Country";
            // 
            // cmbEntityCode
            // 
            this.cmbEntityCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbEntityCode.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbEntityCode.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEntityCode.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbEntityCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbEntityCode.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbEntityCode.Location = new System.Drawing.Point(8, 32);
            this.cmbEntityCode.Name = "cmbEntityCode";
            this.cmbEntityCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbEntityCode.Size = new System.Drawing.Size(225, 24);
            this.cmbEntityCode.TabIndex = 0;
            this.cmbEntityCode.SelectedIndexChanged += new System.EventHandler(this.CmbEntityCode_SelectedIndexChanged);
            this.cmbEntityCode.Validating += new System.ComponentModel.CancelEventHandler(this.CmbEntityCode_Validating);
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.BackColor = System.Drawing.SystemColors.Control;
            this.lblId.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblId.Location = new System.Drawing.Point(488, 16);
            this.lblId.Name = "lblId";
            this.lblId.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblId.Size = new System.Drawing.Size(21, 16);
            this.lblId.TabIndex = 36;
            this.lblId.Text = "ID";
            // 
            // lblIdCode
            // 
            this.lblIdCode.AutoSize = true;
            this.lblIdCode.BackColor = System.Drawing.SystemColors.Control;
            this.lblIdCode.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIdCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIdCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIdCode.Location = new System.Drawing.Point(240, 16);
            this.lblIdCode.Name = "lblIdCode";
            this.lblIdCode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblIdCode.Size = new System.Drawing.Size(57, 16);
            this.lblIdCode.TabIndex = 35;
            this.lblIdCode.Text = "ID Code";
            // 
            // lblZip
            // 
            this.lblZip.AutoSize = true;
            this.lblZip.BackColor = System.Drawing.SystemColors.Control;
            this.lblZip.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblZip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblZip.Location = new System.Drawing.Point(390, 150);
            this.lblZip.Name = "lblZip";
            this.lblZip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblZip.Size = new System.Drawing.Size(27, 16);
            this.lblZip.TabIndex = 26;
            this.lblZip.Text = "Zip";
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.BackColor = System.Drawing.SystemColors.Control;
            this.lblState.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblState.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblState.Location = new System.Drawing.Point(330, 150);
            this.lblState.Name = "lblState";
            this.lblState.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblState.Size = new System.Drawing.Size(39, 16);
            this.lblState.TabIndex = 25;
            this.lblState.Text = "State";
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.BackColor = System.Drawing.SystemColors.Control;
            this.lblCity.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCity.Location = new System.Drawing.Point(8, 150);
            this.lblCity.Name = "lblCity";
            this.lblCity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCity.Size = new System.Drawing.Size(30, 16);
            this.lblCity.TabIndex = 24;
            this.lblCity.Text = "City";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.BackColor = System.Drawing.SystemColors.Control;
            this.lblAddress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddress.Location = new System.Drawing.Point(8, 107);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblAddress.Size = new System.Drawing.Size(69, 16);
            this.lblAddress.TabIndex = 23;
            this.lblAddress.Text = "Address 1";
            // 
            // lblIdentity
            // 
            this.lblIdentity.AutoSize = true;
            this.lblIdentity.BackColor = System.Drawing.SystemColors.Control;
            this.lblIdentity.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIdentity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIdentity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIdentity.Location = new System.Drawing.Point(8, 16);
            this.lblIdentity.Name = "lblIdentity";
            this.lblIdentity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblIdentity.Size = new System.Drawing.Size(124, 16);
            this.lblIdentity.TabIndex = 18;
            this.lblIdentity.Text = "Entity Identity Code ";
            // 
            // lblSuffix
            // 
            this.lblSuffix.AutoSize = true;
            this.lblSuffix.BackColor = System.Drawing.SystemColors.Control;
            this.lblSuffix.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSuffix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSuffix.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSuffix.Location = new System.Drawing.Point(597, 62);
            this.lblSuffix.Name = "lblSuffix";
            this.lblSuffix.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSuffix.Size = new System.Drawing.Size(39, 16);
            this.lblSuffix.TabIndex = 22;
            this.lblSuffix.Text = "Suffix";
            // 
            // lblMiddle
            // 
            this.lblMiddle.AutoSize = true;
            this.lblMiddle.BackColor = System.Drawing.SystemColors.Control;
            this.lblMiddle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMiddle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMiddle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMiddle.Location = new System.Drawing.Point(428, 62);
            this.lblMiddle.Name = "lblMiddle";
            this.lblMiddle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblMiddle.Size = new System.Drawing.Size(49, 16);
            this.lblMiddle.TabIndex = 21;
            this.lblMiddle.Text = "Middle";
            // 
            // lblFirst
            // 
            this.lblFirst.AutoSize = true;
            this.lblFirst.BackColor = System.Drawing.SystemColors.Control;
            this.lblFirst.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirst.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFirst.Location = new System.Drawing.Point(237, 62);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFirst.Size = new System.Drawing.Size(33, 16);
            this.lblFirst.TabIndex = 20;
            this.lblFirst.Text = "First";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.SystemColors.Control;
            this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblName.Location = new System.Drawing.Point(8, 62);
            this.lblName.Name = "lblName";
            this.lblName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblName.Size = new System.Drawing.Size(45, 16);
            this.lblName.TabIndex = 19;
            this.lblName.Text = "Name";
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.BackColor = System.Drawing.SystemColors.Control;
            this.lblAddress2.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAddress2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAddress2.Location = new System.Drawing.Point(303, 107);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblAddress2.Size = new System.Drawing.Size(69, 16);
            this.lblAddress2.TabIndex = 37;
            this.lblAddress2.Text = "Address 2";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnHelp.Location = new System.Drawing.Point(12, 408);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnHelp.Size = new System.Drawing.Size(100, 30);
            this.btnHelp.TabIndex = 43;
            this.btnHelp.Text = "Help";
            this.btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // cmbIDQualifier
            // 
            this.cmbIDQualifier.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbIDQualifier.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIDQualifier.BackColor = System.Drawing.SystemColors.Window;
            this.cmbIDQualifier.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbIDQualifier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbIDQualifier.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbIDQualifier.Location = new System.Drawing.Point(231, 32);
            this.cmbIDQualifier.Name = "cmbIDQualifier";
            this.cmbIDQualifier.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbIDQualifier.Size = new System.Drawing.Size(194, 24);
            this.cmbIDQualifier.TabIndex = 15;
            this.cmbIDQualifier.SelectedIndexChanged += new System.EventHandler(this.CmbIDQualifier_SelectedIndexChanged);
            this.cmbIDQualifier.Validating += new System.ComponentModel.CancelEventHandler(this.CmbIDQualifier_Validating);
            // 
            // txtID
            // 
            this.txtID.AcceptsReturn = true;
            this.txtID.BackColor = System.Drawing.SystemColors.Window;
            this.txtID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtID.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtID.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtID.Location = new System.Drawing.Point(431, 34);
            this.txtID.MaxLength = 50;
            this.txtID.Name = "txtID";
            this.txtID.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtID.Size = new System.Drawing.Size(234, 22);
            this.txtID.TabIndex = 16;
            this.txtID.Leave += new System.EventHandler(this.TxtID_Leave);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSave.Location = new System.Drawing.Point(480, 408);
            this.btnSave.Name = "btnSave";
            this.btnSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnSave.Size = new System.Drawing.Size(100, 30);
            this.btnSave.TabIndex = 42;
            this.btnSave.Text = "Save";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(586, 408);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 41;
            this.btnCancel.Text = "Close";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // gbProvider
            // 
            this.gbProvider.BackColor = System.Drawing.SystemColors.Control;
            this.gbProvider.Controls.Add(this.txtID);
            this.gbProvider.Controls.Add(this.cmbIDQualifier);
            this.gbProvider.Controls.Add(this.cmbProvType);
            this.gbProvider.Controls.Add(this.lblProviderId);
            this.gbProvider.Controls.Add(this.lblQualifier);
            this.gbProvider.Controls.Add(this.lblProviderType);
            this.gbProvider.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbProvider.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbProvider.Location = new System.Drawing.Point(12, 339);
            this.gbProvider.Name = "gbProvider";
            this.gbProvider.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbProvider.Size = new System.Drawing.Size(675, 64);
            this.gbProvider.TabIndex = 40;
            this.gbProvider.TabStop = false;
            this.gbProvider.Text = "Provider Information";
            // 
            // cmbProvType
            // 
            this.cmbProvType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProvType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbProvType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProvType.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbProvType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbProvType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbProvType.Location = new System.Drawing.Point(8, 32);
            this.cmbProvType.Name = "cmbProvType";
            this.cmbProvType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbProvType.Size = new System.Drawing.Size(217, 24);
            this.cmbProvType.TabIndex = 14;
            this.cmbProvType.SelectedIndexChanged += new System.EventHandler(this.CmbProvType_SelectedIndexChanged);
            this.cmbProvType.Validating += new System.ComponentModel.CancelEventHandler(this.CmbProvType_Validating);
            // 
            // lblProviderId
            // 
            this.lblProviderId.BackColor = System.Drawing.SystemColors.Control;
            this.lblProviderId.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProviderId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProviderId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProviderId.Location = new System.Drawing.Point(431, 18);
            this.lblProviderId.Name = "lblProviderId";
            this.lblProviderId.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblProviderId.Size = new System.Drawing.Size(113, 17);
            this.lblProviderId.TabIndex = 32;
            this.lblProviderId.Text = "ID";
            // 
            // lblQualifier
            // 
            this.lblQualifier.BackColor = System.Drawing.SystemColors.Control;
            this.lblQualifier.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblQualifier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQualifier.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblQualifier.Location = new System.Drawing.Point(231, 16);
            this.lblQualifier.Name = "lblQualifier";
            this.lblQualifier.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblQualifier.Size = new System.Drawing.Size(169, 25);
            this.lblQualifier.TabIndex = 31;
            this.lblQualifier.Text = "ID Qualifier";
            // 
            // lblProviderType
            // 
            this.lblProviderType.BackColor = System.Drawing.SystemColors.Control;
            this.lblProviderType.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProviderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProviderType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProviderType.Location = new System.Drawing.Point(8, 16);
            this.lblProviderType.Name = "lblProviderType";
            this.lblProviderType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblProviderType.Size = new System.Drawing.Size(185, 17);
            this.lblProviderType.TabIndex = 30;
            this.lblProviderType.Text = "Provider Type";
            // 
            // txtContact
            // 
            this.txtContact.AcceptsReturn = true;
            this.txtContact.BackColor = System.Drawing.SystemColors.Window;
            this.txtContact.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtContact.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtContact.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtContact.Location = new System.Drawing.Point(8, 37);
            this.txtContact.MaxLength = 60;
            this.txtContact.Name = "txtContact";
            this.txtContact.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtContact.Size = new System.Drawing.Size(273, 22);
            this.txtContact.TabIndex = 12;
            this.txtContact.Leave += new System.EventHandler(this.TxtContact_Leave);
            // 
            // lblContact
            // 
            this.lblContact.BackColor = System.Drawing.SystemColors.Control;
            this.lblContact.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContact.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContact.Location = new System.Drawing.Point(8, 21);
            this.lblContact.Name = "lblContact";
            this.lblContact.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblContact.Size = new System.Drawing.Size(177, 17);
            this.lblContact.TabIndex = 29;
            this.lblContact.Text = "Contact Person";
            // 
            // gbContact
            // 
            this.gbContact.BackColor = System.Drawing.SystemColors.Control;
            this.gbContact.Controls.Add(this.dgvCommunication);
            this.gbContact.Controls.Add(this.txtContact);
            this.gbContact.Controls.Add(this.lblContact);
            this.gbContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbContact.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbContact.Location = new System.Drawing.Point(12, 217);
            this.gbContact.Name = "gbContact";
            this.gbContact.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbContact.Size = new System.Drawing.Size(675, 117);
            this.gbContact.TabIndex = 39;
            this.gbContact.TabStop = false;
            this.gbContact.Text = "Contact Information";
            // 
            // dgvCommunication
            // 
            this.dgvCommunication.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.dgvCommunication.AllowUserToOrderColumns = true;
            this.dgvCommunication.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCommunication.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CommunicationType,
            this.Communication1});
            this.dgvCommunication.Location = new System.Drawing.Point(287, 10);
            this.dgvCommunication.Name = "dgvCommunication";
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dgvCommunication.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCommunication.Size = new System.Drawing.Size(383, 101);
            this.dgvCommunication.TabIndex = 30;
            // 
            // CommunicationType
            // 
            this.CommunicationType.DataPropertyName = "CommunicationType";
            this.CommunicationType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.CommunicationType.HeaderText = "Communication Type";
            this.CommunicationType.Name = "CommunicationType";
            this.CommunicationType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.CommunicationType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.CommunicationType.Width = 165;
            // 
            // Communication1
            // 
            this.Communication1.HeaderText = "Communication No";
            this.Communication1.Name = "Communication1";
            this.Communication1.Width = 170;
            // 
            // frm271Prov
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(699, 444);
            this.Controls.Add(this.gbAddress);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbProvider);
            this.Controls.Add(this.gbContact);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frm271Prov";
            this.ShowIcon = false;
            this.Text = "Response: Additional  Entity Information";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm271Prov_FormClosing);
            this.Load += new System.EventHandler(this.Frm271Prov_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Frm271Prov_HelpRequested);
            this.gbAddress.ResumeLayout(false);
            this.gbAddress.PerformLayout();
            this.gbProvider.ResumeLayout(false);
            this.gbProvider.PerformLayout();
            this.gbContact.ResumeLayout(false);
            this.gbContact.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCommunication)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
