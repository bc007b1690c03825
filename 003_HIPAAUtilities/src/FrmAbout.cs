/*
 * Fixed About dialog whose label lists the running application's product name, version and company
 * name on three lines, read from Application properties; OK closes it.
 */
using System.Windows.Forms;

namespace HIPAAUtilities
{
    /// <summary>
    /// Name, version and maker of the running program.
    /// </summary>
    public class FrmAbout : Form
    {
        private Label lblProduct;
        private Button btnOk;

        public FrmAbout()
        {
            InitializeComponent();
            lblProduct.Text = Application.ProductName + System.Environment.NewLine
                + "Version " + Application.ProductVersion + System.Environment.NewLine
                + Application.CompanyName;
        }

        private void InitializeComponent()
        {
            lblProduct = new Label();
            btnOk = new Button();
            SuspendLayout();
            // 
            // lblProduct
            // 
            lblProduct.Location = new System.Drawing.Point(12, 12);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new System.Drawing.Size(320, 80);
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(257, 100);
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            // 
            // FrmAbout
            // 
            AcceptButton = btnOk;
            ClientSize = new System.Drawing.Size(344, 135);
            Controls.Add(lblProduct);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmAbout";
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
            ResumeLayout(false);
        }
    }
}
