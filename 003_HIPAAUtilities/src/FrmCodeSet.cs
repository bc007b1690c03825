/*
 * Loads the whole code-set XML file into a DataSet, binds one table to the grid and lets the user
 * edit it in place. Save commits pending edits, writes every table back to the same file, and
 * tells listeners through CodesetIsUpdated before closing with OK. A missing table or an
 * unreadable file leaves the grid empty and Save disabled.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using HIPAABase;
using HIPAABase.Messages;

namespace HIPAAUtilities
{
    /// <summary>
    /// Edits one code set (one table) of the code-set file that DictionariesUtil loaded. Save writes
    /// the whole file back and raises CodesetIsUpdated.
    /// </summary>
    public class FrmCodeSet : Form
    {
        private readonly string _codeSetName;
        private readonly string _helpPath;
        private readonly string _fileName;
        private readonly DataSet _codeSets = new DataSet();

        private DataGridView dgvCodes;
        private Button btnSave;
        private Button btnClose;
        private Button btnHelp;

        public event EventHandler CodesetIsUpdated;

        public FrmCodeSet(string codeSetName, string menuName, string helpPath)
        {
            InitializeComponent();
            _codeSetName = codeSetName;
            _helpPath = helpPath;
            Text = "Code Set: " + menuName;
            btnHelp.Visible = !string.IsNullOrEmpty(helpPath);

            // DictionariesUtil keeps the folder until a file is loaded and the full file name after.
            _fileName = File.Exists(DictionariesUtil.filePath) ? DictionariesUtil.filePath : DictionariesUtil.filePath + DictionariesUtil.fileName;
            try
            {
                _codeSets.ReadXml(_fileName);
                if (!_codeSets.Tables.Contains(codeSetName))
                {
                    HIPAAMessageBox.ShowWarning("Dictionary " + codeSetName + " not found!", "");
                    btnSave.Enabled = false;
                    return;
                }
                // The grid edits the DataTable directly, so nothing reaches the file until Save.
                dgvCodes.DataSource = _codeSets.Tables[codeSetName];
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError("Can't read " + _fileName + Environment.NewLine + ex.Message, "");
                btnSave.Enabled = false;
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                dgvCodes.EndEdit();
                // EndEdit commits the cell and EndCurrentEdit pushes the current row's pending
                // change into the table; without both, the last edit could be left out of
                // WriteXml.
                BindingContext[_codeSets.Tables[_codeSetName]].EndCurrentEdit();
                _codeSets.WriteXml(_fileName);
                // Rows are marked unchanged only after the write succeeds; on a write error the
                // event is not raised and the form stays open.
                _codeSets.AcceptChanges();
                CodesetIsUpdated?.Invoke(this, EventArgs.Empty);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError("Can't save " + _fileName + Environment.NewLine + ex.Message, "");
            }
        }

        private void InitializeComponent()
        {
            dgvCodes = new DataGridView();
            btnSave = new Button();
            btnClose = new Button();
            btnHelp = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvCodes).BeginInit();
            SuspendLayout();
            // 
            // dgvCodes
            // 
            dgvCodes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvCodes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvCodes.Location = new System.Drawing.Point(12, 12);
            dgvCodes.Name = "dgvCodes";
            dgvCodes.Size = new System.Drawing.Size(560, 400);
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Location = new System.Drawing.Point(416, 422);
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            btnSave.Click += BtnSave_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(497, 422);
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnHelp.Location = new System.Drawing.Point(12, 422);
            btnHelp.Name = "btnHelp";
            btnHelp.Text = "Help";
            btnHelp.Click += (sender, e) => HelpBase.HelpAction(_helpPath)?.Invoke(this);
            // 
            // FrmCodeSet
            // 
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(584, 457);
            Controls.Add(dgvCodes);
            Controls.Add(btnSave);
            Controls.Add(btnClose);
            Controls.Add(btnHelp);
            Name = "FrmCodeSet";
            StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)dgvCodes).EndInit();
            ResumeLayout(false);
        }
    }
}
