using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EDI_Exchange
{
    public partial class frmSelectTradingPartner
    {
        private IContainer components;
        private GroupBox groupBox1;
        private ListBox lstTP;
        private BindingSource bindingSourceTP;
        private DataSet dataSet1;
        private BindingSource bindingSourceTPID;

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
            components = new Container();
            groupBox1 = new GroupBox();
            lstTP = new ListBox();
            bindingSourceTP = new BindingSource(components);
            dataSet1 = new DataSet();
            bindingSourceTPID = new BindingSource(components);
            groupBox1.SuspendLayout();
            ((ISupportInitialize)bindingSourceTP).BeginInit();
            ((ISupportInitialize)dataSet1).BeginInit();
            ((ISupportInitialize)bindingSourceTPID).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lstTP);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox1.Location = new Point(7, 7);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(3, 7, 3, 3);
            groupBox1.Size = new Size(260, 516);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "List of Trading Partner";
            // 
            // lstTP
            // 
            lstTP.Dock = DockStyle.Fill;
            lstTP.FormattingEnabled = true;
            lstTP.Location = new Point(3, 20);
            lstTP.Name = "lstTP";
            lstTP.Size = new Size(254, 493);
            lstTP.TabIndex = 0;
            lstTP.DoubleClick += new System.EventHandler(LstTP_DoubleClick);
            lstTP.KeyDown += new KeyEventHandler(LstTP_KeyDown);
            // 
            // dataSet1
            // 
            dataSet1.DataSetName = "NewDataSet";
            // 
            // frmSelectTradingPartner
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new Size(274, 530);
            Controls.Add(groupBox1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSelectTradingPartner";
            Padding = new Padding(7);
            ShowIcon = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Trading Partner";
            FormClosing += new FormClosingEventHandler(FrmChooseTradingPartner_FormClosing);
            Load += new System.EventHandler(TradingPartner_Load);
            groupBox1.ResumeLayout(false);
            ((ISupportInitialize)bindingSourceTP).EndInit();
            ((ISupportInitialize)dataSet1).EndInit();
            ((ISupportInitialize)bindingSourceTPID).EndInit();
            ResumeLayout(false);
        }
    }
}
