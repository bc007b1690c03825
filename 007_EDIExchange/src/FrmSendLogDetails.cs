/*
 * Shows a DataTable in a grid with fixed widths for its first five columns; the constructor needs
 * at least five columns, because indexing a missing column throws.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace EDI_Exchange
{
    public class FrmSendLogDetails : Form
    {
        private IContainer components;
        private DataGridView dataGridView1;

        public FrmSendLogDetails(DataTable details)
        {
            InitializeComponent();
            dataGridView1.DataSource = details;
            // The first column is set to its minimum width; the next four get fixed pixel widths.
            dataGridView1.Columns[0].Width = dataGridView1.Columns[0].MinimumWidth;
            dataGridView1.Columns[1].Width = 55;
            dataGridView1.Columns[2].Width = 85;
            dataGridView1.Columns[3].Width = 30;
            dataGridView1.Columns[4].Width = 980;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dataGridView1 = new DataGridView();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // 
            // dataGridView1
            // 
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Location = new Point(4, 6);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(1225, 603);
            dataGridView1.TabIndex = 0;
            // 
            // FrmSendLogDetails
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new Size(1232, 613);
            Controls.Add(dataGridView1);
            Name = "FrmSendLogDetails";
            Text = "FrmSendLogDetails";
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
