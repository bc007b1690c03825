namespace EDI_Exchange
{
    partial class FrmExchangeSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.chkEdiExchange = new System.Windows.Forms.CheckBox();
            this.tabSetup = new System.Windows.Forms.TabControl();
            this.tpFolders = new System.Windows.Forms.TabPage();
            this.tpOptions = new System.Windows.Forms.TabPage();
            this.tpPGP = new System.Windows.Forms.TabPage();
            this.tpEmail = new System.Windows.Forms.TabPage();
            this.lblRootDir = new System.Windows.Forms.Label();
            this.txtRootDir = new System.Windows.Forms.TextBox();
            this.btnRootDir = new System.Windows.Forms.Button();
            this.lblInbox = new System.Windows.Forms.Label();
            this.txtInbox = new System.Windows.Forms.TextBox();
            this.btnInbox = new System.Windows.Forms.Button();
            this.lblOutbox = new System.Windows.Forms.Label();
            this.txtOutbox = new System.Windows.Forms.TextBox();
            this.btnOutbox = new System.Windows.Forms.Button();
            this.lblProcessed = new System.Windows.Forms.Label();
            this.txtProcessed = new System.Windows.Forms.TextBox();
            this.btnProcessed = new System.Windows.Forms.Button();
            this.lblCrypt = new System.Windows.Forms.Label();
            this.txtCrypt = new System.Windows.Forms.TextBox();
            this.btnCrypt = new System.Windows.Forms.Button();
            this.lblSuspense = new System.Windows.Forms.Label();
            this.txtSuspense = new System.Windows.Forms.TextBox();
            this.btnSuspense = new System.Windows.Forms.Button();
            this.chkDoNotHash = new System.Windows.Forms.CheckBox();
            this.grpOutgoing = new System.Windows.Forms.GroupBox();
            this.chkCheckOutgoing = new System.Windows.Forms.CheckBox();
            this.chkHaultOutgoing = new System.Windows.Forms.CheckBox();
            this.grpIncoming = new System.Windows.Forms.GroupBox();
            this.chkReject = new System.Windows.Forms.CheckBox();
            this.numRejectCount = new System.Windows.Forms.NumericUpDown();
            this.chkIgnoredCodes = new System.Windows.Forms.CheckBox();
            this.txtIgnoredCodes = new System.Windows.Forms.TextBox();
            this.chkSearchForAnotherProgram = new System.Windows.Forms.CheckBox();
            this.grpPgpMethod = new System.Windows.Forms.GroupBox();
            this.rdbPgpNone = new System.Windows.Forms.RadioButton();
            this.rdbGnuPG = new System.Windows.Forms.RadioButton();
            this.rdbKeyRings = new System.Windows.Forms.RadioButton();
            this.lblGnuPGExe = new System.Windows.Forms.Label();
            this.txtGnuPGExe = new System.Windows.Forms.TextBox();
            this.btnGnuPGExe = new System.Windows.Forms.Button();
            this.lblPubRing = new System.Windows.Forms.Label();
            this.txtPubRing = new System.Windows.Forms.TextBox();
            this.btnPubRing = new System.Windows.Forms.Button();
            this.lblPriRing = new System.Windows.Forms.Label();
            this.txtPriRing = new System.Windows.Forms.TextBox();
            this.btnPriRing = new System.Windows.Forms.Button();
            this.lblPubKey = new System.Windows.Forms.Label();
            this.txtPubKey = new System.Windows.Forms.TextBox();
            this.lblPassPhrase = new System.Windows.Forms.Label();
            this.txtPassPhrase = new System.Windows.Forms.TextBox();
            this.chkKeepCopy = new System.Windows.Forms.CheckBox();
            this.grpSftp = new System.Windows.Forms.GroupBox();
            this.lblPrivatKeyFile = new System.Windows.Forms.Label();
            this.txtPrivatKeyFile = new System.Windows.Forms.TextBox();
            this.btnPrivatKeyFile = new System.Windows.Forms.Button();
            this.lblSftpPassPhrase = new System.Windows.Forms.Label();
            this.txtSftpPassPhrase = new System.Windows.Forms.TextBox();
            this.lblMailSMTP = new System.Windows.Forms.Label();
            this.txtMailSMTP = new System.Windows.Forms.TextBox();
            this.lblMailPort = new System.Windows.Forms.Label();
            this.txtMailPort = new System.Windows.Forms.TextBox();
            this.chkUseSSL = new System.Windows.Forms.CheckBox();
            this.lblMailSender = new System.Windows.Forms.Label();
            this.txtMailSender = new System.Windows.Forms.TextBox();
            this.chkSMTPLogon = new System.Windows.Forms.CheckBox();
            this.lblMailUsername = new System.Windows.Forms.Label();
            this.txtMailUsername = new System.Windows.Forms.TextBox();
            this.lblMailPassword = new System.Windows.Forms.Label();
            this.txtMailPassword = new System.Windows.Forms.TextBox();
            this.chkSendMessage = new System.Windows.Forms.CheckBox();
            this.lblEmailRecipients = new System.Windows.Forms.Label();
            this.txtEmailRecipients = new System.Windows.Forms.TextBox();
            this.btnTestMail = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabSetup.SuspendLayout();
            this.tpFolders.SuspendLayout();
            this.tpOptions.SuspendLayout();
            this.tpPGP.SuspendLayout();
            this.tpEmail.SuspendLayout();
            this.grpOutgoing.SuspendLayout();
            this.grpIncoming.SuspendLayout();
            this.grpPgpMethod.SuspendLayout();
            this.grpSftp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRejectCount)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEdiExchange
            // 
            this.chkEdiExchange.AutoSize = true;
            this.chkEdiExchange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEdiExchange.Location = new System.Drawing.Point(12, 12);
            this.chkEdiExchange.Name = "chkEdiExchange";
            this.chkEdiExchange.Size = new System.Drawing.Size(130, 17);
            this.chkEdiExchange.TabIndex = 0;
            this.chkEdiExchange.Text = "Use EDI Exchange";
            this.chkEdiExchange.UseVisualStyleBackColor = true;
            // 
            // tabSetup
            // 
            this.tabSetup.Controls.Add(this.tpFolders);
            this.tabSetup.Controls.Add(this.tpOptions);
            this.tabSetup.Controls.Add(this.tpPGP);
            this.tabSetup.Controls.Add(this.tpEmail);
            this.tabSetup.Location = new System.Drawing.Point(12, 40);
            this.tabSetup.Name = "tabSetup";
            this.tabSetup.SelectedIndex = 0;
            this.tabSetup.Size = new System.Drawing.Size(576, 390);
            this.tabSetup.TabIndex = 1;
            // 
            // tpFolders
            // 
            this.tpFolders.Controls.Add(this.lblRootDir);
            this.tpFolders.Controls.Add(this.txtRootDir);
            this.tpFolders.Controls.Add(this.btnRootDir);
            this.tpFolders.Controls.Add(this.lblInbox);
            this.tpFolders.Controls.Add(this.txtInbox);
            this.tpFolders.Controls.Add(this.btnInbox);
            this.tpFolders.Controls.Add(this.lblOutbox);
            this.tpFolders.Controls.Add(this.txtOutbox);
            this.tpFolders.Controls.Add(this.btnOutbox);
            this.tpFolders.Controls.Add(this.lblProcessed);
            this.tpFolders.Controls.Add(this.txtProcessed);
            this.tpFolders.Controls.Add(this.btnProcessed);
            this.tpFolders.Controls.Add(this.lblCrypt);
            this.tpFolders.Controls.Add(this.txtCrypt);
            this.tpFolders.Controls.Add(this.btnCrypt);
            this.tpFolders.Controls.Add(this.lblSuspense);
            this.tpFolders.Controls.Add(this.txtSuspense);
            this.tpFolders.Controls.Add(this.btnSuspense);
            this.tpFolders.Controls.Add(this.chkDoNotHash);
            this.tpFolders.Location = new System.Drawing.Point(4, 22);
            this.tpFolders.Name = "tpFolders";
            this.tpFolders.Padding = new System.Windows.Forms.Padding(3);
            this.tpFolders.Size = new System.Drawing.Size(568, 364);
            this.tpFolders.TabIndex = 0;
            this.tpFolders.Text = "Folders";
            this.tpFolders.UseVisualStyleBackColor = true;
            // 
            // tpOptions
            // 
            this.tpOptions.Controls.Add(this.grpOutgoing);
            this.tpOptions.Controls.Add(this.grpIncoming);
            this.tpOptions.Controls.Add(this.chkSearchForAnotherProgram);
            this.tpOptions.Location = new System.Drawing.Point(4, 22);
            this.tpOptions.Name = "tpOptions";
            this.tpOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tpOptions.Size = new System.Drawing.Size(568, 364);
            this.tpOptions.TabIndex = 1;
            this.tpOptions.Text = "Options";
            this.tpOptions.UseVisualStyleBackColor = true;
            // 
            // tpPGP
            // 
            this.tpPGP.Controls.Add(this.grpPgpMethod);
            this.tpPGP.Controls.Add(this.lblGnuPGExe);
            this.tpPGP.Controls.Add(this.txtGnuPGExe);
            this.tpPGP.Controls.Add(this.btnGnuPGExe);
            this.tpPGP.Controls.Add(this.lblPubRing);
            this.tpPGP.Controls.Add(this.txtPubRing);
            this.tpPGP.Controls.Add(this.btnPubRing);
            this.tpPGP.Controls.Add(this.lblPriRing);
            this.tpPGP.Controls.Add(this.txtPriRing);
            this.tpPGP.Controls.Add(this.btnPriRing);
            this.tpPGP.Controls.Add(this.lblPubKey);
            this.tpPGP.Controls.Add(this.txtPubKey);
            this.tpPGP.Controls.Add(this.lblPassPhrase);
            this.tpPGP.Controls.Add(this.txtPassPhrase);
            this.tpPGP.Controls.Add(this.chkKeepCopy);
            this.tpPGP.Controls.Add(this.grpSftp);
            this.tpPGP.Location = new System.Drawing.Point(4, 22);
            this.tpPGP.Name = "tpPGP";
            this.tpPGP.Padding = new System.Windows.Forms.Padding(3);
            this.tpPGP.Size = new System.Drawing.Size(568, 364);
            this.tpPGP.TabIndex = 2;
            this.tpPGP.Text = "PGP";
            this.tpPGP.UseVisualStyleBackColor = true;
            // 
            // tpEmail
            // 
            this.tpEmail.Controls.Add(this.lblMailSMTP);
            this.tpEmail.Controls.Add(this.txtMailSMTP);
            this.tpEmail.Controls.Add(this.lblMailPort);
            this.tpEmail.Controls.Add(this.txtMailPort);
            this.tpEmail.Controls.Add(this.chkUseSSL);
            this.tpEmail.Controls.Add(this.lblMailSender);
            this.tpEmail.Controls.Add(this.txtMailSender);
            this.tpEmail.Controls.Add(this.chkSMTPLogon);
            this.tpEmail.Controls.Add(this.lblMailUsername);
            this.tpEmail.Controls.Add(this.txtMailUsername);
            this.tpEmail.Controls.Add(this.lblMailPassword);
            this.tpEmail.Controls.Add(this.txtMailPassword);
            this.tpEmail.Controls.Add(this.chkSendMessage);
            this.tpEmail.Controls.Add(this.lblEmailRecipients);
            this.tpEmail.Controls.Add(this.txtEmailRecipients);
            this.tpEmail.Controls.Add(this.btnTestMail);
            this.tpEmail.Location = new System.Drawing.Point(4, 22);
            this.tpEmail.Name = "tpEmail";
            this.tpEmail.Padding = new System.Windows.Forms.Padding(3);
            this.tpEmail.Size = new System.Drawing.Size(568, 364);
            this.tpEmail.TabIndex = 3;
            this.tpEmail.Text = "Email";
            this.tpEmail.UseVisualStyleBackColor = true;
            // 
            // lblRootDir
            // 
            this.lblRootDir.AutoSize = true;
            this.lblRootDir.Location = new System.Drawing.Point(12, 23);
            this.lblRootDir.Name = "lblRootDir";
            this.lblRootDir.Size = new System.Drawing.Size(115, 13);
            this.lblRootDir.TabIndex = 0;
            this.lblRootDir.Text = "Root folder:";
            // 
            // txtRootDir
            // 
            this.txtRootDir.Location = new System.Drawing.Point(130, 20);
            this.txtRootDir.Name = "txtRootDir";
            this.txtRootDir.Size = new System.Drawing.Size(380, 20);
            this.txtRootDir.TabIndex = 1;
            // 
            // btnRootDir
            // 
            this.btnRootDir.Location = new System.Drawing.Point(516, 19);
            this.btnRootDir.Name = "btnRootDir";
            this.btnRootDir.Size = new System.Drawing.Size(30, 22);
            this.btnRootDir.TabIndex = 2;
            this.btnRootDir.Tag = this.txtRootDir;
            this.btnRootDir.Text = "...";
            this.btnRootDir.UseVisualStyleBackColor = true;
            this.btnRootDir.Click += new System.EventHandler(this.BtnRootDir_Click);
            // 
            // lblInbox
            // 
            this.lblInbox.AutoSize = true;
            this.lblInbox.Location = new System.Drawing.Point(12, 57);
            this.lblInbox.Name = "lblInbox";
            this.lblInbox.Size = new System.Drawing.Size(115, 13);
            this.lblInbox.TabIndex = 3;
            this.lblInbox.Text = "Inbox:";
            // 
            // txtInbox
            // 
            this.txtInbox.Location = new System.Drawing.Point(130, 54);
            this.txtInbox.Name = "txtInbox";
            this.txtInbox.Size = new System.Drawing.Size(380, 20);
            this.txtInbox.TabIndex = 4;
            // 
            // btnInbox
            // 
            this.btnInbox.Location = new System.Drawing.Point(516, 53);
            this.btnInbox.Name = "btnInbox";
            this.btnInbox.Size = new System.Drawing.Size(30, 22);
            this.btnInbox.TabIndex = 5;
            this.btnInbox.Tag = this.txtInbox;
            this.btnInbox.Text = "...";
            this.btnInbox.UseVisualStyleBackColor = true;
            this.btnInbox.Click += new System.EventHandler(this.BtnFolder_Click);
            // 
            // lblOutbox
            // 
            this.lblOutbox.AutoSize = true;
            this.lblOutbox.Location = new System.Drawing.Point(12, 91);
            this.lblOutbox.Name = "lblOutbox";
            this.lblOutbox.Size = new System.Drawing.Size(115, 13);
            this.lblOutbox.TabIndex = 6;
            this.lblOutbox.Text = "Outbox:";
            // 
            // txtOutbox
            // 
            this.txtOutbox.Location = new System.Drawing.Point(130, 88);
            this.txtOutbox.Name = "txtOutbox";
            this.txtOutbox.Size = new System.Drawing.Size(380, 20);
            this.txtOutbox.TabIndex = 7;
            // 
            // btnOutbox
            // 
            this.btnOutbox.Location = new System.Drawing.Point(516, 87);
            this.btnOutbox.Name = "btnOutbox";
            this.btnOutbox.Size = new System.Drawing.Size(30, 22);
            this.btnOutbox.TabIndex = 8;
            this.btnOutbox.Tag = this.txtOutbox;
            this.btnOutbox.Text = "...";
            this.btnOutbox.UseVisualStyleBackColor = true;
            this.btnOutbox.Click += new System.EventHandler(this.BtnFolder_Click);
            // 
            // lblProcessed
            // 
            this.lblProcessed.AutoSize = true;
            this.lblProcessed.Location = new System.Drawing.Point(12, 125);
            this.lblProcessed.Name = "lblProcessed";
            this.lblProcessed.Size = new System.Drawing.Size(115, 13);
            this.lblProcessed.TabIndex = 9;
            this.lblProcessed.Text = "Processed files:";
            // 
            // txtProcessed
            // 
            this.txtProcessed.Location = new System.Drawing.Point(130, 122);
            this.txtProcessed.Name = "txtProcessed";
            this.txtProcessed.Size = new System.Drawing.Size(380, 20);
            this.txtProcessed.TabIndex = 10;
            // 
            // btnProcessed
            // 
            this.btnProcessed.Location = new System.Drawing.Point(516, 121);
            this.btnProcessed.Name = "btnProcessed";
            this.btnProcessed.Size = new System.Drawing.Size(30, 22);
            this.btnProcessed.TabIndex = 11;
            this.btnProcessed.Tag = this.txtProcessed;
            this.btnProcessed.Text = "...";
            this.btnProcessed.UseVisualStyleBackColor = true;
            this.btnProcessed.Click += new System.EventHandler(this.BtnFolder_Click);
            // 
            // lblCrypt
            // 
            this.lblCrypt.AutoSize = true;
            this.lblCrypt.Location = new System.Drawing.Point(12, 159);
            this.lblCrypt.Name = "lblCrypt";
            this.lblCrypt.Size = new System.Drawing.Size(115, 13);
            this.lblCrypt.TabIndex = 12;
            this.lblCrypt.Text = "Encrypted files:";
            // 
            // txtCrypt
            // 
            this.txtCrypt.Location = new System.Drawing.Point(130, 156);
            this.txtCrypt.Name = "txtCrypt";
            this.txtCrypt.Size = new System.Drawing.Size(380, 20);
            this.txtCrypt.TabIndex = 13;
            // 
            // btnCrypt
            // 
            this.btnCrypt.Location = new System.Drawing.Point(516, 155);
            this.btnCrypt.Name = "btnCrypt";
            this.btnCrypt.Size = new System.Drawing.Size(30, 22);
            this.btnCrypt.TabIndex = 14;
            this.btnCrypt.Tag = this.txtCrypt;
            this.btnCrypt.Text = "...";
            this.btnCrypt.UseVisualStyleBackColor = true;
            this.btnCrypt.Click += new System.EventHandler(this.BtnFolder_Click);
            // 
            // lblSuspense
            // 
            this.lblSuspense.AutoSize = true;
            this.lblSuspense.Location = new System.Drawing.Point(12, 193);
            this.lblSuspense.Name = "lblSuspense";
            this.lblSuspense.Size = new System.Drawing.Size(115, 13);
            this.lblSuspense.TabIndex = 15;
            this.lblSuspense.Text = "Suspense:";
            // 
            // txtSuspense
            // 
            this.txtSuspense.Location = new System.Drawing.Point(130, 190);
            this.txtSuspense.Name = "txtSuspense";
            this.txtSuspense.Size = new System.Drawing.Size(380, 20);
            this.txtSuspense.TabIndex = 16;
            // 
            // btnSuspense
            // 
            this.btnSuspense.Location = new System.Drawing.Point(516, 189);
            this.btnSuspense.Name = "btnSuspense";
            this.btnSuspense.Size = new System.Drawing.Size(30, 22);
            this.btnSuspense.TabIndex = 17;
            this.btnSuspense.Tag = this.txtSuspense;
            this.btnSuspense.Text = "...";
            this.btnSuspense.UseVisualStyleBackColor = true;
            this.btnSuspense.Click += new System.EventHandler(this.BtnFolder_Click);
            // 
            // chkDoNotHash
            // 
            this.chkDoNotHash.AutoSize = true;
            this.chkDoNotHash.Location = new System.Drawing.Point(15, 230);
            this.chkDoNotHash.Name = "chkDoNotHash";
            this.chkDoNotHash.Size = new System.Drawing.Size(330, 17);
            this.chkDoNotHash.TabIndex = 18;
            this.chkDoNotHash.Text = "Do not sort files into date folders (year\\month\\day)";
            this.chkDoNotHash.UseVisualStyleBackColor = true;
            // 
            // grpOutgoing
            // 
            this.grpOutgoing.Controls.Add(this.chkCheckOutgoing);
            this.grpOutgoing.Controls.Add(this.chkHaultOutgoing);
            this.grpOutgoing.Location = new System.Drawing.Point(12, 12);
            this.grpOutgoing.Name = "grpOutgoing";
            this.grpOutgoing.Size = new System.Drawing.Size(540, 78);
            this.grpOutgoing.TabIndex = 0;
            this.grpOutgoing.TabStop = false;
            this.grpOutgoing.Text = "Outgoing files";
            // 
            // chkCheckOutgoing
            // 
            this.chkCheckOutgoing.AutoSize = true;
            this.chkCheckOutgoing.Location = new System.Drawing.Point(15, 22);
            this.chkCheckOutgoing.Name = "chkCheckOutgoing";
            this.chkCheckOutgoing.Size = new System.Drawing.Size(250, 17);
            this.chkCheckOutgoing.TabIndex = 0;
            this.chkCheckOutgoing.Text = "Check outgoing files on compliance";
            this.chkCheckOutgoing.UseVisualStyleBackColor = true;
            this.chkCheckOutgoing.CheckedChanged += new System.EventHandler(this.ChkOption_CheckedChanged);
            // 
            // chkHaultOutgoing
            // 
            this.chkHaultOutgoing.AutoSize = true;
            this.chkHaultOutgoing.Location = new System.Drawing.Point(15, 48);
            this.chkHaultOutgoing.Name = "chkHaultOutgoing";
            this.chkHaultOutgoing.Size = new System.Drawing.Size(250, 17);
            this.chkHaultOutgoing.TabIndex = 1;
            this.chkHaultOutgoing.Text = "Halt outgoing files that fail the check";
            this.chkHaultOutgoing.UseVisualStyleBackColor = true;
            // 
            // grpIncoming
            // 
            this.grpIncoming.Controls.Add(this.chkReject);
            this.grpIncoming.Controls.Add(this.numRejectCount);
            this.grpIncoming.Controls.Add(this.chkIgnoredCodes);
            this.grpIncoming.Controls.Add(this.txtIgnoredCodes);
            this.grpIncoming.Location = new System.Drawing.Point(12, 100);
            this.grpIncoming.Name = "grpIncoming";
            this.grpIncoming.Size = new System.Drawing.Size(540, 88);
            this.grpIncoming.TabIndex = 1;
            this.grpIncoming.TabStop = false;
            this.grpIncoming.Text = "Incoming files";
            // 
            // chkReject
            // 
            this.chkReject.AutoSize = true;
            this.chkReject.Location = new System.Drawing.Point(15, 24);
            this.chkReject.Name = "chkReject";
            this.chkReject.Size = new System.Drawing.Size(250, 17);
            this.chkReject.TabIndex = 0;
            this.chkReject.Text = "Reject a file with more errors than:";
            this.chkReject.UseVisualStyleBackColor = true;
            this.chkReject.CheckedChanged += new System.EventHandler(this.ChkOption_CheckedChanged);
            // 
            // numRejectCount
            // 
            this.numRejectCount.Location = new System.Drawing.Point(290, 22);
            this.numRejectCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numRejectCount.Name = "numRejectCount";
            this.numRejectCount.Size = new System.Drawing.Size(80, 20);
            this.numRejectCount.TabIndex = 1;
            // 
            // chkIgnoredCodes
            // 
            this.chkIgnoredCodes.AutoSize = true;
            this.chkIgnoredCodes.Location = new System.Drawing.Point(15, 56);
            this.chkIgnoredCodes.Name = "chkIgnoredCodes";
            this.chkIgnoredCodes.Size = new System.Drawing.Size(250, 17);
            this.chkIgnoredCodes.TabIndex = 2;
            this.chkIgnoredCodes.Text = "Ignore these error codes (1,2,...):";
            this.chkIgnoredCodes.UseVisualStyleBackColor = true;
            this.chkIgnoredCodes.CheckedChanged += new System.EventHandler(this.ChkOption_CheckedChanged);
            // 
            // txtIgnoredCodes
            // 
            this.txtIgnoredCodes.Location = new System.Drawing.Point(290, 54);
            this.txtIgnoredCodes.Name = "txtIgnoredCodes";
            this.txtIgnoredCodes.Size = new System.Drawing.Size(230, 20);
            this.txtIgnoredCodes.TabIndex = 3;
            // 
            // chkSearchForAnotherProgram
            // 
            this.chkSearchForAnotherProgram.AutoSize = true;
            this.chkSearchForAnotherProgram.Location = new System.Drawing.Point(15, 204);
            this.chkSearchForAnotherProgram.Name = "chkSearchForAnotherProgram";
            this.chkSearchForAnotherProgram.Size = new System.Drawing.Size(420, 17);
            this.chkSearchForAnotherProgram.TabIndex = 2;
            this.chkSearchForAnotherProgram.Text = "Hand files of other transaction types to the other HIPAAsuite programs";
            this.chkSearchForAnotherProgram.UseVisualStyleBackColor = true;
            // 
            // grpPgpMethod
            // 
            this.grpPgpMethod.Controls.Add(this.rdbPgpNone);
            this.grpPgpMethod.Controls.Add(this.rdbGnuPG);
            this.grpPgpMethod.Controls.Add(this.rdbKeyRings);
            this.grpPgpMethod.Location = new System.Drawing.Point(12, 8);
            this.grpPgpMethod.Name = "grpPgpMethod";
            this.grpPgpMethod.Size = new System.Drawing.Size(540, 48);
            this.grpPgpMethod.TabIndex = 0;
            this.grpPgpMethod.TabStop = false;
            this.grpPgpMethod.Text = "Encryption";
            // 
            // rdbPgpNone
            // 
            this.rdbPgpNone.AutoSize = true;
            this.rdbPgpNone.Location = new System.Drawing.Point(15, 20);
            this.rdbPgpNone.Name = "rdbPgpNone";
            this.rdbPgpNone.Size = new System.Drawing.Size(110, 17);
            this.rdbPgpNone.TabIndex = 0;
            this.rdbPgpNone.TabStop = true;
            this.rdbPgpNone.Text = "Not used";
            this.rdbPgpNone.UseVisualStyleBackColor = true;
            this.rdbPgpNone.CheckedChanged += new System.EventHandler(this.RdbPgp_CheckedChanged);
            // 
            // rdbGnuPG
            // 
            this.rdbGnuPG.AutoSize = true;
            this.rdbGnuPG.Location = new System.Drawing.Point(155, 20);
            this.rdbGnuPG.Name = "rdbGnuPG";
            this.rdbGnuPG.Size = new System.Drawing.Size(110, 17);
            this.rdbGnuPG.TabIndex = 1;
            this.rdbGnuPG.TabStop = true;
            this.rdbGnuPG.Text = "GnuPG";
            this.rdbGnuPG.UseVisualStyleBackColor = true;
            this.rdbGnuPG.CheckedChanged += new System.EventHandler(this.RdbPgp_CheckedChanged);
            // 
            // rdbKeyRings
            // 
            this.rdbKeyRings.AutoSize = true;
            this.rdbKeyRings.Location = new System.Drawing.Point(295, 20);
            this.rdbKeyRings.Name = "rdbKeyRings";
            this.rdbKeyRings.Size = new System.Drawing.Size(110, 17);
            this.rdbKeyRings.TabIndex = 2;
            this.rdbKeyRings.TabStop = true;
            this.rdbKeyRings.Text = "Key ring files";
            this.rdbKeyRings.UseVisualStyleBackColor = true;
            this.rdbKeyRings.CheckedChanged += new System.EventHandler(this.RdbPgp_CheckedChanged);
            // 
            // lblGnuPGExe
            // 
            this.lblGnuPGExe.AutoSize = true;
            this.lblGnuPGExe.Location = new System.Drawing.Point(12, 73);
            this.lblGnuPGExe.Name = "lblGnuPGExe";
            this.lblGnuPGExe.Size = new System.Drawing.Size(115, 13);
            this.lblGnuPGExe.TabIndex = 1;
            this.lblGnuPGExe.Text = "GnuPG program:";
            // 
            // txtGnuPGExe
            // 
            this.txtGnuPGExe.Location = new System.Drawing.Point(130, 70);
            this.txtGnuPGExe.Name = "txtGnuPGExe";
            this.txtGnuPGExe.Size = new System.Drawing.Size(380, 20);
            this.txtGnuPGExe.TabIndex = 2;
            // 
            // btnGnuPGExe
            // 
            this.btnGnuPGExe.Location = new System.Drawing.Point(516, 69);
            this.btnGnuPGExe.Name = "btnGnuPGExe";
            this.btnGnuPGExe.Size = new System.Drawing.Size(30, 22);
            this.btnGnuPGExe.TabIndex = 3;
            this.btnGnuPGExe.Tag = this.txtGnuPGExe;
            this.btnGnuPGExe.Text = "...";
            this.btnGnuPGExe.UseVisualStyleBackColor = true;
            this.btnGnuPGExe.Click += new System.EventHandler(this.BtnFile_Click);
            // 
            // lblPubRing
            // 
            this.lblPubRing.AutoSize = true;
            this.lblPubRing.Location = new System.Drawing.Point(12, 105);
            this.lblPubRing.Name = "lblPubRing";
            this.lblPubRing.Size = new System.Drawing.Size(115, 13);
            this.lblPubRing.TabIndex = 4;
            this.lblPubRing.Text = "Public key ring:";
            // 
            // txtPubRing
            // 
            this.txtPubRing.Location = new System.Drawing.Point(130, 102);
            this.txtPubRing.Name = "txtPubRing";
            this.txtPubRing.Size = new System.Drawing.Size(380, 20);
            this.txtPubRing.TabIndex = 5;
            // 
            // btnPubRing
            // 
            this.btnPubRing.Location = new System.Drawing.Point(516, 101);
            this.btnPubRing.Name = "btnPubRing";
            this.btnPubRing.Size = new System.Drawing.Size(30, 22);
            this.btnPubRing.TabIndex = 6;
            this.btnPubRing.Tag = this.txtPubRing;
            this.btnPubRing.Text = "...";
            this.btnPubRing.UseVisualStyleBackColor = true;
            this.btnPubRing.Click += new System.EventHandler(this.BtnFile_Click);
            // 
            // lblPriRing
            // 
            this.lblPriRing.AutoSize = true;
            this.lblPriRing.Location = new System.Drawing.Point(12, 137);
            this.lblPriRing.Name = "lblPriRing";
            this.lblPriRing.Size = new System.Drawing.Size(115, 13);
            this.lblPriRing.TabIndex = 7;
            this.lblPriRing.Text = "Private key ring:";
            // 
            // txtPriRing
            // 
            this.txtPriRing.Location = new System.Drawing.Point(130, 134);
            this.txtPriRing.Name = "txtPriRing";
            this.txtPriRing.Size = new System.Drawing.Size(380, 20);
            this.txtPriRing.TabIndex = 8;
            // 
            // btnPriRing
            // 
            this.btnPriRing.Location = new System.Drawing.Point(516, 133);
            this.btnPriRing.Name = "btnPriRing";
            this.btnPriRing.Size = new System.Drawing.Size(30, 22);
            this.btnPriRing.TabIndex = 9;
            this.btnPriRing.Tag = this.txtPriRing;
            this.btnPriRing.Text = "...";
            this.btnPriRing.UseVisualStyleBackColor = true;
            this.btnPriRing.Click += new System.EventHandler(this.BtnFile_Click);
            // 
            // lblPubKey
            // 
            this.lblPubKey.AutoSize = true;
            this.lblPubKey.Location = new System.Drawing.Point(12, 169);
            this.lblPubKey.Name = "lblPubKey";
            this.lblPubKey.Size = new System.Drawing.Size(115, 13);
            this.lblPubKey.TabIndex = 10;
            this.lblPubKey.Text = "Signing key:";
            // 
            // txtPubKey
            // 
            this.txtPubKey.Location = new System.Drawing.Point(130, 166);
            this.txtPubKey.Name = "txtPubKey";
            this.txtPubKey.Size = new System.Drawing.Size(380, 20);
            this.txtPubKey.TabIndex = 11;
            // 
            // lblPassPhrase
            // 
            this.lblPassPhrase.AutoSize = true;
            this.lblPassPhrase.Location = new System.Drawing.Point(12, 201);
            this.lblPassPhrase.Name = "lblPassPhrase";
            this.lblPassPhrase.Size = new System.Drawing.Size(115, 13);
            this.lblPassPhrase.TabIndex = 12;
            this.lblPassPhrase.Text = "Passphrase:";
            // 
            // txtPassPhrase
            // 
            this.txtPassPhrase.Location = new System.Drawing.Point(130, 198);
            this.txtPassPhrase.Name = "txtPassPhrase";
            this.txtPassPhrase.PasswordChar = '*';
            this.txtPassPhrase.Size = new System.Drawing.Size(380, 20);
            this.txtPassPhrase.TabIndex = 13;
            // 
            // chkKeepCopy
            // 
            this.chkKeepCopy.AutoSize = true;
            this.chkKeepCopy.Location = new System.Drawing.Point(15, 232);
            this.chkKeepCopy.Name = "chkKeepCopy";
            this.chkKeepCopy.Size = new System.Drawing.Size(300, 17);
            this.chkKeepCopy.TabIndex = 14;
            this.chkKeepCopy.Text = "Keep an unencrypted copy of each encrypted file";
            this.chkKeepCopy.UseVisualStyleBackColor = true;
            // 
            // grpSftp
            // 
            this.grpSftp.Controls.Add(this.lblPrivatKeyFile);
            this.grpSftp.Controls.Add(this.txtPrivatKeyFile);
            this.grpSftp.Controls.Add(this.btnPrivatKeyFile);
            this.grpSftp.Controls.Add(this.lblSftpPassPhrase);
            this.grpSftp.Controls.Add(this.txtSftpPassPhrase);
            this.grpSftp.Location = new System.Drawing.Point(12, 262);
            this.grpSftp.Name = "grpSftp";
            this.grpSftp.Size = new System.Drawing.Size(540, 84);
            this.grpSftp.TabIndex = 15;
            this.grpSftp.TabStop = false;
            this.grpSftp.Text = "SFTP private key";
            // 
            // lblPrivatKeyFile
            // 
            this.lblPrivatKeyFile.AutoSize = true;
            this.lblPrivatKeyFile.Location = new System.Drawing.Point(12, 25);
            this.lblPrivatKeyFile.Name = "lblPrivatKeyFile";
            this.lblPrivatKeyFile.Size = new System.Drawing.Size(100, 13);
            this.lblPrivatKeyFile.TabIndex = 0;
            this.lblPrivatKeyFile.Text = "Key file:";
            // 
            // txtPrivatKeyFile
            // 
            this.txtPrivatKeyFile.Location = new System.Drawing.Point(130, 22);
            this.txtPrivatKeyFile.Name = "txtPrivatKeyFile";
            this.txtPrivatKeyFile.Size = new System.Drawing.Size(370, 20);
            this.txtPrivatKeyFile.TabIndex = 1;
            // 
            // btnPrivatKeyFile
            // 
            this.btnPrivatKeyFile.Location = new System.Drawing.Point(506, 21);
            this.btnPrivatKeyFile.Name = "btnPrivatKeyFile";
            this.btnPrivatKeyFile.Size = new System.Drawing.Size(30, 22);
            this.btnPrivatKeyFile.TabIndex = 2;
            this.btnPrivatKeyFile.Tag = this.txtPrivatKeyFile;
            this.btnPrivatKeyFile.Text = "...";
            this.btnPrivatKeyFile.UseVisualStyleBackColor = true;
            this.btnPrivatKeyFile.Click += new System.EventHandler(this.BtnFile_Click);
            // 
            // lblSftpPassPhrase
            // 
            this.lblSftpPassPhrase.AutoSize = true;
            this.lblSftpPassPhrase.Location = new System.Drawing.Point(12, 55);
            this.lblSftpPassPhrase.Name = "lblSftpPassPhrase";
            this.lblSftpPassPhrase.Size = new System.Drawing.Size(100, 13);
            this.lblSftpPassPhrase.TabIndex = 3;
            this.lblSftpPassPhrase.Text = "Passphrase:";
            // 
            // txtSftpPassPhrase
            // 
            this.txtSftpPassPhrase.Location = new System.Drawing.Point(130, 52);
            this.txtSftpPassPhrase.Name = "txtSftpPassPhrase";
            this.txtSftpPassPhrase.PasswordChar = '*';
            this.txtSftpPassPhrase.Size = new System.Drawing.Size(370, 20);
            this.txtSftpPassPhrase.TabIndex = 4;
            // 
            // lblMailSMTP
            // 
            this.lblMailSMTP.AutoSize = true;
            this.lblMailSMTP.Location = new System.Drawing.Point(12, 18);
            this.lblMailSMTP.Name = "lblMailSMTP";
            this.lblMailSMTP.Size = new System.Drawing.Size(115, 13);
            this.lblMailSMTP.TabIndex = 0;
            this.lblMailSMTP.Text = "SMTP server:";
            // 
            // txtMailSMTP
            // 
            this.txtMailSMTP.Location = new System.Drawing.Point(130, 15);
            this.txtMailSMTP.Name = "txtMailSMTP";
            this.txtMailSMTP.Size = new System.Drawing.Size(380, 20);
            this.txtMailSMTP.TabIndex = 1;
            // 
            // lblMailPort
            // 
            this.lblMailPort.AutoSize = true;
            this.lblMailPort.Location = new System.Drawing.Point(12, 48);
            this.lblMailPort.Name = "lblMailPort";
            this.lblMailPort.Size = new System.Drawing.Size(115, 13);
            this.lblMailPort.TabIndex = 2;
            this.lblMailPort.Text = "Port:";
            // 
            // txtMailPort
            // 
            this.txtMailPort.Location = new System.Drawing.Point(130, 45);
            this.txtMailPort.Name = "txtMailPort";
            this.txtMailPort.Size = new System.Drawing.Size(80, 20);
            this.txtMailPort.TabIndex = 3;
            // 
            // chkUseSSL
            // 
            this.chkUseSSL.AutoSize = true;
            this.chkUseSSL.Location = new System.Drawing.Point(230, 47);
            this.chkUseSSL.Name = "chkUseSSL";
            this.chkUseSSL.Size = new System.Drawing.Size(70, 17);
            this.chkUseSSL.TabIndex = 4;
            this.chkUseSSL.Text = "Use SSL";
            this.chkUseSSL.UseVisualStyleBackColor = true;
            // 
            // lblMailSender
            // 
            this.lblMailSender.AutoSize = true;
            this.lblMailSender.Location = new System.Drawing.Point(12, 78);
            this.lblMailSender.Name = "lblMailSender";
            this.lblMailSender.Size = new System.Drawing.Size(115, 13);
            this.lblMailSender.TabIndex = 5;
            this.lblMailSender.Text = "Sender address:";
            // 
            // txtMailSender
            // 
            this.txtMailSender.Location = new System.Drawing.Point(130, 75);
            this.txtMailSender.Name = "txtMailSender";
            this.txtMailSender.Size = new System.Drawing.Size(380, 20);
            this.txtMailSender.TabIndex = 6;
            // 
            // chkSMTPLogon
            // 
            this.chkSMTPLogon.AutoSize = true;
            this.chkSMTPLogon.Location = new System.Drawing.Point(15, 107);
            this.chkSMTPLogon.Name = "chkSMTPLogon";
            this.chkSMTPLogon.Size = new System.Drawing.Size(200, 17);
            this.chkSMTPLogon.TabIndex = 7;
            this.chkSMTPLogon.Text = "SMTP server requires logon";
            this.chkSMTPLogon.UseVisualStyleBackColor = true;
            this.chkSMTPLogon.CheckedChanged += new System.EventHandler(this.ChkSMTPLogon_CheckedChanged);
            // 
            // lblMailUsername
            // 
            this.lblMailUsername.AutoSize = true;
            this.lblMailUsername.Location = new System.Drawing.Point(12, 135);
            this.lblMailUsername.Name = "lblMailUsername";
            this.lblMailUsername.Size = new System.Drawing.Size(115, 13);
            this.lblMailUsername.TabIndex = 8;
            this.lblMailUsername.Text = "User name:";
            // 
            // txtMailUsername
            // 
            this.txtMailUsername.Location = new System.Drawing.Point(130, 132);
            this.txtMailUsername.Name = "txtMailUsername";
            this.txtMailUsername.Size = new System.Drawing.Size(380, 20);
            this.txtMailUsername.TabIndex = 9;
            // 
            // lblMailPassword
            // 
            this.lblMailPassword.AutoSize = true;
            this.lblMailPassword.Location = new System.Drawing.Point(12, 165);
            this.lblMailPassword.Name = "lblMailPassword";
            this.lblMailPassword.Size = new System.Drawing.Size(115, 13);
            this.lblMailPassword.TabIndex = 10;
            this.lblMailPassword.Text = "Password:";
            // 
            // txtMailPassword
            // 
            this.txtMailPassword.Location = new System.Drawing.Point(130, 162);
            this.txtMailPassword.Name = "txtMailPassword";
            this.txtMailPassword.PasswordChar = '*';
            this.txtMailPassword.Size = new System.Drawing.Size(380, 20);
            this.txtMailPassword.TabIndex = 11;
            // 
            // chkSendMessage
            // 
            this.chkSendMessage.AutoSize = true;
            this.chkSendMessage.Location = new System.Drawing.Point(15, 196);
            this.chkSendMessage.Name = "chkSendMessage";
            this.chkSendMessage.Size = new System.Drawing.Size(330, 17);
            this.chkSendMessage.TabIndex = 12;
            this.chkSendMessage.Text = "Send an email notice to the staff for each received file";
            this.chkSendMessage.UseVisualStyleBackColor = true;
            // 
            // lblEmailRecipients
            // 
            this.lblEmailRecipients.Location = new System.Drawing.Point(12, 224);
            this.lblEmailRecipients.Name = "lblEmailRecipients";
            this.lblEmailRecipients.Size = new System.Drawing.Size(112, 30);
            this.lblEmailRecipients.TabIndex = 13;
            this.lblEmailRecipients.Text = "Staff recipients (one per line):";
            // 
            // txtEmailRecipients
            // 
            this.txtEmailRecipients.Location = new System.Drawing.Point(130, 224);
            this.txtEmailRecipients.Multiline = true;
            this.txtEmailRecipients.Name = "txtEmailRecipients";
            this.txtEmailRecipients.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtEmailRecipients.Size = new System.Drawing.Size(300, 100);
            this.txtEmailRecipients.TabIndex = 14;
            // 
            // btnTestMail
            // 
            this.btnTestMail.Location = new System.Drawing.Point(440, 223);
            this.btnTestMail.Name = "btnTestMail";
            this.btnTestMail.Size = new System.Drawing.Size(100, 28);
            this.btnTestMail.TabIndex = 15;
            this.btnTestMail.Text = "Test Email";
            this.btnTestMail.UseVisualStyleBackColor = true;
            this.btnTestMail.Click += new System.EventHandler(this.BtnTestMail_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(12, 440);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(90, 28);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(402, 440);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 28);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(498, 440);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // FrmExchangeSetup
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 480);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EDI Exchange Setup";
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.tabSetup);
            this.Controls.Add(this.chkEdiExchange);
            this.Name = "FrmExchangeSetup";
            this.Load += new System.EventHandler(this.FrmExchangeSetup_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FrmExchangeSetup_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.numRejectCount)).EndInit();
            this.grpSftp.ResumeLayout(false);
            this.grpSftp.PerformLayout();
            this.grpPgpMethod.ResumeLayout(false);
            this.grpPgpMethod.PerformLayout();
            this.grpIncoming.ResumeLayout(false);
            this.grpIncoming.PerformLayout();
            this.grpOutgoing.ResumeLayout(false);
            this.grpOutgoing.PerformLayout();
            this.tpEmail.ResumeLayout(false);
            this.tpEmail.PerformLayout();
            this.tpPGP.ResumeLayout(false);
            this.tpPGP.PerformLayout();
            this.tpOptions.ResumeLayout(false);
            this.tpOptions.PerformLayout();
            this.tpFolders.ResumeLayout(false);
            this.tpFolders.PerformLayout();
            this.tabSetup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkEdiExchange;
        private System.Windows.Forms.TabControl tabSetup;
        private System.Windows.Forms.TabPage tpFolders;
        private System.Windows.Forms.TabPage tpOptions;
        private System.Windows.Forms.TabPage tpPGP;
        private System.Windows.Forms.TabPage tpEmail;
        private System.Windows.Forms.Label lblRootDir;
        private System.Windows.Forms.TextBox txtRootDir;
        private System.Windows.Forms.Button btnRootDir;
        private System.Windows.Forms.Label lblInbox;
        private System.Windows.Forms.TextBox txtInbox;
        private System.Windows.Forms.Button btnInbox;
        private System.Windows.Forms.Label lblOutbox;
        private System.Windows.Forms.TextBox txtOutbox;
        private System.Windows.Forms.Button btnOutbox;
        private System.Windows.Forms.Label lblProcessed;
        private System.Windows.Forms.TextBox txtProcessed;
        private System.Windows.Forms.Button btnProcessed;
        private System.Windows.Forms.Label lblCrypt;
        private System.Windows.Forms.TextBox txtCrypt;
        private System.Windows.Forms.Button btnCrypt;
        private System.Windows.Forms.Label lblSuspense;
        private System.Windows.Forms.TextBox txtSuspense;
        private System.Windows.Forms.Button btnSuspense;
        private System.Windows.Forms.CheckBox chkDoNotHash;
        private System.Windows.Forms.GroupBox grpOutgoing;
        private System.Windows.Forms.CheckBox chkCheckOutgoing;
        private System.Windows.Forms.CheckBox chkHaultOutgoing;
        private System.Windows.Forms.GroupBox grpIncoming;
        private System.Windows.Forms.CheckBox chkReject;
        private System.Windows.Forms.NumericUpDown numRejectCount;
        private System.Windows.Forms.CheckBox chkIgnoredCodes;
        private System.Windows.Forms.TextBox txtIgnoredCodes;
        private System.Windows.Forms.CheckBox chkSearchForAnotherProgram;
        private System.Windows.Forms.GroupBox grpPgpMethod;
        private System.Windows.Forms.RadioButton rdbPgpNone;
        private System.Windows.Forms.RadioButton rdbGnuPG;
        private System.Windows.Forms.RadioButton rdbKeyRings;
        private System.Windows.Forms.Label lblGnuPGExe;
        private System.Windows.Forms.TextBox txtGnuPGExe;
        private System.Windows.Forms.Button btnGnuPGExe;
        private System.Windows.Forms.Label lblPubRing;
        private System.Windows.Forms.TextBox txtPubRing;
        private System.Windows.Forms.Button btnPubRing;
        private System.Windows.Forms.Label lblPriRing;
        private System.Windows.Forms.TextBox txtPriRing;
        private System.Windows.Forms.Button btnPriRing;
        private System.Windows.Forms.Label lblPubKey;
        private System.Windows.Forms.TextBox txtPubKey;
        private System.Windows.Forms.Label lblPassPhrase;
        private System.Windows.Forms.TextBox txtPassPhrase;
        private System.Windows.Forms.CheckBox chkKeepCopy;
        private System.Windows.Forms.GroupBox grpSftp;
        private System.Windows.Forms.Label lblPrivatKeyFile;
        private System.Windows.Forms.TextBox txtPrivatKeyFile;
        private System.Windows.Forms.Button btnPrivatKeyFile;
        private System.Windows.Forms.Label lblSftpPassPhrase;
        private System.Windows.Forms.TextBox txtSftpPassPhrase;
        private System.Windows.Forms.Label lblMailSMTP;
        private System.Windows.Forms.TextBox txtMailSMTP;
        private System.Windows.Forms.Label lblMailPort;
        private System.Windows.Forms.TextBox txtMailPort;
        private System.Windows.Forms.CheckBox chkUseSSL;
        private System.Windows.Forms.Label lblMailSender;
        private System.Windows.Forms.TextBox txtMailSender;
        private System.Windows.Forms.CheckBox chkSMTPLogon;
        private System.Windows.Forms.Label lblMailUsername;
        private System.Windows.Forms.TextBox txtMailUsername;
        private System.Windows.Forms.Label lblMailPassword;
        private System.Windows.Forms.TextBox txtMailPassword;
        private System.Windows.Forms.CheckBox chkSendMessage;
        private System.Windows.Forms.Label lblEmailRecipients;
        private System.Windows.Forms.TextBox txtEmailRecipients;
        private System.Windows.Forms.Button btnTestMail;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
