/*
 * Shows field errors passed in through the write-only TextError property and reports the user's
 * choice through UncheckFields, which the caller reads after the dialog closes. Help opens the
 * topic given to the constructor in the help file given with it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HIPAA999Master
{
    /// <summary>
    /// Lists the fields that failed the field test. "Uncheck Fields" asks the caller to uncheck
    /// them and count the test as passed.
    /// </summary>
    public class FrmSQLErrors : Form
    {
        private readonly string _helpPath;
        private readonly string _topic;

        public FrmSQLErrors(string helpPath, string topic)
        {
            InitializeComponent();
            _helpPath = helpPath;
            _topic = topic;
        }

        public string TextError
        {
            set { txtErrors.Text = value; }
        }

        /// <summary>
        /// Stays false unless Uncheck Fields closed the form; Enter and Escape both map to the
        /// Close button, so they leave it false.
        /// </summary>
        public bool UncheckFields { get; private set; }

        private void CmdUncheck_Click(object sender, EventArgs e)
        {
            UncheckFields = true;
            Close();
        }

        private void CmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void CmdHelp_Click(object sender, EventArgs e)
        {
            // Uses the path and topic exactly as passed; nothing here checks that the file or
            // topic exists.
            Help.ShowHelp(this, _helpPath, HelpNavigator.Topic, _topic);
        }

        #region Designer
        private TextBox txtErrors;
        private Button cmdUncheck;
        private Button cmdClose;
        private Button cmdHelp;

        private void InitializeComponent()
        {
            txtErrors = new TextBox();
            cmdUncheck = new Button();
            cmdClose = new Button();
            cmdHelp = new Button();
            SuspendLayout();
            // 
            // txtErrors
            // 
            txtErrors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtErrors.Location = new Point(10, 10);
            txtErrors.Multiline = true;
            txtErrors.Name = "txtErrors";
            txtErrors.ReadOnly = true;
            txtErrors.ScrollBars = ScrollBars.Both;
            txtErrors.Size = new Size(520, 300);
            txtErrors.TabIndex = 0;
            // 
            // cmdUncheck
            // 
            cmdUncheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdUncheck.Location = new Point(290, 320);
            cmdUncheck.Name = "cmdUncheck";
            cmdUncheck.Size = new Size(130, 30);
            cmdUncheck.TabIndex = 1;
            cmdUncheck.Text = "Uncheck Fields";
            cmdUncheck.Click += CmdUncheck_Click;
            // 
            // cmdClose
            // 
            cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdClose.Location = new Point(430, 320);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(100, 30);
            cmdClose.TabIndex = 2;
            cmdClose.Text = "Close";
            cmdClose.Click += CmdClose_Click;
            // 
            // cmdHelp
            // 
            cmdHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdHelp.Location = new Point(10, 320);
            cmdHelp.Name = "cmdHelp";
            cmdHelp.Size = new Size(100, 30);
            cmdHelp.TabIndex = 3;
            cmdHelp.Text = "&Help";
            cmdHelp.Click += CmdHelp_Click;
            // 
            // FrmSQLErrors
            // 
            AcceptButton = cmdClose;
            CancelButton = cmdClose;
            ClientSize = new Size(540, 360);
            Controls.Add(txtErrors);
            Controls.Add(cmdUncheck);
            Controls.Add(cmdClose);
            Controls.Add(cmdHelp);
            Name = "FrmSQLErrors";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Field Errors";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion Designer
    }
}
