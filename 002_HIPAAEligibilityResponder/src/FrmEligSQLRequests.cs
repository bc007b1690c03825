using System;
using System.Drawing;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;
using HIPAAUtilities;

namespace HIPAAEligibility
{
    /// <summary>
    /// Lists the 270 requests stored in the request header table. The selected request is shown in
    /// the preview; the toolbar buttons are wired to the create-response provider.
    /// </summary>
    public class FrmEligSQLRequests : Form
    {
        private readonly Func<DatabaseEligibility, string, string, string, DynamicArray> _getRequest;
        internal DatabaseEligibility _db;
        internal string _headerTable;
        internal string _detailTable;
        private PrintForm270 _printForm;

        public event EventHandler<UpdateStatusEventArgs> UpdateStatusEvent;

        public FrmEligSQLRequests(Func<DatabaseEligibility, string, string, string, DynamicArray> getRequest)
        {
            InitializeComponent();
            _getRequest = getRequest;
            var reg = RegistryEligibility.GetRegistryWrapper();
            _headerTable = reg.RegistryValue("EligRequestHeader");
            _detailTable = reg.RegistryValue("EligRequestDetail");
            printPreview = new FrmHipaaPrintPreview(LogEligibility.Instance, reg, "", true, false)
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                ShowButtonClose = false,
                Dock = DockStyle.Fill
            };
            splitContainer1.Panel2.Controls.Add(printPreview);
            printPreview.Visible = true;
        }

        public void SetCreateResponseProvider(ICreateResponseFromDBProvider provider)
        {
            tsbCreateResponse.Click += provider.ToolStripBtnCreateResponse_Click;
            tsbViewFile.Click += provider.TsbViewFile_Click;
            tsbSendFile.Click += provider.TsbSendFile_Click;
            tsbViewReport.Click += provider.TsbViewReport_Click;
        }

        private void OnUpdateStatus(string status)
        {
            UpdateStatusEvent?.Invoke(this, new UpdateStatusEventArgs(status));
        }

        private void FrmEligSQLRequests_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_headerTable))
            {
                HIPAAMessageBox.ShowWarning("Tables in database are not defined!", "");
                return;
            }
            _db = new DatabaseEligibility();
            try
            {
                if (!_db.OpenDataConnection(false))
                    return;
                dgvRequests.DataSource = _db.GetData("SELECT * FROM " + _headerTable + " ORDER BY EligRequestID DESC");
                OnUpdateStatus(dgvRequests.Rows.Count + " stored requests");
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, ex.GetType().ToString());
            }
        }

        private void DgvRequests_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvRequests.CurrentRow == null || _db == null)
                return;
            try
            {
                txtID.Text = Convert.ToString(dgvRequests.CurrentRow.Cells["EligRequestID"].Value);
                string fileName = dgvRequests.Columns.Contains("FileName") ? Convert.ToString(dgvRequests.CurrentRow.Cells["FileName"].Value) : "";
                txtFilename.Text = string.IsNullOrEmpty(fileName) ? "Request" + txtID.Text : fileName;
                tsbViewReport.Visible = tsbViewFile.Visible = tsbSendFile.Visible = false;

                var request = _getRequest(_db, txtID.Text, _headerTable, _detailTable);
                _printForm = new PrintForm270(txtFilename.Text);
                _printForm.SetRecord(request, 1);
                printPreview.Document = new System.Drawing.Printing.PrintDocument();
                if (printPreview.Document != null)
                {
                    printPreview.Document.BeginPrint += _printForm.BeginPrint;
                    printPreview.Document.PrintPage += _printForm.PrintPage;
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void FrmEligSQLRequests_FormClosed(object sender, FormClosedEventArgs e)
        {
            _db?.CloseConnection();
            OnUpdateStatus("");
        }

        #region Designer
        private ToolStrip toolStrip1;
        private ToolStripButton tsbCreateResponse;
        internal ToolStripButton tsbViewFile;
        internal ToolStripButton tsbSendFile;
        internal ToolStripButton tsbViewReport;
        private SplitContainer splitContainer1;
        private DataGridView dgvRequests;
        private FrmHipaaPrintPreview printPreview;
        private Panel panelSelected;
        internal TextBox txtID;
        internal TextBox txtFilename;

        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            tsbCreateResponse = new ToolStripButton { Name = "tsbCreateResponse", Text = "Create Response" };
            tsbViewFile = new ToolStripButton { Name = "tsbViewFile", Text = "View File", Visible = false };
            tsbSendFile = new ToolStripButton { Name = "tsbSendFile", Text = "Send File", Visible = false };
            tsbViewReport = new ToolStripButton { Name = "tsbViewReport", Text = "View Report", Visible = false };
            splitContainer1 = new SplitContainer();
            dgvRequests = new DataGridView();
            panelSelected = new Panel();
            txtID = new TextBox();
            txtFilename = new TextBox();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvRequests).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbCreateResponse, tsbViewFile, tsbSendFile, tsbViewReport });
            toolStrip1.Name = "toolStrip1";
            // 
            // panelSelected
            // 
            panelSelected.Dock = DockStyle.Bottom;
            panelSelected.Height = 32;
            panelSelected.Controls.Add(new Label { AutoSize = true, Location = new Point(6, 9), Text = "Request ID" });
            panelSelected.Controls.Add(new Label { AutoSize = true, Location = new Point(176, 9), Text = "Response File" });
            txtID.Location = new Point(75, 5);
            txtID.Name = "txtID";
            txtID.ReadOnly = true;
            txtID.Size = new Size(90, 20);
            txtFilename.Location = new Point(260, 5);
            txtFilename.Name = "txtFilename";
            txtFilename.Size = new Size(200, 20);
            panelSelected.Controls.Add(txtID);
            panelSelected.Controls.Add(txtFilename);
            // 
            // dgvRequests
            // 
            dgvRequests.AllowUserToAddRows = false;
            dgvRequests.AllowUserToDeleteRows = false;
            dgvRequests.Dock = DockStyle.Fill;
            dgvRequests.MultiSelect = false;
            dgvRequests.Name = "dgvRequests";
            dgvRequests.ReadOnly = true;
            dgvRequests.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvRequests.SelectionChanged += DgvRequests_SelectionChanged;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(dgvRequests);
            splitContainer1.Panel1.Controls.Add(panelSelected);
            splitContainer1.SplitterDistance = 420;
            // 
            // FrmEligSQLRequests
            // 
            ClientSize = new Size(1000, 600);
            Controls.Add(splitContainer1);
            Controls.Add(toolStrip1);
            Name = "FrmEligSQLRequests";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Stored Eligibility Requests";
            Load += FrmEligSQLRequests_Load;
            FormClosed += FrmEligSQLRequests_FormClosed;
            splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvRequests).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion Designer
    }
}
