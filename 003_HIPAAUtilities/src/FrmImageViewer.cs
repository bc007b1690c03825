/*
 * Fills a list with every TIFF and PDF file found anywhere below a folder, newest first, and opens
 * one on double-click. A PDF is handed to the shell. A TIFF is loaded into _image, and ShowPage
 * draws one frame of it at a time, with _page remembering the frame shown so the page buttons can
 * step from it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HIPAABase;
using HIPAABase.Messages;

namespace HIPAAUtilities
{
    /// <summary>
    /// Lists the image files (TIFF, PDF) under the image output folder and shows the chosen TIFF page
    /// by page; a PDF is opened with the program the system has for it.
    /// </summary>
    public class FrmImageViewer : Form
    {
        private readonly string _helpPath;
        private Image _image;
        private int _page;

        private ListBox lstFiles;
        private PictureBox pictureBox;
        private Button btnPrevPage;
        private Button btnNextPage;
        private Button btnHelp;
        private Label lblPage;

        public FrmImageViewer(string imageDir, string helpPath = "")
        {
            InitializeComponent();
            _helpPath = helpPath;
            btnHelp.Visible = !string.IsNullOrEmpty(helpPath);
            // A missing folder just leaves the list empty.
            if (!Directory.Exists(imageDir))
            {
                return;
            }
            string[] extensions = { ".tif", ".tiff", ".pdf" };
            // Items hold full paths, which the double-click handler needs; the list's Format
            // handler shows only the file name.
            lstFiles.Items.AddRange(Directory.GetFiles(imageDir, "*.*", SearchOption.AllDirectories)
                .Where(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderByDescending(File.GetLastWriteTime).Cast<object>().ToArray());
        }

        private void LstFiles_DoubleClick(object sender, EventArgs e)
        {
            var fileName = lstFiles.SelectedItem as string;
            if (fileName == null)
            {
                return;
            }
            try
            {
                if (Path.GetExtension(fileName).ToLowerInvariant() == ".pdf")
                {
                    Process.Start(fileName);
                    return;
                }
                // Releases the previously loaded image; reading all bytes up front leaves no
                // handle open on the file.
                _image?.Dispose();
                using (var stream = new MemoryStream(File.ReadAllBytes(fileName)))
                {
                    _image = Image.FromStream(stream);
                }
                ShowPage(0);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "");
            }
        }

        private void ShowPage(int page)
        {
            if (_image == null)
            {
                return;
            }
            int pages = _image.GetFrameCount(FrameDimension.Page);
            // Out-of-range pages are ignored, so the page buttons do nothing at either end: with 3
            // pages and index 2 shown, Next asks for 3 and returns.
            if (page < 0 || page >= pages)
            {
                return;
            }
            _page = page;
            _image.SelectActiveFrame(FrameDimension.Page, page);
            // Copies the active frame so the picture box shows this page only.
            pictureBox.Image = new Bitmap(_image);
            lblPage.Text = "Page " + (page + 1) + " of " + pages;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _image?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lstFiles = new ListBox();
            pictureBox = new PictureBox();
            btnPrevPage = new Button();
            btnNextPage = new Button();
            btnHelp = new Button();
            lblPage = new Label();
            SuspendLayout();
            // 
            // lstFiles
            // 
            lstFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lstFiles.Location = new Point(12, 12);
            lstFiles.Name = "lstFiles";
            lstFiles.Size = new Size(260, 540);
            lstFiles.Format += (sender, e) => e.Value = Path.GetFileName((string)e.ListItem);
            lstFiles.DoubleClick += LstFiles_DoubleClick;
            // 
            // pictureBox
            // 
            pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pictureBox.BorderStyle = BorderStyle.FixedSingle;
            pictureBox.Location = new Point(282, 42);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new Size(590, 510);
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // btnPrevPage, btnNextPage, lblPage, btnHelp
            // 
            btnPrevPage.Location = new Point(282, 10);
            btnPrevPage.Name = "btnPrevPage";
            btnPrevPage.Text = "< Page";
            btnPrevPage.Click += (sender, e) => ShowPage(_page - 1);
            btnNextPage.Location = new Point(362, 10);
            btnNextPage.Name = "btnNextPage";
            btnNextPage.Text = "Page >";
            btnNextPage.Click += (sender, e) => ShowPage(_page + 1);
            lblPage.AutoSize = true;
            lblPage.Location = new Point(450, 15);
            lblPage.Name = "lblPage";
            btnHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnHelp.Location = new Point(797, 10);
            btnHelp.Name = "btnHelp";
            btnHelp.Text = "Help";
            btnHelp.Click += (sender, e) => HelpBase.HelpAction(_helpPath)?.Invoke(this);
            // 
            // FrmImageViewer
            // 
            ClientSize = new Size(884, 564);
            Controls.Add(lstFiles);
            Controls.Add(pictureBox);
            Controls.Add(btnPrevPage);
            Controls.Add(btnNextPage);
            Controls.Add(lblPage);
            Controls.Add(btnHelp);
            Name = "FrmImageViewer";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Image Viewer";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
