using System.Drawing;
using System.Windows.Forms;
using HIPAAUtilities;

namespace HIPAAEligibilityResponder
{
    /// <summary>
    /// Which 270 element goes into which field of the request tables, read from the mapping file
    /// shipped in the Mappings folder.
    /// </summary>
    public class Frm270FieldMappings : Form
    {
        public Frm270FieldMappings()
        {
            InitializeComponent();
            lvwMappings.LoadMapping("270FieldMappings.txt");
        }

        #region Designer
        private ListView lvwMappings;
        private Button cmdClose;

        private void InitializeComponent()
        {
            lvwMappings = new ListView();
            cmdClose = new Button();
            SuspendLayout();
            // 
            // lvwMappings
            // 
            lvwMappings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvwMappings.FullRowSelect = true;
            lvwMappings.Location = new Point(10, 10);
            lvwMappings.Name = "lvwMappings";
            lvwMappings.Size = new Size(700, 440);
            // 
            // cmdClose
            // 
            cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdClose.Location = new Point(610, 460);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(100, 30);
            cmdClose.Text = "Close";
            cmdClose.Click += (sender, e) => Close();
            // 
            // Frm270FieldMappings
            // 
            CancelButton = cmdClose;
            ClientSize = new Size(720, 500);
            Controls.Add(lvwMappings);
            Controls.Add(cmdClose);
            Name = "Frm270FieldMappings";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Fields Mapping";
            ResumeLayout(false);
        }
        #endregion Designer
    }
}
