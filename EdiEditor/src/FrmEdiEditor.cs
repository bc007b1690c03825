/*
 * A Windows Forms editor for one EDI file. The constructor loads the file when it exists, the
 * toolbar opens, saves and saves under a new name through OpenFile and SaveFile, and closing the
 * form asks whether to save unsaved edits. _fileName and the title follow the last file loaded or
 * saved. txtEdi.Modified marks unsaved edits and is reset after each load or save that succeeds,
 * and the closing handler reads it to tell whether a save went through.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HipaaCustomControls;

namespace EdiEditor
{
    /// <summary>
    /// Modeless editor for one EDI file: shows it coloured by the scheme, lets the user edit it and
    /// save it, save it under another name or open another file.
    /// </summary>
    public class FrmEdiEditor : Form
    {
        private readonly Action<Control> _help;
        private readonly Action<Control> _helpScreenCaller;
        private string _fileName;

        private EdiTextBox txtEdi;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbOpen;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbSaveAs;
        private ToolStripButton tsbReportIssue;
        private ToolStripButton tsbHelp;

        public FrmEdiEditor(string fileName, string shortFileName, string scheme, Action<Control> help, Action<Control> helpScreenCaller)
        {
            InitializeComponent();
            _help = help;
            _helpScreenCaller = helpScreenCaller;
            // The Help and Report an Issue buttons show only when their callback is given, so a
            // null callback is never reached through a click.
            tsbHelp.Visible = help != null;
            tsbReportIssue.Visible = helpScreenCaller != null;
            txtEdi.SetColorSchema(scheme);
            // An empty or missing path leaves the editor with no file name, so the first Save goes
            // through Save As.
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                OpenFile(fileName);
        }

        private void OpenFile(string fileName)
        {
            txtEdi.LoadFile(fileName);
            txtEdi.Modified = false;
            _fileName = fileName;
            Text = "EDI Editor - " + Path.GetFileName(fileName);
        }

        /// <summary>
        /// On failure this shows the message and returns false, and Modified stays true, which
        /// FrmEdiEditor_FormClosing uses to keep the form open.
        /// </summary>
        private bool SaveFile(string fileName)
        {
            try
            {
                txtEdi.SaveFile(fileName);
                txtEdi.Modified = false;
                _fileName = fileName;
                Text = "EDI Editor - " + Path.GetFileName(fileName);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void TsbOpen_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "All Files (*.*)|*.*|EDI files (*.edi)|*.edi" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    OpenFile(dialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void TsbSave_Click(object sender, EventArgs e)
        {
            // With no file loaded or saved yet, Save falls back to Save As.
            if (string.IsNullOrEmpty(_fileName))
                TsbSaveAs_Click(sender, e);
            else
                SaveFile(_fileName);
        }

        private void TsbSaveAs_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "All Files (*.*)|*.*|EDI files (*.edi)|*.edi", FileName = _fileName ?? "" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveFile(dialog.FileName);
            }
        }

        private void FrmEdiEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!txtEdi.Modified)
                return;
            var answer = MessageBox.Show(this, "Save changes?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
                e.Cancel = true;
            else if (answer == DialogResult.Yes)
            {
                TsbSave_Click(sender, e);
                // Save or Save As may have failed or been cancelled; Modified is then still true
                // and the close is cancelled.
                e.Cancel = txtEdi.Modified;
            }
        }

        private void InitializeComponent()
        {
            txtEdi = new EdiTextBox();
            toolStrip1 = new ToolStrip();
            tsbOpen = new ToolStripButton();
            tsbSave = new ToolStripButton();
            tsbSaveAs = new ToolStripButton();
            tsbReportIssue = new ToolStripButton();
            tsbHelp = new ToolStripButton();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbOpen, tsbSave, tsbSaveAs, tsbReportIssue, tsbHelp });
            toolStrip1.Name = "toolStrip1";
            tsbOpen.Name = "tsbOpen";
            tsbOpen.Text = "Open";
            tsbOpen.Click += TsbOpen_Click;
            tsbSave.Name = "tsbSave";
            tsbSave.Text = "Save";
            tsbSave.Click += TsbSave_Click;
            tsbSaveAs.Name = "tsbSaveAs";
            tsbSaveAs.Text = "Save As";
            tsbSaveAs.Click += TsbSaveAs_Click;
            tsbReportIssue.Name = "tsbReportIssue";
            tsbReportIssue.Text = "Report an Issue";
            tsbReportIssue.Click += (sender, e) => _helpScreenCaller(this);
            tsbHelp.Name = "tsbHelp";
            tsbHelp.Text = "Help";
            tsbHelp.Click += (sender, e) => _help(this);
            // 
            // txtEdi
            // 
            txtEdi.Dock = DockStyle.Fill;
            txtEdi.Name = "txtEdi";
            // 
            // FrmEdiEditor
            // 
            ClientSize = new System.Drawing.Size(800, 600);
            Controls.Add(txtEdi);
            Controls.Add(toolStrip1);
            Name = "FrmEdiEditor";
            Text = "EDI Editor";
            FormClosing += FrmEdiEditor_FormClosing;
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
