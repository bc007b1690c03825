/*
 * Resizable read-only text window; callers set the text of the public txtProcessResults box
 * directly.
 */
using System.Windows.Forms;

namespace HIPAAUtilities
{
    /// <summary>
    /// Window with the read-only text of the process results.
    /// </summary>
    public class FrmProcessResults : Form
    {
        public TextBox txtProcessResults;

        public FrmProcessResults()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtProcessResults = new TextBox();
            SuspendLayout();
            // 
            // txtProcessResults
            // 
            txtProcessResults.Dock = DockStyle.Fill;
            txtProcessResults.Multiline = true;
            txtProcessResults.ReadOnly = true;
            txtProcessResults.ScrollBars = ScrollBars.Both;
            txtProcessResults.Name = "txtProcessResults";
            // 
            // FrmProcessResults
            // 
            ClientSize = new System.Drawing.Size(640, 400);
            Controls.Add(txtProcessResults);
            Name = "FrmProcessResults";
            Text = "Process Results";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
