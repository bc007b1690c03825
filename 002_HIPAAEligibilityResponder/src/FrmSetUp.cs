/*
 * Edits the responder's registry settings: the 271 outbox, what is done with processed files, the
 * matching and verification checks, storing responses and logging. Load copies each value into its
 * control. Save checks the directories first, then writes every value and closes with OK. Any
 * exception is logged and leaves the form open. The Move option enables the moved-files directory
 * box and its browse button, which both start disabled.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder.Classes;
using HIPAAUtilities;

namespace HIPAAEligibilityResponder
{
    /// <summary>
    /// The "Options 270" settings: the outbox for 271 files, what happens to processed files, the
    /// member matching checks, storing responses and the log options.
    /// </summary>
    public class FrmSetUp : Form
    {
        /// <summary>
        /// Fetched once in the constructor and used by both Load and Save.
        /// </summary>
        private readonly RegistryEligResponder _reg;

        public FrmSetUp()
        {
            InitializeComponent();
            _reg = RegistryEligResponder.GetRegistryWrapper();
        }

        private void FrmSetUp_Load(object sender, EventArgs e)
        {
            try
            {
                txtOutbox.Text = _reg.RegistryValue("Outbox");
                txtProcessedFilesDir.Text = _reg.RegistryValue("ProcessedFilesDir");
                // The radio buttons are set from the registry. If Move ends up checked,
                // OptMove_CheckedChanged runs and enables the directory box.
                EdiCommands.SetProcessedFilesSettings(_reg, optDelete, optMove, optLeave);
                chkMatchGender.Checked = _reg.BooleanValue("MatchGender");
                chkVerifySource.Checked = _reg.BooleanValue("VerifySourceAgainstCompanySetuptable");
                chkStoreResponse.Checked = _reg.BooleanValue("StoreResponseToDB");
                chkLog.Checked = _reg.BooleanValue("Log270");
                chkRecordsOnlyInLog.Checked = _reg.BooleanValue("RecordsOnlyInLog");
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Both checks run before any value is written, so a failed check saves nothing and
                // keeps the form open with focus on the box at fault.
                if (!Directory.Exists(txtOutbox.Text))
                {
                    HIPAAMessageBox.ShowWarning("Outbox directory does not exist!", "");
                    txtOutbox.Focus();
                    return;
                }
                // The moved-files directory must exist only when Move is chosen; for Leave or
                // Delete it is not checked.
                if (optMove.Checked && !Directory.Exists(txtProcessedFilesDir.Text))
                {
                    HIPAAMessageBox.ShowWarning("Moved Files Directory does not exist!", "");
                    txtProcessedFilesDir.Focus();
                    return;
                }
                _reg["Outbox"] = txtOutbox.Text;
                // The directory text is stored whatever option is chosen, so a path entered
                // earlier is kept.
                _reg["ProcessedFilesDir"] = txtProcessedFilesDir.Text;
                // Only the Delete and Move buttons are passed. All three radio buttons share
                // grpProcessed, so at most one of them is checked.
                EdiCommands.SaveProcessedFilesSettings(_reg, optDelete, optMove);
                _reg["MatchGender"] = chkMatchGender.Checked;
                _reg["VerifySourceAgainstCompanySetuptable"] = chkVerifySource.Checked;
                _reg["StoreResponseToDB"] = chkStoreResponse.Checked;
                _reg["Log270"] = chkLog.Checked;
                _reg["RecordsOnlyInLog"] = chkRecordsOnlyInLog.Checked;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private static void Browse(TextBox textBox)
        {
            // The dialog opens at the current path, and the box changes only when the user
            // confirms with OK.
            using (var dialog = new FolderBrowserDialog { SelectedPath = textBox.Text })
                if (dialog.ShowDialog() == DialogResult.OK)
                    textBox.Text = dialog.SelectedPath;
        }

        private void OptMove_CheckedChanged(object sender, EventArgs e)
        {
            // Runs whenever Move becomes checked or unchecked, so choosing Leave or Delete
            // disables the box again.
            txtProcessedFilesDir.Enabled = btnBrowseProcessed.Enabled = optMove.Checked;
        }

        private void BtnHelp_Click(object sender, EventArgs e)
        {
            HelpBase.ShowHelp(this, "Configuring_Program_Options.htm");
        }

        #region Designer
        private TextBox txtOutbox;
        private Button btnBrowseOutbox;
        private GroupBox grpProcessed;
        private RadioButton optLeave;
        private RadioButton optMove;
        private RadioButton optDelete;
        private TextBox txtProcessedFilesDir;
        private Button btnBrowseProcessed;
        private CheckBox chkMatchGender;
        private CheckBox chkVerifySource;
        private CheckBox chkStoreResponse;
        private CheckBox chkLog;
        private CheckBox chkRecordsOnlyInLog;
        private Button btnHelp;
        private Button btnSave;
        private Button btnCancel;

        private CheckBox NewCheckBox(string name, string text, int y)
        {
            // Check boxes are stacked 25 pixels apart starting at y 135, just below the group box,
            // which ends at y 125.
            var chk = new CheckBox { AutoSize = true, Location = new Point(12, y), Name = name, Text = text };
            Controls.Add(chk);
            return chk;
        }

        private Button NewButton(Control parent, string name, string text, Point location, int width, EventHandler click)
        {
            var btn = new Button { Location = location, Name = name, Size = new Size(width, 28), Text = text };
            btn.Click += click;
            parent.Controls.Add(btn);
            return btn;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Controls.Add(new Label { AutoSize = true, Location = new Point(12, 15), Text = "Outbox (271 files)" });
            txtOutbox = new TextBox { Location = new Point(130, 12), Name = "txtOutbox", Size = new Size(300, 20) };
            Controls.Add(txtOutbox);
            btnBrowseOutbox = NewButton(this, "btnBrowseOutbox", "...", new Point(436, 8), 35, (s, e) => Browse(txtOutbox));
            // 
            // grpProcessed
            // 
            grpProcessed = new GroupBox { Location = new Point(12, 45), Name = "grpProcessed", Size = new Size(460, 80), Text = "Processed Files" };
            optLeave = new RadioButton { AutoSize = true, Location = new Point(10, 20), Name = "optLeave", Text = "Leave" };
            optMove = new RadioButton { AutoSize = true, Location = new Point(90, 20), Name = "optMove", Text = "Move" };
            optDelete = new RadioButton { AutoSize = true, Location = new Point(170, 20), Name = "optDelete", Text = "Delete" };
            optMove.CheckedChanged += OptMove_CheckedChanged;
            txtProcessedFilesDir = new TextBox { Enabled = false, Location = new Point(10, 48), Name = "txtProcessedFilesDir", Size = new Size(400, 20) };
            grpProcessed.Controls.AddRange(new Control[] { optLeave, optMove, optDelete, txtProcessedFilesDir });
            btnBrowseProcessed = NewButton(grpProcessed, "btnBrowseProcessed", "...", new Point(416, 44), 35, (s, e) => Browse(txtProcessedFilesDir));
            btnBrowseProcessed.Enabled = false;
            Controls.Add(grpProcessed);
            chkMatchGender = NewCheckBox("chkMatchGender", "Match the member's gender", 135);
            chkVerifySource = NewCheckBox("chkVerifySource", "Verify the source against the Company Setup table", 160);
            chkStoreResponse = NewCheckBox("chkStoreResponse", "Store responses in the database", 185);
            chkLog = NewCheckBox("chkLog", "Write the daily log", 210);
            chkRecordsOnlyInLog = NewCheckBox("chkRecordsOnlyInLog", "Only records in the log", 235);
            btnHelp = NewButton(this, "btnHelp", "&Help", new Point(12, 270), 100, BtnHelp_Click);
            btnSave = NewButton(this, "btnSave", "Save", new Point(266, 270), 100, BtnSave_Click);
            btnCancel = NewButton(this, "btnCancel", "Cancel", new Point(372, 270), 100, (s, e) => Close());
            // 
            // FrmSetUp
            // 
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(485, 310);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSetUp";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Application Setup";
            Load += FrmSetUp_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion Designer
    }
}
