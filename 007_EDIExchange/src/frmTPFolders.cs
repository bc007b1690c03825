/*
 * The constructor loads the stored string into the grid; inbox strings are parsed by
 * FillInboxFolders. BtnOK_Click rebuilds the string from the grid rows. Test Folder hands the
 * selected row's folder to the caller's checkDirectory delegate. In outbox mode the file-type
 * column is hidden and only the folder text counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HIPAABase.Messages;

namespace EDI_Exchange
{
    /// <summary>
    /// Edits a trading partner's remote FTP folders. The inbox holds one folder per file type,
    /// stored as "835|folder1/folder2;834|folder834" (SendFile looks a type up by its "type|"
    /// entry); the outbox is a plain list "folder1;folder2" that FtpScanner checks one by one.
    /// FolderSettings keeps the value handed in until OK is pressed.
    /// </summary>
    public class frmTPFolders : Form
    {
        /// <summary>
        /// Chooses between the plain outbox list and the typed inbox format for both reading and
        /// writing.
        /// </summary>
        private readonly bool _isOutbox;
        /// <summary>
        /// Called with the selected folder text only; what the check shows is up to the caller.
        /// </summary>
        private readonly Func<string, bool> _checkDirectory;

        private IContainer components;
        private DataGridView dgvFolders;
        private DataGridViewTextBoxColumn colFileTypes;
        private DataGridViewTextBoxColumn colFolder;
        private Label lblHint;
        private Button btnTest;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// A null value handed in becomes "", and the property changes only when OK passes
        /// validation.
        /// </summary>
        public string FolderSettings { get; private set; }

        public frmTPFolders(bool isOutbox, string folderSettings, Func<string, bool> checkDirectory)
        {
            InitializeComponent();
            _isOutbox = isOutbox;
            _checkDirectory = checkDirectory;
            FolderSettings = folderSettings ?? "";
            if (_isOutbox)
            {
                Text = "Trading Partner's FTP Outbox Folders";
                lblHint.Text = "Remote folders that are checked for files to download.";
                colFileTypes.Visible = false;
                // Blank entries are skipped. The rest are shown untrimmed.
                foreach (string folder in FolderSettings.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)))
                {
                    dgvFolders.Rows.Add("", folder);
                }
            }
            else
            {
                FillInboxFolders();
            }
        }

        /// <summary>
        /// Types standing alone before a "type|folder" entry share its folder, so
        /// "835;834|in" gives one row "835,834" with the folder "in".
        /// </summary>
        private void FillInboxFolders()
        {
            // Types still waiting for a folder. Type-only entries after the last "type|folder"
            // entry produce no row.
            var types = new List<string>();
            foreach (string entry in FolderSettings.Split(';').Where(f => !string.IsNullOrWhiteSpace(f)))
            {
                int pos = entry.IndexOf('|');
                if (pos < 0)
                {
                    types.Add(entry.Trim());
                    continue;
                }
                types.Add(entry.Substring(0, pos).Trim());
                // Rows with the same folder are not merged: "835|in;837|in" gives two rows, each
                // with the folder "in".
                dgvFolders.Rows.Add(string.Join(",", types), entry.Substring(pos + 1));
                types.Clear();
            }
        }

        private static string CellText(DataGridViewRow row, DataGridViewColumn column)
        {
            // Convert.ToString turns a null cell value, as in a freshly added row, into "".
            return Convert.ToString(row.Cells[column.Index].Value).Trim();
        }

        private void BtnTest_Click(object sender, EventArgs e)
        {
            // With no current row, the empty folder triggers the warning below.
            string folder = dgvFolders.CurrentRow == null ? "" : CellText(dgvFolders.CurrentRow, colFolder);
            if (folder.Length == 0)
            {
                HIPAAMessageBox.ShowWarning("Please select a folder first.");
                return;
            }
            _checkDirectory(folder);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            var entries = new List<string>();
            // Skips the grid's placeholder row for new entries.
            foreach (DataGridViewRow row in dgvFolders.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
            {
                // Leading and trailing slashes are dropped, so "/in/835/" is stored as "in/835".
                string folder = CellText(row, colFolder).Trim('/');
                if (_isOutbox)
                {
                    if (folder.Length > 0)
                    {
                        entries.Add(folder);
                    }
                    continue;
                }
                // Types may be separated by commas, semicolons or spaces: "835, 837" yields 835
                // and 837.
                string[] types = CellText(row, colFileTypes).Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Rows with neither a folder nor types are ignored rather than rejected.
                if (folder.Length == 0 && types.Length == 0)
                {
                    continue;
                }
                // A half-filled row moves focus to its empty cell and returns. The dialog stays
                // open and FolderSettings is unchanged.
                if (folder.Length == 0 || types.Length == 0)
                {
                    dgvFolders.CurrentCell = row.Cells[folder.Length == 0 ? colFolder.Index : colFileTypes.Index];
                    HIPAAMessageBox.ShowWarning("Each folder needs its file types (e.g. 835,837) and each file type a folder.");
                    return;
                }
                // Writes one entry per type, so types "835,837" with folder "in" become
                // "835|in;837|in".
                entries.AddRange(types.Select(type => type + "|" + folder));
            }
            FolderSettings = string.Join(";", entries);
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is btnOK, so Enter runs the same validation as clicking OK.
        /// </summary>
        private void InitializeComponent()
        {
            dgvFolders = new DataGridView();
            colFileTypes = new DataGridViewTextBoxColumn();
            colFolder = new DataGridViewTextBoxColumn();
            lblHint = new Label();
            btnTest = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            ((ISupportInitialize)dgvFolders).BeginInit();
            SuspendLayout();
            // 
            // dgvFolders
            // 
            dgvFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvFolders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFolders.Columns.AddRange(new DataGridViewColumn[] { colFileTypes, colFolder });
            dgvFolders.Location = new Point(12, 36);
            dgvFolders.MultiSelect = false;
            dgvFolders.Name = "dgvFolders";
            dgvFolders.RowHeadersWidth = 24;
            dgvFolders.Size = new Size(456, 210);
            dgvFolders.TabIndex = 0;
            // 
            // colFileTypes
            // 
            colFileTypes.HeaderText = "File Types";
            colFileTypes.Name = "colFileTypes";
            colFileTypes.Width = 130;
            // 
            // colFolder
            // 
            colFolder.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colFolder.HeaderText = "Folder";
            colFolder.Name = "colFolder";
            // 
            // lblHint
            // 
            lblHint.Location = new Point(12, 9);
            lblHint.Name = "lblHint";
            lblHint.Size = new Size(456, 24);
            lblHint.TabIndex = 4;
            lblHint.Text = "Remote folders that receive files of the given types (e.g. 835,837).";
            // 
            // btnTest
            // 
            btnTest.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnTest.Location = new Point(12, 256);
            btnTest.Name = "btnTest";
            btnTest.Size = new Size(100, 28);
            btnTest.TabIndex = 1;
            btnTest.Text = "Test Folder";
            btnTest.UseVisualStyleBackColor = true;
            btnTest.Click += BtnTest_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Location = new Point(282, 256);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(90, 28);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += BtnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(378, 256);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(90, 28);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmTPFolders
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = btnCancel;
            ClientSize = new Size(480, 296);
            Controls.Add(dgvFolders);
            Controls.Add(lblHint);
            Controls.Add(btnTest);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            MinimizeBox = false;
            Name = "frmTPFolders";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Trading Partner's FTP Inbox Folders";
            ((ISupportInitialize)dgvFolders).EndInit();
            ResumeLayout(false);
        }
    }
}
