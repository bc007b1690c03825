/*
 * Puts the usage report from LogUtil into a read-only box when the form is built; Close returns OK
 * and is the accept button, so Enter closes the form too.
 */
using System;
using System.Windows.Forms;
using HIPAABase;

namespace HIPAAUtilities
{
    /// <summary>
    /// Shows the usage statistics that LogUtil keeps: records processed in total and per month.
    /// </summary>
    public class FrmStats : Form
    {
        private readonly LogUtil _log;
        private readonly string _helpPath;
        private TextBox txtStats;
        private Button btnClose;
        private Button btnHelp;

        public FrmStats(LogUtil log, string helpPath = "")
        {
            InitializeComponent();
            _log = log;
            _helpPath = helpPath;
            btnHelp.Visible = !string.IsNullOrEmpty(helpPath);
            try
            {
                // On failure the error is logged and the box stays empty.
                txtStats.Text = LogUtil.UsageReport();
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        private void InitializeComponent()
        {
            txtStats = new TextBox();
            btnClose = new Button();
            btnHelp = new Button();
            SuspendLayout();
            // 
            // txtStats
            // 
            txtStats.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtStats.Location = new System.Drawing.Point(12, 12);
            txtStats.Multiline = true;
            txtStats.ReadOnly = true;
            txtStats.ScrollBars = ScrollBars.Vertical;
            txtStats.Size = new System.Drawing.Size(460, 300);
            txtStats.Name = "txtStats";
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Location = new System.Drawing.Point(397, 322);
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnHelp.Location = new System.Drawing.Point(12, 322);
            btnHelp.Name = "btnHelp";
            btnHelp.Text = "Help";
            btnHelp.Click += (sender, e) => HelpBase.HelpAction(_helpPath)?.Invoke(this);
            // 
            // FrmStats
            // 
            AcceptButton = btnClose;
            ClientSize = new System.Drawing.Size(484, 357);
            Controls.Add(txtStats);
            Controls.Add(btnClose);
            Controls.Add(btnHelp);
            Name = "FrmStats";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Statistics";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
