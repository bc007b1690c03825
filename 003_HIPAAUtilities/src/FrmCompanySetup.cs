/*
 * Form that edits one company's sender details through CompanySetup. Without a database license it
 * reads and writes the single registry company. With a license, a combo lists the companies by ID,
 * New clears the fields for another company, and Set Default marks the chosen ID. Save checks the
 * required fields and the e-mail, copies every control into CompanySetup, writes it and refills
 * the list. The field rows are built in code, and the text boxes are reached by key through
 * _fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HIPAABase;
using HIPAABase.License;
using HIPAABase.Messages;

namespace HIPAAUtilities
{
    /// <summary>
    /// Edits the company that the EDI files are sent for, through CompanySetup: the one company of
    /// the registry, or with the database every company of COMPANY_SETUP, one of them the default.
    /// </summary>
    public class FrmCompanySetup : Form
    {
        /// <summary>
        /// Added to the version list only when ShowEDIVersionOriginal is true at load.
        /// </summary>
        private const string OriginalVersion = "40105010";

        private readonly CompanySetup _company;
        private readonly string _helpPath;
        private readonly bool _entityTypesIsRequired;
        private readonly bool _useDatabase;
        /// <summary>
        /// Keys are the names given to AddField; ShowCompany and BtnSave index by them, so a key
        /// that was never added throws. The initializer runs before InitializeComponent fills the
        /// dictionary.
        /// </summary>
        private readonly Dictionary<string, TextBox> _fields = new Dictionary<string, TextBox>();
        /// <summary>
        /// True from New until a company is picked; it decides which ID is written and which one is
        /// reselected after saving.
        /// </summary>
        private bool _newCompany;

        private TableLayoutPanel tblFields;
        private ComboBox cboCompany;
        private ComboBox cboState;
        private ComboBox cboEntityType;
        private ComboBox cboEdiVersion;
        private ComboBox cboTP;
        private CheckBox chkACK;
        private Label lblEdiVersion;
        private Button btnNew;
        private Button btnSetDefault;
        private Button btnSave;
        private Button btnClose;
        private Button btnHelp;

        /// <summary>
        /// ShowEDIVersion and ShowEDIVersionOriginal are read in OnLoad, so they must be set before
        /// the form is shown; PlanIDIsRequired is read at each save.
        /// </summary>
        public bool ShowEDIVersion { get; set; }
        public bool ShowEDIVersionOriginal { get; set; }
        public bool PlanIDIsRequired { get; set; }

        public FrmCompanySetup(RegistryUtil reg, LogUtil log, string helpPath, Dictionary<string, string> entityTypes, bool entityTypesIsRequired)
        {
            InitializeComponent();
            _helpPath = helpPath;
            _entityTypesIsRequired = entityTypesIsRequired;
            btnHelp.Visible = !string.IsNullOrEmpty(helpPath);
            cboState.Items.AddRange(DictionariesUtil.GetStatesList());
            if (entityTypes != null)
            {
                // Entity types show as "key - value"; ShowCompany finds an item by its key prefix,
                // and BtnSave takes the key back.
                cboEntityType.Items.AddRange(entityTypes.Select(kvp => (object)(kvp.Key + " - " + kvp.Value)).ToArray());
            }
            _company = new CompanySetup(reg, log);
            _useDatabase = ProgramLicense.CurrentLicense.DatabaseIsLicensed;
            cboCompany.Visible = btnNew.Visible = btnSetDefault.Visible = _useDatabase;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblEdiVersion.Visible = cboEdiVersion.Visible = ShowEDIVersion;
            if (ShowEDIVersionOriginal)
            {
                cboEdiVersion.Items.Add(OriginalVersion);
            }
            if (!_useDatabase)
            {
                _company.ReadCompany();
                ShowCompany();
                return;
            }
            FillCompanies(_company.DefaultID);
        }

        /// <summary>
        /// A null selectedId selects the last company, the one with the largest ID.
        /// </summary>
        private void FillCompanies(string selectedId)
        {
            // A null list is treated as empty, which leads to a new blank company.
            Dictionary<string, string> companies = _company.GetListCompanies() ?? new Dictionary<string, string>();
            cboCompany.Items.Clear();
            cboCompany.Items.AddRange(companies.Select(kvp => (object)(kvp.Key + " - " + kvp.Value)).ToArray());
            // With IDs 1 and 2, "2" selects index 1 and null selects index 1; an unknown "7" gives
            // -1, which then becomes 0.
            int index = selectedId == null ? companies.Count - 1 : companies.Keys.ToList().IndexOf(selectedId);
            if (index < 0 && companies.Count > 0)
            {
                index = 0;
            }
            if (index < 0)
            {
                BtnNew_Click(this, EventArgs.Empty);
                return;
            }
            // Clearing the items reset the index to -1, so this always raises SelectedIndexChanged
            // and loads the company.
            cboCompany.SelectedIndex = index;
        }

        private string SelectedId
        {
            // Items read "ID - Name" as built in FillCompanies, and Unidata.Field is asked for
            // field 1 split on "-", the ID part.
            get { return Unidata.Field(Convert.ToString(cboCompany.SelectedItem), "-", 1).Trim(); }
        }

        private void CboCompany_SelectedIndexChanged(object sender, EventArgs e)
        {
            _newCompany = false;
            _company.ReadCompanyFromSQL(SelectedId, true);
            ShowCompany();
        }

        private void ShowCompany()
        {
            _fields["Name"].Text = _company.NameNormalCase;
            _fields["Address1"].Text = _company.Address1;
            _fields["Address2"].Text = _company.Address2;
            _fields["City"].Text = _company.City;
            // State codes and names are matched by position, as BtnSave maps the index back; an
            // unknown or null state selects nothing.
            cboState.SelectedIndex = Array.IndexOf(DictionariesUtil.GetStatesCodesList(), _company.State ?? "");
            _fields["Zip"].Text = _company.Zip;
            _fields["Zip_4"].Text = _company.Zip_4;
            _fields["EIN"].Text = _company.EIN;
            _fields["EDINO"].Text = _company.EDINO;
            _fields["SenderIDQualifier"].Text = _company.SenderIDQualifier;
            _fields["SenderID"].Text = _company.SenderID;
            _fields["FileID"].Text = _company.FileID;
            _fields["Contact"].Text = _company.Contact;
            _fields["Tel"].Text = _company.Tel;
            _fields["Ext"].Text = _company.Ext;
            _fields["Fax"].Text = _company.Fax;
            _fields["Email"].Text = _company.Email;
            _fields["PayorID"].Text = _company.PayorID;
            _fields["PlanID"].Text = _company.PlanID;
            _fields["SourceName"].Text = _company.SourceName;
            _fields["SourceIDQual"].Text = _company.SourceIDQual;
            _fields["SourceID"].Text = _company.SourceID;
            chkACK.Checked = _company.ACK == "1";
            // Any TP other than "T" shows as Production.
            cboTP.SelectedItem = _company.TP == "T" ? "T" : "P";
            // The prefix "CODE - " finds the item built from that key; a missing type leaves no
            // selection.
            cboEntityType.SelectedIndex = cboEntityType.FindString((_company.EntityType ?? "") + " - ");
            cboEdiVersion.SelectedItem = _company.EDIVersion;
        }

        private void BtnNew_Click(object sender, EventArgs e)
        {
            _newCompany = true;
            // The SelectedIndexChanged wrapper skips -1, so clearing the combo does not reload a
            // company.
            cboCompany.SelectedIndex = -1;
            foreach (TextBox box in _fields.Values)
            {
                box.Text = "";
            }
            cboState.SelectedIndex = cboEntityType.SelectedIndex = cboEdiVersion.SelectedIndex = -1;
            chkACK.Checked = false;
            cboTP.SelectedItem = "P";
        }

        private void BtnSetDefault_Click(object sender, EventArgs e)
        {
            // Nothing happens when no company is selected, as after New.
            if (cboCompany.SelectedIndex >= 0)
            {
                _company.DefaultID = SelectedId;
                HIPAAMessageBox.ShowInformation("Company # " + SelectedId + " is set as a default company", "");
            }
        }

        private string MissingField()
        {
            // The fields are checked in this order, so the first empty one is reported by its
            // internal key, such as EDINO; white space alone counts as empty.
            string[] required = { "Name", "City", "EIN", "EDINO", "SenderIDQualifier", "SenderID", "Contact", "Tel", "Email" };
            string missing = required.FirstOrDefault(name => string.IsNullOrWhiteSpace(_fields[name].Text));
            if (missing != null)
            {
                return missing;
            }
            if (cboState.SelectedIndex < 0)
            {
                return "State";
            }
            if (PlanIDIsRequired && string.IsNullOrWhiteSpace(_fields["PlanID"].Text))
            {
                return "PlanID";
            }
            if (_entityTypesIsRequired && cboEntityType.SelectedIndex < 0)
            {
                return "Entity Type";
            }
            return null;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            string missing = MissingField();
            if (missing != null)
            {
                HIPAAMessageBox.ShowWarning(missing + " cannot be empty", "Company Setup");
                return;
            }
            if (!StringFunc.EmailValidation(_fields["Email"].Text))
            {
                // An invalid e-mail stops the save before anything is copied or written.
                return;
            }
            _company.Name = _fields["Name"].Text;
            _company.Address1 = _fields["Address1"].Text;
            _company.Address2 = _fields["Address2"].Text;
            _company.City = _fields["City"].Text;
            // MissingField has ensured a state is selected, so the index is not -1 here.
            _company.State = DictionariesUtil.GetStatesCodesList()[cboState.SelectedIndex];
            _company.Zip = _fields["Zip"].Text;
            _company.Zip_4 = _fields["Zip_4"].Text;
            _company.EIN = _fields["EIN"].Text;
            _company.EDINO = _fields["EDINO"].Text;
            _company.SenderIDQualifier = _fields["SenderIDQualifier"].Text;
            _company.SenderID = _fields["SenderID"].Text;
            _company.FileID = _fields["FileID"].Text;
            _company.Contact = _fields["Contact"].Text;
            _company.Tel = _fields["Tel"].Text;
            _company.Ext = _fields["Ext"].Text;
            _company.Fax = _fields["Fax"].Text;
            _company.Email = _fields["Email"].Text;
            _company.PayorID = _fields["PayorID"].Text;
            _company.PlanID = _fields["PlanID"].Text;
            _company.SourceName = _fields["SourceName"].Text;
            _company.SourceIDQual = _fields["SourceIDQual"].Text;
            _company.SourceID = _fields["SourceID"].Text;
            _company.ACK = chkACK.Checked ? "1" : "0";
            _company.TP = Convert.ToString(cboTP.SelectedItem);
            // "1 - Person" gives "1"; with no selection, the empty string gives an empty type.
            _company.EntityType = Convert.ToString(cboEntityType.SelectedItem).Split(' ')[0];
            _company.EDIVersion = Convert.ToString(cboEdiVersion.SelectedItem);

            // In registry mode the combo holds no items, so this ID is empty.
            string id = SelectedId;
            if (_newCompany && _useDatabase)
            {
                // With every company loaded, an unknown ID is written as the largest ID + 1.
                _company.GetListCompanies();
                id = "";
            }
            if (!_company.WriteCompany(id))
            {
                HIPAAMessageBox.ShowError("Company information is not saved", "Company Setup");
                return;
            }
            HIPAAMessageBox.ShowSuccess("Company information is saved", "Company Setup");
            if (_useDatabase)
            {
                // A new company is reselected as the last, largest ID, and an edited one by its
                // own ID. When a company is selected, the reload clears _newCompany through the
                // selection handler.
                FillCompanies(_newCompany ? null : id);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // CompanySetup is disposed with the form.
                _company.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AddRow(string caption, Control control)
        {
            tblFields.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, tblFields.RowCount);
            control.Dock = DockStyle.Fill;
            // RowCount grows with each call, so rows appear in the order AddField and AddRow are
            // called, and each label shares its control's row.
            tblFields.Controls.Add(control, 1, tblFields.RowCount++);
        }

        private void AddField(string caption, string name, int maxLength)
        {
            _fields[name] = new TextBox { Name = "txt" + name, MaxLength = maxLength };
            AddRow(caption, _fields[name]);
        }

        /// <summary>
        /// lblEdiVersion is replaced by the label AddRow made for the EDI Version row, so OnLoad
        /// hides that label along with its combo.
        /// </summary>
        private void InitializeComponent()
        {
            tblFields = new TableLayoutPanel();
            cboCompany = new ComboBox();
            cboState = new ComboBox();
            cboEntityType = new ComboBox();
            cboEdiVersion = new ComboBox();
            cboTP = new ComboBox();
            chkACK = new CheckBox();
            lblEdiVersion = new Label();
            btnNew = new Button();
            btnSetDefault = new Button();
            btnSave = new Button();
            btnClose = new Button();
            btnHelp = new Button();
            SuspendLayout();
            // 
            // tblFields
            // 
            tblFields.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tblFields.AutoScroll = true;
            tblFields.ColumnCount = 2;
            tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            tblFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblFields.Location = new System.Drawing.Point(12, 41);
            tblFields.Name = "tblFields";
            tblFields.Size = new System.Drawing.Size(460, 560);
            AddField("Company Name", "Name", 60);
            AddField("Address 1", "Address1", 55);
            AddField("Address 2", "Address2", 55);
            AddField("City", "City", 30);
            cboState.DropDownStyle = ComboBoxStyle.DropDownList;
            cboState.Name = "cboState";
            AddRow("State", cboState);
            AddField("Zip", "Zip", 5);
            AddField("Zip + 4", "Zip_4", 4);
            AddField("EIN", "EIN", 10);
            AddField("EDI Number", "EDINO", 15);
            AddField("Sender ID Qualifier", "SenderIDQualifier", 2);
            AddField("Sender ID", "SenderID", 15);
            AddField("File ID", "FileID", 15);
            AddField("Contact", "Contact", 60);
            AddField("Telephone", "Tel", 20);
            AddField("Ext", "Ext", 10);
            AddField("Fax", "Fax", 20);
            AddField("E-Mail", "Email", 80);
            AddField("Payor ID", "PayorID", 80);
            AddField("Plan ID", "PlanID", 80);
            AddField("Source Name", "SourceName", 60);
            AddField("Source ID Qualifier", "SourceIDQual", 2);
            AddField("Source ID", "SourceID", 80);
            cboEntityType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboEntityType.Name = "cboEntityType";
            AddRow("Entity Type", cboEntityType);
            cboTP.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTP.Items.AddRange(new object[] { "P", "T" });
            cboTP.Name = "cboTP";
            AddRow("Production / Test", cboTP);
            chkACK.Name = "chkACK";
            chkACK.Text = "Acknowledgment requested";
            AddRow("", chkACK);
            cboEdiVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            cboEdiVersion.Items.AddRange(new object[] { "5010", "4010" });
            cboEdiVersion.Name = "cboEdiVersion";
            AddRow("EDI Version", cboEdiVersion);
            lblEdiVersion = (Label)tblFields.GetControlFromPosition(0, tblFields.RowCount - 1);
            // 
            // cboCompany, btnNew, btnSetDefault
            // 
            cboCompany.DropDownStyle = ComboBoxStyle.DropDownList;
            cboCompany.Location = new System.Drawing.Point(12, 12);
            cboCompany.Name = "cboCompany";
            cboCompany.Size = new System.Drawing.Size(280, 21);
            cboCompany.SelectedIndexChanged += (sender, e) => { if (cboCompany.SelectedIndex >= 0) CboCompany_SelectedIndexChanged(sender, e); };
            btnNew.Location = new System.Drawing.Point(300, 11);
            btnNew.Name = "btnNew";
            btnNew.Text = "New";
            btnNew.Click += BtnNew_Click;
            btnSetDefault.Location = new System.Drawing.Point(380, 11);
            btnSetDefault.Name = "btnSetDefault";
            btnSetDefault.Size = new System.Drawing.Size(92, 23);
            btnSetDefault.Text = "Set Default";
            btnSetDefault.Click += BtnSetDefault_Click;
            // 
            // btnSave, btnClose, btnHelp
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Location = new System.Drawing.Point(316, 612);
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.Click += BtnSave_Click;
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(397, 612);
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnHelp.Location = new System.Drawing.Point(12, 612);
            btnHelp.Name = "btnHelp";
            btnHelp.Text = "Help";
            btnHelp.Click += (sender, e) => HelpBase.HelpAction(_helpPath)?.Invoke(this);
            // 
            // FrmCompanySetup
            // 
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(484, 647);
            Controls.Add(cboCompany);
            Controls.Add(btnNew);
            Controls.Add(btnSetDefault);
            Controls.Add(tblFields);
            Controls.Add(btnSave);
            Controls.Add(btnClose);
            Controls.Add(btnHelp);
            Name = "FrmCompanySetup";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Company Setup";
            ResumeLayout(false);
        }
    }
}
