/*
 * Builds a modal dialog for editing trading partner settings and adjusts its layout to the current
 * program license. Three convenience constructors each chain into the constructor that takes an
 * ISqlToArrayExchange. That constructor creates the designer controls, picks the log and SQL
 * exchange, and then hides tabs and checkboxes the licensed product does not use. It also shifts
 * the remaining checkboxes to close the gaps. When the form closes, the SQL connection is closed
 * only if this form created the exchange itself. ShowDialog(string) records which partner ID to
 * work on before the dialog opens, and EnableFields switches the editing area on or off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EDI_Exchange.Classes;
using Ediware.HipaaUtilities;
using Ediware.HipaaUtilities.Entities;
using HIPAABase;
using HIPAABase.License;
using HIPAAEntities.Source;
using HIPAAUtilities;
using File = System.IO.File;
using MessageBox = System.Windows.Forms.MessageBox;

namespace EDI_Exchange
{
    public partial class FrmTradingPartner : Form
    {
        /// <summary>
        /// Assigned by each convenience constructor after chaining; the constructor taking an
        /// ISqlToArrayExchange leaves it null when called directly.
        /// </summary>
        private TradingPartnerUtility tradingPartner;
        /// <summary>
        /// Static, so its value is shared by every instance of the form; here only the
        /// partial-partner constructor assigns it.
        /// </summary>
        public static bool isNew;
        private readonly ISqlToArrayExchange _objSql;
        private readonly ILogUtil _log;
        #region Class Members
        /// <summary>
        /// True when one of the convenience constructors created the SqlToArrayExchange; it decides
        /// whether FormClosing closes the connection.
        /// </summary>
        private readonly bool _closeConnection;
        /// <summary>
        /// Partner ID the form works on. It starts as an empty string and is later set by
        /// ShowDialog(string) or by the partial-partner constructor.
        /// </summary>
        private string _selectedValue;
        private readonly FolderDialog _folderDialog;
        private bool _dontChangeDataOnForm;
        private string _lastReceiverID;
        private int _indexSoap;
        private int _indexMime;
        private int _indexFTP;
        /// <summary>
        /// True when the licensed product name contains "Checker" or "Authorizer"; the same
        /// expression also sets whether grpInfoSource is visible.
        /// </summary>
        private bool _infoSourceIsUsed;
        /// <summary>
        /// True only when the license product code is exactly "278".
        /// </summary>
        private bool _authorizerProj;
        /// <summary>
        /// True when the licensed product name contains "Responder"; together with _authorizerProj
        /// it decides whether the Core tab stays.
        /// </summary>
        private bool _responderProj;
        /// <summary>
        /// This field, outbox and processed are set only by the DatabaseSettings constructor; the
        /// other constructors leave them at their defaults.
        /// </summary>
        private bool IsUsingXML;
        private string outbox;
        private string processed;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private GroupBox gbName;
        private TextBox txtZip;
        private Label lblZip;
        private TextBox txtState;
        private Label lblState;
        private TextBox txtCity;
        private Label lblCity;
        private TextBox txtAddress1;
        private TextBox txtAddress;
        private Label lblAddress;
        private Label lblRequired;
        private Label lblMand;
        private TextBox txtName;
        private Label lblName;
        private GroupBox gb2;
        private TextBox txtEmail;
        private Label lblEmail;
        private Label label1;
        private Label lblEdiFile;
        private ComboBox cmbSendMethod;
        private GroupBox groupBox1;
        private Button btnList;
        private Button btnDelete;
        private ListBox lstTP;
        private Button btnSave;
        private Button btnNew;
        private Button btnCancel;
        private TabPage tpFolders;
        private GroupBox groupBox11;
        private Label label30;
        private Button btnOutPath;
        private TextBox txtOutBoxRoot;
        private Label label29;
        private TextBox txtOutFolder;
        private Label label28;
        private Label label21;
        private TabPage tpEncryption;
        private GroupBox groupBox7;
        private GroupBox groupBox10;
        private TextBox txtCertificate;
        private Label label20;
        private RadioButton rdbPGP;
        private RadioButton rdbEncryption;
        private TabPage tpContact;
        private GroupBox groupBox6;
        private Label label17;
        private DataGridView dgUsers;
        private DataGridViewTextBoxColumn User;
        private DataGridViewTextBoxColumn pwd;
        private Button btnAddUser;
        private TextBox txtPassword;
        private Label lblPassword;
        private TextBox txtUserName;
        private Label lblUSer;
        private GroupBox groupBox5;
        private DataGridView dgComm;
        private Label label16;
        private TextBox txtContact;
        private Label label13;
        private TabPage tpFtp;
        private GroupBox groupBox4;
        private Button btnTestGet;
        private Button btnTestPut;
        private TextBox txtGet;
        private Label label12;
        private TextBox txtRemotePassword;
        private Label label11;
        private TextBox txtPut;
        private Label label9;
        private TextBox txtRemoteUser;
        private Label label8;
        private TextBox txtFTP;
        private Label label7;
        private TabPage tpEdiId;
        private GroupBox groupBox3;
        private TextBox txtReceiverAppCode;
        private Label label6;
        private Label label4;
        private TextBox txtIDQual;
        private TextBox txtEDINo;
        private TextBox txtAppCode;
        private Label label3;
        private Label label5;
        private Label label2;
        private TextBox txtReceiverID;
        private Label lblISA;
        private TabControl ssTab;
        private Button btnProcessedPath;
        private TextBox txtProcessedRoot;
        private Label label19;
        private TextBox txtProcessedFolder;
        private Label label22;
        private Label label23;
        private Label label18;
        private Button btnCreateDefaultFolders;
        internal RadioButton optSFTP;
        internal RadioButton optFTP;
        private TextBox txtPort;
        private Label label24;
        private Label label25;
        private TextBox txtAssignedID;
        private GroupBox groupBox8;
        private ComboBox cmbFileNaming;
        private TabPage tabOptions;
        private CheckBox chkRejectBadFiles;
        private CheckBox chkSendAck;
        private CheckBox chk277CA;
        private CheckBox chkFileAck;
        private CheckBox chkSendResults;
        private CheckBox chk997;
        private Label lblType;
        private ComboBox cmbType;
        private Label lblStatus;
        private ComboBox cmbStatus;
        private GroupBox groupBox9;
        private TextBox txtArchive;
        private RadioButton rbMoveOnFTP;
        private RadioButton rbDeleteOnFTP;
        private Panel panel1;
        private RadioButton optImplicitFTPS;
        private RadioButton optExplicitFTPS;
        private CheckBox chkSSL;
        private TextBox txtPort2;
        private Label label10;
        private TextBox txtPassword2;
        private Label label26;
        private TextBox txtUser2;
        private Label label27;
        private TextBox txtFTP2;
        private Label label31;
        private CheckBox chkDifDownloadServer;
        private Label label32;
        private CheckBox chkSFTP_privateauth;
        private CheckBox chkSFTPuserpw;
        private CheckBox chkSeparateClaims;
        private DataGridViewComboBoxColumn colType;
        private DataGridViewTextBoxColumn Number;
        private TabPage tpCore;
        private GroupBox grpCore;
        private GroupBox groupBox14;
        private TextBox txtCoreRTSoapAddr;
        private Label label33;
        private Label label39;
        private TextBox txtCoreRTMimeAddr;
        private GroupBox groupBox13;
        private TextBox txtCoreBatchSoapRe;
        private TextBox txtCoreBatchSoapSub;
        private Label label38;
        private Label label37;
        private TextBox txtCoreBatchMimeRe;
        private Label label36;
        private Label label35;
        private TextBox txtCoreBatchMimeSub;
        private TextBox txtCorePassword;
        private Label label14;
        private TextBox txtCoreUser;
        private Label label34;
        private TextBox txtSSLCertificate;
        private Label label15;
        private GroupBox grpInfoSource;
        private ComboBox cboSourceEntity;
        private Label label40;
        private GroupBox groupBox2;
        private RadioButton rdb5010;
        private RadioButton rdb4010;
        private TextBox txtSourceName;
        private TextBox txtSourceID;
        private Label label42;
        private Label label43;
        private ComboBox cboSourceIDQual;
        private Label label41;
        private Button btnRTTest;
        private Button btnBatchTest;
        private CheckBox chkCopySTintoBGN;
        private Label starSourceID;
        private Label starSourceName;
        private Label starSourceIDQual;
        private Label starSourceEntityID;
        private ComboBox cmbSoapVersion;
        private Button btnCustomFileName;
        private CheckBox chkReceiveDateInBHT04;
        private ComboBox cmbReceiverIDQual;
        private ComboBox cmbISA03;
        private TextBox txtISA04;
        private Label label45;
        private ComboBox cmbISA01;
        private TextBox txtISA02;
        private Label label44;
        private LinkLabel linkInbox;
        private LinkLabel linkOutbox;
        private CheckBox chkZipPayload;
        private Button btnHelp;
        private CheckBox chkAddCRLFAfterST;
        private Label label46;
        private TabPage generationOptionsTab;
        private GroupBox groupBox12;
        private GroupBox groupBox15;
        /// <summary>
        /// These claim-limit controls sit on generationOptionsTab, which the constructor removes
        /// unless the product code is "837".
        /// </summary>
        private NumericUpDown LimitClaimsPerTransactionSetNumeric;
        private Label label47;
        private CheckBox LimitClaimsPerTransactionSetCbx;
        private GroupBox groupBox16;
        private Label label48;
        private NumericUpDown LimitClaimsPerInterchangeNumeric;
        private CheckBox LimitClaimsPerInterchangeCbx;

        #endregion

        /// <summary>
        /// Set only by the DatabaseSettings constructor, so it is null when the form is built any
        /// other way.
        /// </summary>
        public DatabaseSettings Settings { get; }

        #region Constructors

        /// <summary>
        /// Creates a default SqlToArrayExchange and passes closeConnection as true, so the form
        /// closes that connection itself when it shuts.
        /// </summary>
        public FrmTradingPartner()
            : this(new SqlToArrayExchange(), true)
        {
            tradingPartner = new TradingPartnerUtility();
        }

        /// <summary>
        /// Builds both the SQL exchange and a LogUtil from the same settings. The field assignments
        /// below run after the chained constructor has finished, so the license-driven layout is
        /// applied before they are set.
        /// </summary>
        public FrmTradingPartner(DatabaseSettings settings, bool IsUsingXML = false, string outbox = "", string processed = "", string appName = null)
            : this(new SqlToArrayExchange(settings), true, new HIPAAUtilities.LogUtil(settings, appName))
        {
            tradingPartner = new TradingPartnerUtility();
            Settings = settings;
            this.IsUsingXML = IsUsingXML;
            this.outbox = outbox;
            this.processed = processed;
        }

        /// <summary>
        /// Opens the form on a partner supplied by the caller. For a new partner, any list
        /// selection is cleared and the ID qualifier is pre-filled with "46". In both branches
        /// _selectedValue becomes ID and the editing fields are enabled.
        /// </summary>
        public FrmTradingPartner(TradingPartnerUtility partialTP, string ID, bool isNewTP)
            : this(new SqlToArrayExchange(), true)
        {
            tradingPartner = partialTP;
            isNew = isNewTP;
            ClearForm();
            if (isNew)
            {
                _selectedValue = ID;
                // An index of -1 leaves no partner selected in the list.
                lstTP.SelectedIndex = -1;
                txtIDQual.Text = "46";
            }
            else
            {
                _selectedValue = ID;
            }
            EnableFields(true);
        }

        /// <summary>
        /// The other constructors all end up here. A caller that passes its own exchange keeps
        /// ownership by default, because closeConnection defaults to false.
        /// </summary>
        public FrmTradingPartner(ISqlToArrayExchange sqlExchange, bool closeConnection = false, HIPAAUtilities.LogUtil log = null)
        {
            // Has to run first, because every following line reads or changes designer-created
            // controls.
            InitializeComponent();
            // If no log is passed, the shared LogExchange.Instance is used instead.
            _log = (log == null) ? (ILogUtil)LogExchange.Instance : log;
            _objSql = sqlExchange;
            _closeConnection = closeConnection;
            // Both FTPS options are hidden whatever the license.
            optExplicitFTPS.Visible = false;
            optImplicitFTPS.Visible = false;
            _selectedValue = "";
            _folderDialog = new FolderDialog();
            _authorizerProj = ("278" == ProgramLicense.CurrentLicense.Details.ProductCode);
            grpInfoSource.Visible = _infoSourceIsUsed =(ProgramLicense.CurrentLicense.Details.ProductName.Contains("Checker") ||
                                   ProgramLicense.CurrentLicense.Details.ProductName.Contains("Authorizer"));
            _responderProj = ProgramLicense.CurrentLicense.Details.ProductName.Contains("Responder");
            if (_infoSourceIsUsed)
            {
                // The source entity combos are filled only when the info-source group is shown.
                SourceEntity.FillSourceEntityIdCombo(cboSourceEntity);
                SourceEntity.FillSourceIDQualCombo(cboSourceIDQual);
            }
            StartPosition = FormStartPosition.CenterScreen;
            // The Core tab is kept only for responder or "278" products, and the Contains check
            // means it is removed only if it is present.
            if (!_responderProj && !_authorizerProj && ssTab.Contains(tpCore))
            {
                ssTab.TabPages.Remove(tpCore);
            }

            // Vertical distance between two adjacent option checkboxes, measured before anything
            // moves. Its sign sets the shift direction: if chkAddCRLFAfterST is at Y=77 and
            // chkCopySTintoBGN at Y=100, offset is -23 and each shifted box moves up 23 pixels.
            int offset = chkAddCRLFAfterST.Location.Y - chkCopySTintoBGN.Location.Y;
            // For any product other than "834", chkCopySTintoBGN is hidden and the nine checkboxes
            // below it move one step to fill its slot. chkAddCRLFAfterST is not moved.
            if (ProgramLicense.CurrentLicense.Details.ProductCode != "834")
            {
                chkCopySTintoBGN.Visible = false;
                Point p;

                p = chk277CA.Location;
                p.Offset(0, offset);
                chk277CA.Location = p;

                p = chkReceiveDateInBHT04.Location;
                p.Offset(0, offset);
                chkReceiveDateInBHT04.Location = p;

                p = chkSeparateClaims.Location;
                p.Offset(0, offset);
                chkSeparateClaims.Location = p;

                p = chkRejectBadFiles.Location;
                p.Offset(0, offset);
                chkRejectBadFiles.Location = p;

                p = chk997.Location;
                p.Offset(0, offset);
                chk997.Location = p;

                p = chkFileAck.Location;
                p.Offset(0, offset);
                chkFileAck.Location = p;

                p = chkSendAck.Location;
                p.Offset(0, offset);
                chkSendAck.Location = p;

                p = chkSendResults.Location;
                p.Offset(0, offset);
                chkSendResults.Location = p;

                p = chkZipPayload.Location;
                p.Offset(0, offset);
                chkZipPayload.Location = p;

            }

            // For any product other than "837", the generation options tab is removed and three
            // claim-related checkboxes are hidden, so the six boxes below them move three more
            // steps. A product that is neither 834 nor 837 passes through both blocks, and those
            // six move four steps in total; with offset -23 that is 92 pixels up.
            if (ProgramLicense.CurrentLicense.Details.ProductCode != "837")
            {
                // Guarded so the tab is removed only if it is still in the tab control.
                if (ssTab.TabPages.Contains(generationOptionsTab))
                {
                    ssTab.TabPages.Remove(generationOptionsTab);
                }
                chk277CA.Visible = false;

                chkSeparateClaims.Visible = false;

                chkReceiveDateInBHT04.Visible = false;

                Point p;
                p = chkRejectBadFiles.Location;
                p.Offset(0, offset * 3);
                chkRejectBadFiles.Location = p;

                p = chk997.Location;
                p.Offset(0, offset * 3);
                chk997.Location = p;

                p = chkFileAck.Location;
                p.Offset(0, offset * 3);
                chkFileAck.Location = p;

                p = chkSendAck.Location;
                p.Offset(0, offset * 3);
                chkSendAck.Location = p;

                p = chkSendResults.Location;
                p.Offset(0, offset * 3);
                chkSendResults.Location = p;

                p = chkZipPayload.Location;
                p.Offset(0, offset * 3);
                chkZipPayload.Location = p;

            }

            // The zip payload option stays visible only when the product name contains
            // "Eligibility Checker" or "Claim Status Checker".
            if (!ProgramLicense.CurrentLicense.Details.ProductName.Contains("Eligibility Checker") &&
                !ProgramLicense.CurrentLicense.Details.ProductName.Contains("Claim Status Checker"))
            {
                chkZipPayload.Visible = false;
            }
        }

        /// <summary>
        /// The connection is closed only when this form owns the exchange. An exchange supplied by
        /// the caller with closeConnection false stays open for the caller to manage.
        /// </summary>
        private void TradingPartner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_closeConnection)
            {
                _objSql.CloseConnection();
            }
        }

        /// <summary>
        /// Stores the partner ID before the modal dialog opens and returns the result from the base
        /// ShowDialog.
        /// </summary>
        public DialogResult ShowDialog(string tradingPartnerID)
        {
            _selectedValue = tradingPartnerID;
            return base.ShowDialog();
        }


        #endregion

        #region Methods

        /// <summary>
        /// Toggles only the two top group boxes, the tab control and Save. The partner list and the
        /// New, Delete and Cancel buttons are left as they are.
        /// </summary>
        private void EnableFields(bool enable)
        {
            gbName.Enabled = enable;
            gb2.Enabled = enable;
            ssTab.Enabled = enable;
            btnSave.Enabled = enable;
        }


        #endregion
    }
}
