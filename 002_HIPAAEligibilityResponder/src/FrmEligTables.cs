/*
 * Shows two database tables as header and detail: on load both are read once, and each change of
 * the selected header row filters the detail rows down to those linked to it. The table names come
 * from registry keys and the column names from the protected constructor, which derived forms
 * call. ShowStatus is an empty hook that derived forms may override, for example to show the row
 * count and clear it on close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;

namespace HIPAAEligibility
{
    /// <summary>
    /// Two stored tables, one above the other: the rows of the lower table are those whose link
    /// column holds the key of the row selected above. The table names come from the registry.
    /// </summary>
    public class FrmEligTables : Form
    {
        /// <summary>
        /// These are registry keys, not table names. Only the protected constructor sets these four
        /// fields, so the parameterless constructor leaves them null.
        /// </summary>
        private readonly string _headerTableKey;
        private readonly string _detailTableKey;
        private readonly string _headerKeyColumn;
        private readonly string _detailLinkColumn;
        private DataView _detailView;

        public FrmEligTables()
        {
            InitializeComponent();
        }

        protected FrmEligTables(string text, string headerTableKey, string detailTableKey, string headerKeyColumn, string detailLinkColumn)
            : this()
        {
            Text = text;
            _headerTableKey = headerTableKey;
            _detailTableKey = detailTableKey;
            _headerKeyColumn = headerKeyColumn;
            _detailLinkColumn = detailLinkColumn;
        }

        protected virtual void ShowStatus(string status)
        {
        }

        private void FrmEligTables_Load(object sender, EventArgs e)
        {
            var reg = RegistryEligibility.GetRegistryWrapper();
            string headerTable = reg.RegistryValue(_headerTableKey);
            string detailTable = reg.RegistryValue(_detailTableKey);
            if (string.IsNullOrEmpty(headerTable) || string.IsNullOrEmpty(detailTable))
            {
                HIPAAMessageBox.ShowWarning("Tables in database are not defined!", "");
                return;
            }
            var db = new DatabaseEligibility();
            try
            {
                // A false result returns early, but the finally block still closes the connection.
                if (!db.OpenDataConnection(false))
                    return;
                dgvHeader.DataSource = db.GetData("SELECT * FROM " + headerTable);
                // The detail grid is bound to the view rather than the table, so setting RowFilter
                // later changes the visible rows without another query.
                _detailView = db.GetData("SELECT * FROM " + detailTable).DefaultView;
                dgvDetail.DataSource = _detailView;
                ShowStatus(dgvHeader.Rows.Count + " rows in " + headerTable);
                // Binding the header grid above can raise SelectionChanged while _detailView is
                // still null, and the handler ignores that call. This call applies the first
                // filter once the view exists.
                DgvHeader_SelectionChanged(null, null);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, ex.GetType().ToString());
            }
            finally
            {
                db.CloseConnection();
            }
        }

        private void DgvHeader_SelectionChanged(object sender, EventArgs e)
        {
            // Before loading, or when the detail table has no link column, the view is left
            // unfiltered.
            if (_detailView == null || !_detailView.Table.Columns.Contains(_detailLinkColumn))
                return;
            string key = dgvHeader.CurrentRow == null ? "" : Convert.ToString(dgvHeader.CurrentRow.Cells[_headerKeyColumn].Value);
            // Both sides are compared as strings, so numeric and text keys match alike. Quotes are
            // doubled, so the key O'Brien becomes 'O''Brien'. With no current row the key is
            // empty, and only rows whose link value converts to an empty string stay.
            _detailView.RowFilter = "Convert(" + _detailLinkColumn + ", 'System.String') = '" + key.Replace("'", "''") + "'";
        }

        private void FrmEligTables_FormClosed(object sender, FormClosedEventArgs e)
        {
            ShowStatus("");
        }

        #region Designer
        private SplitContainer splitContainer1;
        protected DataGridView dgvHeader;
        protected DataGridView dgvDetail;
        private Button cmdClose;

        private static DataGridView NewGrid(string name)
        {
            return new DataGridView
            {
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                Dock = DockStyle.Fill,
                MultiSelect = false,
                Name = name,
                ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
        }

        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            dgvHeader = NewGrid("dgvHeader");
            dgvDetail = NewGrid("dgvDetail");
            cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            dgvHeader.SelectionChanged += DgvHeader_SelectionChanged;
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.Location = new Point(10, 10);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Size = new Size(860, 490);
            splitContainer1.SplitterDistance = 250;
            splitContainer1.Panel1.Controls.Add(dgvHeader);
            splitContainer1.Panel2.Controls.Add(dgvDetail);
            // 
            // cmdClose
            // 
            cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdClose.Location = new Point(770, 510);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(100, 30);
            cmdClose.Text = "Close";
            cmdClose.Click += (sender, e) => Close();
            // 
            // FrmEligTables
            // 
            CancelButton = cmdClose;
            ClientSize = new Size(880, 550);
            Controls.Add(splitContainer1);
            Controls.Add(cmdClose);
            Name = "FrmEligTables";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += FrmEligTables_Load;
            FormClosed += FrmEligTables_FormClosed;
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion Designer
    }
}
