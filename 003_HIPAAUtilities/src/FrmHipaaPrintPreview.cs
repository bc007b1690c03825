/*
 * Previews a PrintDocument in a PrintPreviewControl and drives it from a toolbar with print, zoom,
 * page back and forth, help and close buttons. The constructor decides which buttons show. The
 * Document setter refuses a document when no printer is installed, so the print handler first
 * checks Document for null. Printing goes to the printer named in the registry value PrinterName
 * when that is set. Next, Stop and Close all end the form through CloseWith, so a caller reading
 * DialogResult can tell OK, Abort and Cancel apart.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using HIPAABase;
using HIPAABase.Messages;

namespace HIPAAUtilities
{
    /// <summary>
    /// Print preview of one document with print, zoom and page buttons. With the Next button shown,
    /// Next closes it with OK (go on with the next record) and Stop with Abort. It can also be
    /// embedded in another form (TopLevel = false).
    /// </summary>
    public class FrmHipaaPrintPreview : Form
    {
        private readonly LogUtil _log;
        private readonly RegistryUtil _reg;
        private readonly string _helpPath;

        private PrintPreviewControl previewControl;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbPrint;
        private ToolStripComboBox cboZoom;
        private ToolStripButton tsbPrevPage;
        private ToolStripButton tsbNextPage;
        private ToolStripButton tsbNext;
        private ToolStripButton tsbStop;
        private ToolStripButton tsbClose;
        private ToolStripButton tsbHelp;

        /// <summary>
        /// Default form: print button shown, Next and Stop hidden, no help button.
        /// </summary>
        public FrmHipaaPrintPreview(LogUtil log, RegistryUtil reg) : this(log, reg, "", true, false)
        {
        }

        public FrmHipaaPrintPreview(LogUtil log, RegistryUtil reg, string helpPath, bool showPrintButton, bool showNextButton)
        {
            InitializeComponent();
            _log = log;
            _reg = reg;
            _helpPath = helpPath;
            tsbPrint.Visible = showPrintButton;
            tsbNext.Visible = showNextButton;
            tsbStop.Visible = showNextButton;
            tsbHelp.Visible = !string.IsNullOrEmpty(helpPath);
            // Only warns; the form still opens, and Document stays null from then on.
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                HIPAAMessageBox.ShowWarning("No printers installed!", string.Empty);
            }
        }

        /// <summary>
        /// Stays null while no printer is installed, because nothing can be previewed then.
        /// </summary>
        public PrintDocument Document
        {
            get { return previewControl.Document; }
            set { previewControl.Document = PrinterSettings.InstalledPrinters.Count == 0 ? null : value; }
        }

        public bool ShowButtonClose
        {
            get { return tsbClose.Visible; }
            set { tsbClose.Visible = value; }
        }

        public double Zoom
        {
            get { return previewControl.Zoom; }
            set { previewControl.Zoom = value; }
        }

        private void TsbPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (Document == null)
                {
                    return;
                }
                // An empty or missing registry value keeps the document's own printer settings.
                string printerName = _reg == null ? "" : _reg.RegistryValue("PrinterName");
                if (!string.IsNullOrEmpty(printerName))
                {
                    Document.PrinterSettings.PrinterName = printerName;
                }
                Document.Print();
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        private void CboZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboZoom.SelectedIndex == 0)
            {
                previewControl.AutoZoom = true;
                return;
            }
            // Other entries are percent strings, so "150%" trims to 150 and gives a zoom of 1.5.
            Zoom = int.Parse(cboZoom.Text.TrimEnd('%')) / 100.0;
        }

        private void TsbPrevPage_Click(object sender, EventArgs e)
        {
            // Keeps the start page from going below the first page, index 0.
            if (previewControl.StartPage > 0)
            {
                previewControl.StartPage--;
            }
        }

        private void TsbNextPage_Click(object sender, EventArgs e)
        {
            previewControl.StartPage++;
        }

        /// <summary>
        /// Close is called as well because setting DialogResult alone does not close a form shown
        /// modelessly.
        /// </summary>
        private void CloseWith(DialogResult result)
        {
            DialogResult = result;
            Close();
        }

        private void TsbHelp_Click(object sender, EventArgs e)
        {
            HelpBase.HelpAction(_helpPath)?.Invoke(this);
        }

        /// <summary>
        /// Zoom entry 0 is Auto, which the zoom handler treats apart from the percent entries, so
        /// the order of the list matters.
        /// </summary>
        private void InitializeComponent()
        {
            previewControl = new PrintPreviewControl();
            toolStrip1 = new ToolStrip();
            tsbPrint = new ToolStripButton();
            cboZoom = new ToolStripComboBox();
            tsbPrevPage = new ToolStripButton();
            tsbNextPage = new ToolStripButton();
            tsbNext = new ToolStripButton();
            tsbStop = new ToolStripButton();
            tsbClose = new ToolStripButton();
            tsbHelp = new ToolStripButton();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbPrint, cboZoom, tsbPrevPage, tsbNextPage, tsbNext, tsbStop, tsbClose, tsbHelp });
            toolStrip1.Name = "toolStrip1";
            tsbPrint.Name = "tsbPrint";
            tsbPrint.Text = "Print";
            tsbPrint.Click += TsbPrint_Click;
            cboZoom.Name = "cboZoom";
            cboZoom.DropDownStyle = ComboBoxStyle.DropDownList;
            cboZoom.Items.AddRange(new object[] { "Auto", "50%", "75%", "100%", "150%", "200%" });
            cboZoom.SelectedIndexChanged += CboZoom_SelectedIndexChanged;
            tsbPrevPage.Name = "tsbPrevPage";
            tsbPrevPage.Text = "< Page";
            tsbPrevPage.Click += TsbPrevPage_Click;
            tsbNextPage.Name = "tsbNextPage";
            tsbNextPage.Text = "Page >";
            tsbNextPage.Click += TsbNextPage_Click;
            tsbNext.Name = "tsbNext";
            tsbNext.Text = "Next";
            tsbNext.Click += (sender, e) => CloseWith(DialogResult.OK);
            tsbStop.Name = "tsbStop";
            tsbStop.Text = "Stop";
            tsbStop.Click += (sender, e) => CloseWith(DialogResult.Abort);
            tsbClose.Name = "tsbClose";
            tsbClose.Text = "Close";
            tsbClose.Click += (sender, e) => CloseWith(DialogResult.Cancel);
            tsbHelp.Name = "tsbHelp";
            tsbHelp.Text = "Help";
            tsbHelp.Click += TsbHelp_Click;
            // 
            // previewControl
            // 
            previewControl.Dock = DockStyle.Fill;
            previewControl.Name = "previewControl";
            previewControl.UseAntiAlias = true;
            // 
            // FrmHipaaPrintPreview
            // 
            ClientSize = new System.Drawing.Size(814, 700);
            Controls.Add(previewControl);
            Controls.Add(toolStrip1);
            Name = "FrmHipaaPrintPreview";
            Text = "Print Preview";
            WindowState = FormWindowState.Maximized;
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
