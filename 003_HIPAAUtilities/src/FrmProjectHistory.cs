/*
 * Loads ProjectHistory.txt from the program's startup folder into a read-only box once, when the
 * form is built; without the file a fixed notice shows instead.
 */
using System.IO;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    /// <summary>
    /// Shows the program's version history, the ProjectHistory.txt beside the program.
    /// </summary>
    public class FrmProjectHistory : Form
    {
        private TextBox txtHistory;

        public FrmProjectHistory()
        {
            InitializeComponent();
            string fileName = Path.Combine(Application.StartupPath, "ProjectHistory.txt");
            txtHistory.Text = File.Exists(fileName) ? File.ReadAllText(fileName) : "No project history is available.";
        }

        private void InitializeComponent()
        {
            txtHistory = new TextBox();
            SuspendLayout();
            // 
            // txtHistory
            // 
            txtHistory.Dock = DockStyle.Fill;
            txtHistory.Multiline = true;
            txtHistory.ReadOnly = true;
            txtHistory.ScrollBars = ScrollBars.Vertical;
            txtHistory.Name = "txtHistory";
            // 
            // FrmProjectHistory
            // 
            ClientSize = new System.Drawing.Size(600, 450);
            Controls.Add(txtHistory);
            Name = "FrmProjectHistory";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Project History";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
