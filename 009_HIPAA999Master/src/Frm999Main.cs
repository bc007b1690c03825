/*
 * Main window of the 999 acknowledgment tool. Menu and toolbar commands go to a MainFormPresenter,
 * which opens files or folders and starts, stops and runs the processing. The presenter is built
 * with this form, and the form's public callbacks, such as ProcessStarted, ProcessFileStarted,
 * ParsingRecordIsFinished and ProcessFinished, update the status strip, counters, progress bar and
 * Run button. The Run button's caption doubles as the run state: "Stop" while processing, "Run"
 * otherwise. License flags enable or disable the database and image features, and this is
 * re-applied whenever the license dialog closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HIPAA999Master.Classes;
using HIPAA999Master.Properties;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAUtilities;
using HIPAAUtilities.MainForm;
using HIPAAUtilities.Print;
using HipaaCustomControls.ScreenCapture;
using HipaaCustomControls;

namespace HIPAA999Master
{
    public class Frm999Main : Form, IHipaaMainForm, ILicenseMainForm
    {
        /// <summary>
        /// Shared log, also used for the processing flag that ProcessFinished clears.
        /// </summary>
        readonly Log999 _log;
        /// <summary>
        /// Registry wrapper holding settings such as the image output folder and the info bar
        /// state.
        /// </summary>
        readonly Registry999 _reg;
        readonly ScreenCaptureCaller _screenCaptureCaller;
        /// <summary>
        /// Owns file and folder selection and processing; the form reads UseDirectory,
        /// ShortFileName and FileName from it to decide what to show.
        /// </summary>
        readonly MainFormPresenter _presenter;

        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem open999ToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private GroupBox grpOutputMode;
        private RadioButton optScreen;
        private GroupBox grpImportToDB;
        private CheckBox chkDataImport;
        private ToolStripButton tsbOpen;
        private ToolStrip toolStrip1;
        private ToolStripContainer toolStripContainer1;
        private Panel panelInfo;
        private ToolStripMenuItem dataBaseToolStripMenuItem;
        private ToolStripButton tsbRun;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbEdiEditor;
        private ToolStripMenuItem connectionSetupToolStripMenuItem;
        private Button btnRun;
        private ToolStripMenuItem logsToolStripMenuItem;
        private ToolStripMenuItem dailyLogsToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        /// <summary>
        /// These controls are internal rather than private, so other types in this assembly can
        /// reach them.
        /// </summary>
        internal ToolStripStatusLabel tsLblFileName;
        internal ToolStripStatusLabel tsLblProcessing;
        internal ToolStripProgressBar toolStripProgressBar1;
        private ToolTip toolTipFileName;
        private GroupBox groupBox3;
        private Label lblFileCount;
        internal TextBox txtCounter;
        private Label label1;
        private ToolStripMenuItem createSQLTablesToolStripMenuItem;
        internal RadioButton optFile;
        internal RadioButton optPrinter;
        private ToolStripMenuItem acksInDatabaseToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem eDIEditorToolStripMenuItem;
        private ToolStripMenuItem infoBarTsmItem;
        private ToolStripButton tsbInfoBar;
        private ToolStripMenuItem selectPrinterToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private PrintDialog selectPrinterDlg;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem helpDoctoolStripMenuItem;
        private ToolStripMenuItem viewManualToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem mnuCheckForUpdates;
        private ToolStripMenuItem projectHistoryToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem reportAnIssueToolStripMenuItem;
        private ToolStripMenuItem deIdentifyUtilityToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem featuresAndLicensesToolStripMenuItem;
        private ToolStripMenuItem setupToolStripMenuItem;
        private ToolStripMenuItem applicationSetupToolStripMenuItem;
        private ToolStripButton tsbSetup;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem codeSetsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tsbHelp;
        private ToolStripButton tsbManual;
        private ToolStripMenuItem imageToolStripMenuItem;
        private ToolStripMenuItem imageViewerToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem imageFileOptionsToolStripMenuItem;
        private ToolStripMenuItem openDirectoryToolStripMenuItem;
        private TextBox txtFileCount;
        private ToolStripMenuItem openSampleFileToolStripMenuItem;
        private ImageList imgLstVerif;
        private ToolStripMenuItem statisticsToolStripMenuItem;
        private ToolStripStatusLabel tsbImgValidation;
        private ContextMenuStrip cmsFeatures;
        private ToolStripMenuItem featuresAndLicensesToolStripMenuItem1;
        private ToolStripMenuItem settingsManagerToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;

        /// <summary>
        /// The registry wrapper and log are fetched before InitializeComponent. The presenter is
        /// created only after the controls exist, because it receives this form. SetVisibleElements
        /// runs last, so license gating applies to controls that are already built.
        /// </summary>
        public Frm999Main()
        {
            _reg = Registry999.GetRegistryWrapper999();
            _log = Log999.GetLog();
            InitializeComponent();

            // The instance is handed the Code Sets menu item and is not kept.
            new Dictionaries999(codeSetsToolStripMenuItem);

            _presenter = new MainFormPresenter(this, new Commands999(), _log, "999");
            _screenCaptureCaller = new ScreenCaptureCaller(13, HelpBase.HelpAction(""));
            HipaaHelp.SetHelp();
            SetVisibleElements();
        }

        /// <summary>
        /// Checks for updates at startup without a message box; the result goes to the status label
        /// only.
        /// </summary>
        private void Frm999Main_Load(object sender, EventArgs e)
        {
            CheckForUpdates();
        }

        /// <summary>
        /// Enables every Data Base submenu item and the Data Import box only when the database
        /// feature is licensed. It does the same for the Image submenu and the Image File radio
        /// button with the image feature. It then lets the license object set the status strip icon
        /// from imgLstVerif, whose keys are "no", "yes", "yes_notActivated" and "trial".
        /// </summary>
        public void SetVisibleElements()
        {
            foreach (var item in dataBaseToolStripMenuItem.DropDownItems)
                ((ToolStripItem)item).Enabled = Program.License.DatabaseIsLicensed;
            chkDataImport.Enabled = Program.License.DatabaseIsLicensed;

            foreach (var item in imageToolStripMenuItem.DropDownItems)
                ((ToolStripItem)item).Enabled = Program.License.CreateImagesIsLicensed;
            optFile.Enabled = Program.License.CreateImagesIsLicensed;
            // An Image File choice left checked while the feature is unlicensed is cleared, so a
            // run cannot request image output just because the disabled button was already
            // selected.
            if (optFile.Checked && !Program.License.CreateImagesIsLicensed)
                optFile.Checked = false;
            Program.License.LicenseValidation(tsbImgValidation, imgLstVerif);
        }

        public Form MainForm => this;

        /// <summary>
        /// After opening, the file name becomes the tooltip of the counter label, and the info bar
        /// switches to single-file mode with the folder count hidden.
        /// </summary>
        private void OpenSampleFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _presenter.OpenSamplesFile();
            toolTipFileName.SetToolTip(lblFileCount, _presenter.ShortFileName);
            SetControlsOnInfoBar(false);
        }

        private void Open999ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _presenter.OpenFile();
            toolTipFileName.SetToolTip(lblFileCount, _presenter.ShortFileName);
            SetControlsOnInfoBar(false);
        }

        /// <summary>
        /// Resets both counters and shows the file-count label and box only in folder mode. It
        /// enables both Run controls and opens the info bar if it is hidden. Any exception is
        /// logged, not shown.
        /// </summary>
        private void SetControlsOnInfoBar(bool useDirectory)
        {
            try
            {
                txtCounter.Text = "";
                txtFileCount.Text = "";
                lblFileCount.Visible = useDirectory;
                txtFileCount.Visible = useDirectory;
                tsbRun.Enabled = true;
                btnRun.Enabled = true;

                if (!panelInfo.Visible)
                    ChangeInfoBar();
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        private void OpenDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _presenter.SelectDirectory();
            // In folder mode the label no longer names a single file, so every tooltip is removed.
            toolTipFileName.RemoveAll();
            SetControlsOnInfoBar(true);
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Shared by all three output radio buttons. Screen output cannot be combined with a
        /// database import: the warning unchecks Screen, which raises this handler again with the
        /// condition now false. Open Directory is enabled only while Screen is not checked. For
        /// example, checking Printer enables it, and checking Screen disables it again.
        /// </summary>
        private void OutputMode_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optScreen.Checked && chkDataImport.Checked)
                { 
                    HIPAAMessageBox.ShowWarning(@"You cannot have the output mode 'Screen' and export acknowledgments into a database.");
                    optScreen.Checked = false;
                }
                openDirectoryToolStripMenuItem.Enabled = !optScreen.Checked;
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }
        
        /// <summary>
        /// Turning on the import clears every output mode. Each uncheck raises
        /// OutputMode_CheckedChanged with Screen off, which enables Open Directory, so the run
        /// imports with no output mode chosen.
        /// </summary>
        private void ChkDataImport_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkDataImport.Checked)
                {
                    optPrinter.Checked = false;
                    optScreen.Checked = false;
                    optFile.Checked = false;
                }
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        private void BtnRun_Click(object sender, EventArgs e)
        {
            StartProcess();
        }

        /// <summary>
        /// The checks run in order. A folder with Screen output is rejected first. Then a "Stop"
        /// caption, set by ProcessStarted, means a run is active, so the click stops it instead of
        /// starting another. Only after both checks does processing start, with the three output
        /// flags and the import flag. Renaming the caption would break the stop detection.
        /// </summary>
        private void StartProcess()
        {
            if (optScreen.Checked && _presenter.UseDirectory)
            {
                HIPAAMessageBox.ShowWarning("You can't select a Folder to show on screen. Please select a file!");
                return;
            }

            if (btnRun.Text == @"Stop")
            {
                _presenter.StopProcess();
                return;
            }

            _presenter.ProcessFile(optScreen.Checked, optFile.Checked, optPrinter.Checked, false, chkDataImport.Checked);
        }

        private void TsbEdiEditor_Click(object sender, EventArgs e)
        {
            ShowEditor();
        }

        private void ShowEditor()
        {
            _presenter.ShowEditor("", "TheEDIFileEditor.htm", "Edi");
        }

        private void ConnectionSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the setup dialog once it closes.
                using (var connectionSetup = new Frm999SQLSetup())
                    connectionSetup.ShowDialog(this);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message);
            }
        }

        private void TsbRun_Click(object sender, EventArgs e)
        {
            StartProcess();
        }

        private void DailyLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var frmViewLog = new FrmViewLog("Accessing_Daily_File_Log.htm", "");
                frmViewLog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message);
            }
        }

        private void ImageViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The viewer needs the image output folder from the "ImageFiles" registry value.
                // Without it, the user gets an error and nothing opens.
                if (_reg.IsNullOrEmpty("ImageFiles"))
                {
                    HIPAAMessageBox.ShowError("You need to set output directory for image files", "Error");
                    return;
                }
                var imgViewer = new FrmImageViewer(_reg.RegistryValue("ImageFiles"));
                imgViewer.ShowDialog();
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        private void ImageFileOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var frm = new FrmHipaaImageFileOptions("", true, null);
                frm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        private void TsbOpen_Click(object sender, EventArgs e)
        {
            _presenter.OpenFile();
        }

        private void CreateSQLTablesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var createTables = new Frm999CreateTables("Creating_Tables.htm");
                // Shown without blocking, unlike the other database forms, so the main window
                // stays usable while it is open.
                createTables.Show(this);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message);
            }
        }

        private void AcksInDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var frmSql = new FrmSQL999(this);
                frmSql.ShowDialog(this);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message);
            }
        }

        private void EDIEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowEditor();
        }

        private void ToolStripButton1_Click(object sender, EventArgs e)
        {
            ChangeInfoBar();
        }

        private void InfoBarTsmItem_Click(object sender, EventArgs e)
        {
            ChangeInfoBar();
        }

        /// <summary>
        /// Toggles the info panel. The toolbar icon always shows the opposite action: the Info icon
        /// with "Show Info Bar" while hidden, and the Delete icon with "Close Info Bar" while
        /// visible. The designer starts with Delete to match the visible panel. The new visibility
        /// is saved under "InfoBar".
        /// </summary>
        private void ChangeInfoBar()
        {
            if (panelInfo.Visible)
            {
                panelInfo.Visible = false;
                tsbInfoBar.Image = Resources.Info;
                tsbInfoBar.ToolTipText = @"Show Info Bar";
                infoBarTsmItem.Checked = false;
            }
            else
            {
                panelInfo.Visible = true;
                tsbInfoBar.Image = Resources.Delete;
                tsbInfoBar.ToolTipText = @"Close Info Bar";
                infoBarTsmItem.Checked = true;
            }
            _reg["InfoBar"] = panelInfo.Visible;
        }

        private void SelectPrinterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _presenter.SelectPrinter();
        }

        private void HelpDoctoolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void ViewManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The manual is expected in the Help subfolder next to the executable; if it is
                // missing, an error is shown instead.
                string helpFile = Application.StartupPath + @"\Help\HIPAA999Master.pdf";
                if (!File.Exists(helpFile))
                {
                    HIPAAMessageBox.ShowError("Can't find Manual.");
                    return;
                }
                // UseShellExecute with the "open" verb hands the PDF to whatever program the
                // system associates with it.
                Process.Start(new ProcessStartInfo(helpFile) { UseShellExecute = true, Verb = "open" });
            }
            catch (Exception exception)
            {
                HIPAAMessageBox.ShowError(exception.Message, "Error");
            }
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (FrmAbout frmAbout = new FrmAbout())
                    frmAbout.ShowDialog(this);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        private void MnuCheckForUpdates_Click(object sender, EventArgs e)
        {
            CheckForUpdates(true);
        }

        /// <summary>
        /// Passes the running assembly's version and the status label to the update check. Only the
        /// menu command asks for a message box; the startup check is silent.
        /// </summary>
        private void CheckForUpdates(bool showResultInMessageBox = false)
        {
            try
            {
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                CheckForUpdate.CheckForNewVersion("HIPAA999Master", toolStripStatusLabel3, version, showResultInMessageBox, _reg);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error!");
            }
        }

        private void ProjectHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var form = new FrmProjectHistory())
                    form.ShowDialog();
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error!");
            }
        }

        private void ReportAnIssueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelpBase.ReportIssue();
        }

        private void DeIdentifyUtilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The Report an Issue handler is passed in as a callback for the utility to use.
                DeIdentifyUtil.ShowDeIdentifyUtil(_reg, _log, ReportAnIssueToolStripMenuItem_Click);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error!");
            }
        }

        private void FeaturesAndLicensesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Program.License.ShowControlFeatures();
                // Re-applies license gating right away, so features enabled or removed in the
                // dialog take effect without a restart.
                SetVisibleElements();
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error!");
            }
        }

        public IWin32Window OwnerWindow => this;

        public void ComplianceCheckStarted()
        {
            tsLblProcessing.Visible = true;
            tsLblProcessing.Text = @"Checking on compliance...";
        }

        public void ComplianceCheckFinished()
        {
            // Clears the text set by ComplianceCheckStarted but leaves the label visible.
            if (tsLblProcessing.Text != null)
                tsLblProcessing.Text = "";
        }

        /// <summary>
        /// Switches the caption to "Stop", which StartProcess reads as the running state, and gives
        /// both run controls the stop image. DoEvents pumps pending window messages so the change
        /// is painted immediately.
        /// </summary>
        public void ProcessStarted()
        {
            btnRun.Text = @"Stop";
            btnRun.Image = Resources.StopRun;
            tsbRun.Image = Resources.StopRun;
            Application.DoEvents();
        }

        /// <summary>
        /// The file name label uses the presenter's ShortFileName and is hidden in folder mode. The
        /// processing label is hidden in Screen mode. Counters are cleared only for a single file,
        /// so folder runs keep their running totals. Exceptions are swallowed.
        /// </summary>
        public void ProcessFileStarted(string shortFileName)
        {
            try
            {
                if (_presenter.UseDirectory)
                {
                    tsLblFileName.Visible = false;
                }
                else
                {
                    tsLblFileName.Text = @"File Name: " + _presenter.ShortFileName;
                    tsLblFileName.Visible = true;
                }

                if (!optScreen.Checked)
                {
                    tsLblProcessing.Text = "";
                    tsLblProcessing.Visible = true;
                }
                else
                {
                    tsLblProcessing.Visible = false;
                }

                if (!_presenter.UseDirectory)
                {
                    txtCounter.Text = "";
                    txtFileCount.Text = "";
                }

                Application.DoEvents();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Shows the record count, then the file size and progress range when the presenter's file
        /// exists. For a 102,400-byte file, the label reads "100.00 kB" and the maximum is 102400 /
        /// 980 = 104. Files under 980 bytes get a maximum of 0.
        /// </summary>
        public void ParsingRecordIsFinished(string recordCount)
        {
            tsLblProcessing.Visible = true;
            toolStripProgressBar1.Visible = true;
            txtCounter.Text = recordCount;
            string fileName = _presenter.FileName;
            if (File.Exists(fileName))
            {
                var fileInfo = new FileInfo(fileName);
                tsLblProcessing.Text = @"Processing " + fileName + @" (" + (fileInfo.Length / 1024d).ToString("N2") + @" kB)";
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Maximum = (int)fileInfo.Length / 980;
            }
        }

        /// <summary>
        /// Only the time string is displayed, and only when output is not Screen.
        /// </summary>
        public void ProcessRecordIsFinished(int percentOfFileDone, string time)
        {
            try
            {
                if (!optScreen.Checked)
                { 
                    tsLblProcessing.Text = time;
                }
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Does nothing in Screen mode. Otherwise it fills the progress bar to its maximum, and
        /// shows the file count only when the count box is visible, which is folder mode.
        /// </summary>
        public void ProcessFileFinished(string fileCount)
        {
            try
            {
                if (optScreen.Checked)
                    return;
                // Guards against a hosted progress bar that is not available.
                if (toolStripProgressBar1.ProgressBar != null)
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                if (txtFileCount.Visible)
                    txtFileCount.Text = fileCount;

                Application.DoEvents();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Clears the log's processing flag and restores the default cursor. After the status
        /// labels are finalised, it restores the "Run" caption and images, so the next click starts
        /// a run instead of stopping one.
        /// </summary>
        public void ProcessFinished(string status)
        {
            try
            {
                _log.FileProcessing = false;
                Cursor.Current = Cursors.Default;
                MainFormPresenter.FinishStatus(status, tsLblFileName, tsLblProcessing, toolStripProgressBar1);
                btnRun.Text = @"Run";
                btnRun.Image = Resources.Run;
                tsbRun.Image = Resources.Run;
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        #region IMainForm Members

        /// <summary>
        /// Shows the chosen file name in bold, underlined blue, and hides the folder file count.
        /// </summary>
        public void FileSelected(string shortFileName)
        {
            txtFileCount.Visible = false;
            lblFileCount.Text = shortFileName;
            lblFileCount.ForeColor = Color.Blue;
            lblFileCount.Font = new Font(lblFileCount.Font.FontFamily, lblFileCount.Font.Size, FontStyle.Bold | FontStyle.Underline);
            try
            {
                toolTipFileName.SetToolTip(lblFileCount, shortFileName);
            }
            catch (InvalidOperationException ex)
            {
                if (!ex.Message.Contains("Adding the tip"))
                    throw;
            }
            txtCounter.Text = "";
            tsbRun.Enabled = true;
            btnRun.Enabled = true;

            if (!panelInfo.Visible)
                ChangeInfoBar();
        }

        /// <summary>
        /// Restores the plain black "EDI files" caption, and shows the file count box that
        /// ProcessFileFinished fills in folder mode.
        /// </summary>
        public void DirectorySelected()
        {
            lblFileCount.Text = @"EDI files";
            lblFileCount.ForeColor = Color.Black;
            lblFileCount.Font = new Font(lblFileCount.Font.FontFamily, lblFileCount.Font.Size, FontStyle.Regular);
            txtFileCount.Visible = true;
            try
            {
                toolTipFileName.RemoveAll();
            }
            catch (InvalidOperationException ex)
            {
                if (!ex.Message.Contains("Adding the tip"))
                    throw;
            }
            txtCounter.Text = "";
            txtFileCount.Text = "";
            tsbRun.Enabled = true;
            btnRun.Enabled = true;

            if (!panelInfo.Visible)
                ChangeInfoBar();
        }
        #endregion

        private void OptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenSetup();
        }

        private void TsbSetup_Click(object sender, EventArgs e)
        {
            OpenSetup();
        }

        private void OpenSetup()
        {
            try
            {
                using (Frm999Setup setup = new Frm999Setup())
                {
                    setup.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
            }
        }

        private void Frm999Main_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            try
            {
                HelpBase.ShowHelp(this);
            }
            catch (Exception ex) { _log.ErrorMessage(ex); }
        }

        private void TsbHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void TsbManual_Click(object sender, EventArgs e)
        {
            ViewManualToolStripMenuItem_Click(sender, e);
        }

        private void StatisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var frmStats = new FrmStats(_log);
                frmStats.ShowDialog(this);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Only a right-click opens the license context menu. The menu's position is the item's
        /// bounds plus the mouse offset inside the item, in status strip coordinates. For example,
        /// an item at X = 700 clicked at e.X = 10 opens the menu at X = 710.
        /// </summary>
        private void TsbImgValidation_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var clicked = (ToolStripItem)sender;
                cmsFeatures.Show(statusStrip1, clicked.Bounds.X + e.X, clicked.Bounds.Y + e.Y);
            }
        }

        private void FeaturesAndLicensesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FeaturesAndLicensesToolStripMenuItem_Click(sender, e);
        }

        private void settingsManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (HIPAAsuiteRegistryManager.RegistryManagerForm rmf = new HIPAAsuiteRegistryManager.RegistryManagerForm())
                {
                    rmf.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Opens the dialog behind the Help menu's Troubleshooter item, disposing it on close.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                using (LanlaLio.ForceUninstaller form = new LanlaLio.ForceUninstaller())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, with layout suspended while items are added and resumed at the
        /// end. Startup state: Open Directory is disabled, no output radio button is checked, the
        /// file name label, processing label and progress bar are hidden, the info panel is
        /// visible, and the window opens maximized. The output radio buttons and Data Import box
        /// are the only controls wired to change handlers.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Frm999Main));
            menuStrip1 = new MenuStrip();
            openToolStripMenuItem = new ToolStripMenuItem();
            openSampleFileToolStripMenuItem = new ToolStripMenuItem();
            open999ToolStripMenuItem = new ToolStripMenuItem();
            selectPrinterToolStripMenuItem = new ToolStripMenuItem();
            openDirectoryToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            viewToolStripMenuItem = new ToolStripMenuItem();
            eDIEditorToolStripMenuItem = new ToolStripMenuItem();
            infoBarTsmItem = new ToolStripMenuItem();
            dataBaseToolStripMenuItem = new ToolStripMenuItem();
            connectionSetupToolStripMenuItem = new ToolStripMenuItem();
            createSQLTablesToolStripMenuItem = new ToolStripMenuItem();
            acksInDatabaseToolStripMenuItem = new ToolStripMenuItem();
            codeSetsToolStripMenuItem = new ToolStripMenuItem();
            logsToolStripMenuItem = new ToolStripMenuItem();
            dailyLogsToolStripMenuItem = new ToolStripMenuItem();
            statisticsToolStripMenuItem = new ToolStripMenuItem();
            imageToolStripMenuItem = new ToolStripMenuItem();
            imageViewerToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator14 = new ToolStripSeparator();
            imageFileOptionsToolStripMenuItem = new ToolStripMenuItem();
            setupToolStripMenuItem = new ToolStripMenuItem();
            applicationSetupToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripMenuItem();
            helpDoctoolStripMenuItem = new ToolStripMenuItem();
            viewManualToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            mnuCheckForUpdates = new ToolStripMenuItem();
            projectHistoryToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            reportAnIssueToolStripMenuItem = new ToolStripMenuItem();
            deIdentifyUtilityToolStripMenuItem = new ToolStripMenuItem();
            settingsManagerToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            toolStripSeparator7 = new ToolStripSeparator();
            featuresAndLicensesToolStripMenuItem = new ToolStripMenuItem();
            grpOutputMode = new GroupBox();
            optPrinter = new RadioButton();
            optFile = new RadioButton();
            optScreen = new RadioButton();
            grpImportToDB = new GroupBox();
            chkDataImport = new CheckBox();
            toolStrip1 = new ToolStrip();
            tsbOpen = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tsbRun = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            tsbEdiEditor = new ToolStripButton();
            toolStripSeparator6 = new ToolStripSeparator();
            tsbSetup = new ToolStripButton();
            toolStripSeparator9 = new ToolStripSeparator();
            tsbHelp = new ToolStripButton();
            tsbManual = new ToolStripButton();
            toolStripSeparator8 = new ToolStripSeparator();
            tsbInfoBar = new ToolStripButton();
            toolStripContainer1 = new ToolStripContainer();
            statusStrip1 = new StatusStrip();
            tsLblFileName = new ToolStripStatusLabel();
            tsLblProcessing = new ToolStripStatusLabel();
            toolStripProgressBar1 = new ToolStripProgressBar();
            toolStripStatusLabel3 = new ToolStripStatusLabel();
            tsbImgValidation = new ToolStripStatusLabel();
            panelInfo = new Panel();
            groupBox3 = new GroupBox();
            txtFileCount = new TextBox();
            lblFileCount = new Label();
            txtCounter = new TextBox();
            label1 = new Label();
            btnRun = new Button();
            toolTipFileName = new ToolTip();
            selectPrinterDlg = new PrintDialog();
            imgLstVerif = new ImageList();
            cmsFeatures = new ContextMenuStrip();
            featuresAndLicensesToolStripMenuItem1 = new ToolStripMenuItem();
            menuStrip1.SuspendLayout();
            grpOutputMode.SuspendLayout();
            grpImportToDB.SuspendLayout();
            toolStrip1.SuspendLayout();
            toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.TopToolStripPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            statusStrip1.SuspendLayout();
            panelInfo.SuspendLayout();
            groupBox3.SuspendLayout();
            cmsFeatures.SuspendLayout();
            SuspendLayout();

            // menuStrip1
            menuStrip1.Dock = DockStyle.None;
            menuStrip1.ImageScalingSize = new Size(20, 20);
            menuStrip1.Items.AddRange(new ToolStripItem[] { openToolStripMenuItem, viewToolStripMenuItem, dataBaseToolStripMenuItem, codeSetsToolStripMenuItem, logsToolStripMenuItem, imageToolStripMenuItem, setupToolStripMenuItem, toolStripMenuItem1 });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(744, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";

            // openToolStripMenuItem
            openToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { openSampleFileToolStripMenuItem, open999ToolStripMenuItem, selectPrinterToolStripMenuItem, openDirectoryToolStripMenuItem, toolStripSeparator3, exitToolStripMenuItem });
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.Size = new Size(37, 20);
            openToolStripMenuItem.Text = "File";

            // openSampleFileToolStripMenuItem
            openSampleFileToolStripMenuItem.Name = "openSampleFileToolStripMenuItem";
            openSampleFileToolStripMenuItem.Size = new Size(166, 22);
            openSampleFileToolStripMenuItem.Text = "Open Sample File";
            openSampleFileToolStripMenuItem.Click += OpenSampleFileToolStripMenuItem_Click;

            // open999ToolStripMenuItem
            open999ToolStripMenuItem.Image = Resources.OpenSmall;
            open999ToolStripMenuItem.Name = "open999ToolStripMenuItem";
            open999ToolStripMenuItem.Size = new Size(166, 22);
            open999ToolStripMenuItem.Text = "Open";
            open999ToolStripMenuItem.Click += Open999ToolStripMenuItem_Click;

            // selectPrinterToolStripMenuItem
            selectPrinterToolStripMenuItem.Name = "selectPrinterToolStripMenuItem";
            selectPrinterToolStripMenuItem.Size = new Size(166, 22);
            selectPrinterToolStripMenuItem.Text = "Select Printer";
            selectPrinterToolStripMenuItem.Click += SelectPrinterToolStripMenuItem_Click;

            // openDirectoryToolStripMenuItem
            openDirectoryToolStripMenuItem.Enabled = false;
            openDirectoryToolStripMenuItem.Name = "openDirectoryToolStripMenuItem";
            openDirectoryToolStripMenuItem.Size = new Size(166, 22);
            openDirectoryToolStripMenuItem.Text = "Open Directory";
            openDirectoryToolStripMenuItem.Click += OpenDirectoryToolStripMenuItem_Click;

            // toolStripSeparator3
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(163, 6);

            // exitToolStripMenuItem
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new Size(166, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += ExitToolStripMenuItem_Click;

            // viewToolStripMenuItem
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { eDIEditorToolStripMenuItem, infoBarTsmItem });
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            viewToolStripMenuItem.Size = new Size(44, 20);
            viewToolStripMenuItem.Text = "View";

            // eDIEditorToolStripMenuItem
            eDIEditorToolStripMenuItem.Image = Resources.OpenEDI;
            eDIEditorToolStripMenuItem.Name = "eDIEditorToolStripMenuItem";
            eDIEditorToolStripMenuItem.Size = new Size(125, 22);
            eDIEditorToolStripMenuItem.Text = "EDI Editor";
            eDIEditorToolStripMenuItem.Click += EDIEditorToolStripMenuItem_Click;

            // infoBarTsmItem
            infoBarTsmItem.Name = "infoBarTsmItem";
            infoBarTsmItem.Size = new Size(125, 22);
            infoBarTsmItem.Text = "Info Bar";
            infoBarTsmItem.Click += InfoBarTsmItem_Click;

            // dataBaseToolStripMenuItem
            dataBaseToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { connectionSetupToolStripMenuItem, createSQLTablesToolStripMenuItem, acksInDatabaseToolStripMenuItem });
            dataBaseToolStripMenuItem.Name = "dataBaseToolStripMenuItem";
            dataBaseToolStripMenuItem.Size = new Size(70, 20);
            dataBaseToolStripMenuItem.Text = "Data Base";

            // connectionSetupToolStripMenuItem
            connectionSetupToolStripMenuItem.Name = "connectionSetupToolStripMenuItem";
            connectionSetupToolStripMenuItem.Size = new Size(169, 22);
            connectionSetupToolStripMenuItem.Text = "Connection Setup";
            connectionSetupToolStripMenuItem.Click += ConnectionSetupToolStripMenuItem_Click;

            // createSQLTablesToolStripMenuItem
            createSQLTablesToolStripMenuItem.Name = "createSQLTablesToolStripMenuItem";
            createSQLTablesToolStripMenuItem.Size = new Size(169, 22);
            createSQLTablesToolStripMenuItem.Text = "Create SQL Tables";
            createSQLTablesToolStripMenuItem.Click += CreateSQLTablesToolStripMenuItem_Click;

            // acksInDatabaseToolStripMenuItem
            acksInDatabaseToolStripMenuItem.Name = "acksInDatabaseToolStripMenuItem";
            acksInDatabaseToolStripMenuItem.Size = new Size(169, 22);
            acksInDatabaseToolStripMenuItem.Text = "Acks in Database";
            acksInDatabaseToolStripMenuItem.Click += AcksInDatabaseToolStripMenuItem_Click;

            // codeSetsToolStripMenuItem
            codeSetsToolStripMenuItem.Name = "codeSetsToolStripMenuItem";
            codeSetsToolStripMenuItem.Size = new Size(71, 20);
            codeSetsToolStripMenuItem.Text = "Code Sets";

            // logsToolStripMenuItem
            logsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { dailyLogsToolStripMenuItem, statisticsToolStripMenuItem });
            logsToolStripMenuItem.Name = "logsToolStripMenuItem";
            logsToolStripMenuItem.Size = new Size(44, 20);
            logsToolStripMenuItem.Text = "Logs";

            // dailyLogsToolStripMenuItem
            dailyLogsToolStripMenuItem.Name = "dailyLogsToolStripMenuItem";
            dailyLogsToolStripMenuItem.Size = new Size(128, 22);
            dailyLogsToolStripMenuItem.Text = "Daily Logs";
            dailyLogsToolStripMenuItem.Click += DailyLogsToolStripMenuItem_Click;

            // statisticsToolStripMenuItem
            statisticsToolStripMenuItem.Name = "statisticsToolStripMenuItem";
            statisticsToolStripMenuItem.Size = new Size(128, 22);
            statisticsToolStripMenuItem.Text = "Statistics";
            statisticsToolStripMenuItem.Click += StatisticsToolStripMenuItem_Click;

            // imageToolStripMenuItem
            imageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { imageViewerToolStripMenuItem, toolStripSeparator14, imageFileOptionsToolStripMenuItem });
            imageToolStripMenuItem.Name = "imageToolStripMenuItem";
            imageToolStripMenuItem.Size = new Size(52, 20);
            imageToolStripMenuItem.Text = "Image";

            // imageViewerToolStripMenuItem
            imageViewerToolStripMenuItem.Name = "imageViewerToolStripMenuItem";
            imageViewerToolStripMenuItem.Size = new Size(173, 22);
            imageViewerToolStripMenuItem.Text = "Image Viewer";
            imageViewerToolStripMenuItem.Click += ImageViewerToolStripMenuItem_Click;

            // toolStripSeparator14
            toolStripSeparator14.Name = "toolStripSeparator14";
            toolStripSeparator14.Size = new Size(170, 6);

            // imageFileOptionsToolStripMenuItem
            imageFileOptionsToolStripMenuItem.Name = "imageFileOptionsToolStripMenuItem";
            imageFileOptionsToolStripMenuItem.Size = new Size(173, 22);
            imageFileOptionsToolStripMenuItem.Text = "Image File Options";
            imageFileOptionsToolStripMenuItem.Click += ImageFileOptionsToolStripMenuItem_Click;

            // setupToolStripMenuItem
            setupToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { applicationSetupToolStripMenuItem });
            setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            setupToolStripMenuItem.Size = new Size(49, 20);
            setupToolStripMenuItem.Text = "Setup";

            // applicationSetupToolStripMenuItem
            applicationSetupToolStripMenuItem.Image = Resources.Tools;
            applicationSetupToolStripMenuItem.Name = "applicationSetupToolStripMenuItem";
            applicationSetupToolStripMenuItem.Size = new Size(116, 22);
            applicationSetupToolStripMenuItem.Text = "Options";
            applicationSetupToolStripMenuItem.Click += OptionsToolStripMenuItem_Click;

            // toolStripMenuItem1
            toolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] { helpDoctoolStripMenuItem, viewManualToolStripMenuItem, toolStripSeparator4, aboutToolStripMenuItem, mnuCheckForUpdates, projectHistoryToolStripMenuItem, toolStripSeparator5, reportAnIssueToolStripMenuItem, deIdentifyUtilityToolStripMenuItem, settingsManagerToolStripMenuItem, toolStripMenuItem2, toolStripSeparator7, featuresAndLicensesToolStripMenuItem });
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(44, 20);
            toolStripMenuItem1.Text = "Help";

            // helpDoctoolStripMenuItem
            helpDoctoolStripMenuItem.Image = (Image)resources.GetObject("helpDoctoolStripMenuItem.Image");
            helpDoctoolStripMenuItem.Name = "helpDoctoolStripMenuItem";
            helpDoctoolStripMenuItem.Size = new Size(205, 22);
            helpDoctoolStripMenuItem.Text = "HIPAA 999 Master Help";
            helpDoctoolStripMenuItem.Click += HelpDoctoolStripMenuItem_Click;

            // viewManualToolStripMenuItem
            viewManualToolStripMenuItem.Image = (Image)resources.GetObject("viewManualToolStripMenuItem.Image");
            viewManualToolStripMenuItem.Name = "viewManualToolStripMenuItem";
            viewManualToolStripMenuItem.Size = new Size(205, 22);
            viewManualToolStripMenuItem.Text = "View Manual";
            viewManualToolStripMenuItem.Click += ViewManualToolStripMenuItem_Click;

            // toolStripSeparator4
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(202, 6);

            // aboutToolStripMenuItem
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(205, 22);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += AboutToolStripMenuItem_Click;

            // mnuCheckForUpdates
            mnuCheckForUpdates.Name = "mnuCheckForUpdates";
            mnuCheckForUpdates.Size = new Size(205, 22);
            mnuCheckForUpdates.Text = "Check For Updates          ";
            mnuCheckForUpdates.Click += MnuCheckForUpdates_Click;

            // projectHistoryToolStripMenuItem
            projectHistoryToolStripMenuItem.Name = "projectHistoryToolStripMenuItem";
            projectHistoryToolStripMenuItem.Size = new Size(205, 22);
            projectHistoryToolStripMenuItem.Text = "Project History";
            projectHistoryToolStripMenuItem.Click += ProjectHistoryToolStripMenuItem_Click;

            // toolStripSeparator5
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(202, 6);

            // reportAnIssueToolStripMenuItem
            reportAnIssueToolStripMenuItem.Name = "reportAnIssueToolStripMenuItem";
            reportAnIssueToolStripMenuItem.Size = new Size(205, 22);
            reportAnIssueToolStripMenuItem.Text = "Report an Issue     Ctrl + I";
            reportAnIssueToolStripMenuItem.Click += ReportAnIssueToolStripMenuItem_Click;

            // deIdentifyUtilityToolStripMenuItem
            deIdentifyUtilityToolStripMenuItem.Name = "deIdentifyUtilityToolStripMenuItem";
            deIdentifyUtilityToolStripMenuItem.Size = new Size(205, 22);
            deIdentifyUtilityToolStripMenuItem.Text = "De-Identify Utility";
            deIdentifyUtilityToolStripMenuItem.Click += DeIdentifyUtilityToolStripMenuItem_Click;

            // settingsManagerToolStripMenuItem
            settingsManagerToolStripMenuItem.Name = "settingsManagerToolStripMenuItem";
            settingsManagerToolStripMenuItem.Size = new Size(205, 22);
            settingsManagerToolStripMenuItem.Text = "Settings Manager";
            settingsManagerToolStripMenuItem.Click += settingsManagerToolStripMenuItem_Click;

            // toolStripMenuItem2
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(205, 22);
            toolStripMenuItem2.Text = "Troubleshooter";
            toolStripMenuItem2.Click += toolStripMenuItem2_Click;

            // toolStripSeparator7
            toolStripSeparator7.Name = "toolStripSeparator7";
            toolStripSeparator7.Size = new Size(202, 6);

            // featuresAndLicensesToolStripMenuItem
            featuresAndLicensesToolStripMenuItem.Name = "featuresAndLicensesToolStripMenuItem";
            featuresAndLicensesToolStripMenuItem.Size = new Size(205, 22);
            featuresAndLicensesToolStripMenuItem.Text = "Features and Licenses";
            featuresAndLicensesToolStripMenuItem.Click += FeaturesAndLicensesToolStripMenuItem_Click;

            // grpOutputMode
            grpOutputMode.Controls.Add(optPrinter);
            grpOutputMode.Controls.Add(optFile);
            grpOutputMode.Controls.Add(optScreen);
            grpOutputMode.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            grpOutputMode.Location = new Point(3, 3);
            grpOutputMode.Name = "grpOutputMode";
            grpOutputMode.Size = new Size(146, 93);
            grpOutputMode.TabIndex = 7;
            grpOutputMode.TabStop = false;
            grpOutputMode.Text = "Output Mode";

            // optPrinter
            optPrinter.AutoSize = true;
            optPrinter.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            optPrinter.Location = new Point(8, 19);
            optPrinter.Name = "optPrinter";
            optPrinter.Size = new Size(61, 19);
            optPrinter.TabIndex = 5;
            optPrinter.Text = "Printer";
            optPrinter.UseVisualStyleBackColor = true;
            optPrinter.CheckedChanged += OutputMode_CheckedChanged;

            // optFile
            optFile.AutoSize = true;
            optFile.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            optFile.Location = new Point(8, 65);
            optFile.Name = "optFile";
            optFile.Size = new Size(83, 19);
            optFile.TabIndex = 4;
            optFile.Text = "Image File";
            optFile.UseVisualStyleBackColor = true;
            optFile.CheckedChanged += OutputMode_CheckedChanged;

            // optScreen
            optScreen.AutoSize = true;
            optScreen.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            optScreen.Location = new Point(8, 42);
            optScreen.Name = "optScreen";
            optScreen.Size = new Size(64, 19);
            optScreen.TabIndex = 0;
            optScreen.TabStop = true;
            optScreen.Text = "Screen";
            optScreen.UseVisualStyleBackColor = true;
            optScreen.CheckedChanged += OutputMode_CheckedChanged;

            // grpImportToDB
            grpImportToDB.Controls.Add(chkDataImport);
            grpImportToDB.Location = new Point(3, 102);
            grpImportToDB.Name = "grpImportToDB";
            grpImportToDB.Size = new Size(146, 44);
            grpImportToDB.TabIndex = 8;
            grpImportToDB.TabStop = false;

            // chkDataImport
            chkDataImport.AutoSize = true;
            chkDataImport.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkDataImport.Location = new Point(10, 19);
            chkDataImport.Name = "chkDataImport";
            chkDataImport.Size = new Size(92, 17);
            chkDataImport.TabIndex = 0;
            chkDataImport.Text = "Data Import";
            chkDataImport.UseVisualStyleBackColor = true;
            chkDataImport.CheckedChanged += ChkDataImport_CheckedChanged;

            // toolStrip1
            toolStrip1.BackColor = SystemColors.Control;
            toolStrip1.CanOverflow = false;
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.ImageScalingSize = new Size(32, 32);
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbOpen, toolStripSeparator1, tsbRun, toolStripSeparator2, tsbEdiEditor, toolStripSeparator6, tsbSetup, toolStripSeparator9, tsbHelp, tsbManual, toolStripSeparator8, tsbInfoBar });
            toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStrip1.Location = new Point(3, 24);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(294, 39);
            toolStrip1.TabIndex = 1;

            // tsbOpen
            tsbOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbOpen.Image = Resources.Open999;
            tsbOpen.ImageTransparentColor = Color.Magenta;
            tsbOpen.Name = "tsbOpen";
            tsbOpen.Size = new Size(36, 36);
            tsbOpen.Text = "toolStripButton1";
            tsbOpen.ToolTipText = "Open 999";
            tsbOpen.Click += TsbOpen_Click;

            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 39);

            // tsbRun
            tsbRun.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbRun.Image = Resources.Run;
            tsbRun.ImageTransparentColor = Color.Magenta;
            tsbRun.Name = "tsbRun";
            tsbRun.Size = new Size(36, 36);
            tsbRun.Text = "toolStripButton1";
            tsbRun.ToolTipText = "Run";
            tsbRun.Click += TsbRun_Click;

            // toolStripSeparator2
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 39);

            // tsbEdiEditor
            tsbEdiEditor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbEdiEditor.Image = Resources.OpenEDI;
            tsbEdiEditor.ImageTransparentColor = Color.Magenta;
            tsbEdiEditor.Name = "tsbEdiEditor";
            tsbEdiEditor.Size = new Size(36, 36);
            tsbEdiEditor.Text = "toolStripButton1";
            tsbEdiEditor.ToolTipText = "EDI Editor";
            tsbEdiEditor.Click += TsbEdiEditor_Click;

            // toolStripSeparator6
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new Size(6, 39);

            // tsbSetup
            tsbSetup.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSetup.Image = Resources.Tools;
            tsbSetup.ImageTransparentColor = Color.Magenta;
            tsbSetup.Name = "tsbSetup";
            tsbSetup.Size = new Size(36, 36);
            tsbSetup.Text = "Setup";
            tsbSetup.Click += TsbSetup_Click;

            // toolStripSeparator9
            toolStripSeparator9.Name = "toolStripSeparator9";
            toolStripSeparator9.Size = new Size(6, 39);

            // tsbHelp
            tsbHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbHelp.Image = (Image)resources.GetObject("tsbHelp.Image");
            tsbHelp.ImageTransparentColor = Color.Magenta;
            tsbHelp.Name = "tsbHelp";
            tsbHelp.Size = new Size(36, 36);
            tsbHelp.Text = "Help";
            tsbHelp.ToolTipText = "Help";
            tsbHelp.Click += TsbHelp_Click;

            // tsbManual
            tsbManual.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbManual.Image = (Image)resources.GetObject("tsbManual.Image");
            tsbManual.ImageTransparentColor = Color.Magenta;
            tsbManual.Name = "tsbManual";
            tsbManual.Size = new Size(36, 36);
            tsbManual.Text = "Manual";
            tsbManual.ToolTipText = "View Manual";
            tsbManual.Click += TsbManual_Click;

            // toolStripSeparator8
            toolStripSeparator8.Name = "toolStripSeparator8";
            toolStripSeparator8.Size = new Size(6, 39);

            // tsbInfoBar
            tsbInfoBar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbInfoBar.Image = Resources.Delete;
            tsbInfoBar.ImageTransparentColor = Color.Magenta;
            tsbInfoBar.Name = "tsbInfoBar";
            tsbInfoBar.Size = new Size(36, 36);
            tsbInfoBar.Text = "Info Bar";
            tsbInfoBar.Click += ToolStripButton1_Click;

            // toolStripContainer1
            toolStripContainer1.BottomToolStripPanel.Controls.Add(statusStrip1);
            toolStripContainer1.ContentPanel.AutoScroll = true;
            toolStripContainer1.ContentPanel.BackColor = SystemColors.Window;
            toolStripContainer1.ContentPanel.BackgroundImage = Resources.Splash;
            toolStripContainer1.ContentPanel.BackgroundImageLayout = ImageLayout.Center;
            toolStripContainer1.ContentPanel.Controls.Add(panelInfo);
            toolStripContainer1.ContentPanel.Size = new Size(744, 427);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.LeftToolStripPanelVisible = false;
            toolStripContainer1.Location = new Point(0, 0);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.RightToolStripPanelVisible = false;
            toolStripContainer1.Size = new Size(744, 519);
            toolStripContainer1.TabIndex = 1;
            toolStripContainer1.Text = "toolStripContainer1";
            toolStripContainer1.TopToolStripPanel.BackColor = SystemColors.Control;
            toolStripContainer1.TopToolStripPanel.Controls.Add(menuStrip1);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);

            // statusStrip1
            statusStrip1.Dock = DockStyle.None;
            statusStrip1.ImageScalingSize = new Size(20, 20);
            statusStrip1.Items.AddRange(new ToolStripItem[] { tsLblFileName, tsLblProcessing, toolStripProgressBar1, toolStripStatusLabel3, tsbImgValidation });
            statusStrip1.Location = new Point(0, 0);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.ShowItemToolTips = true;
            statusStrip1.Size = new Size(744, 29);
            statusStrip1.TabIndex = 2;
            statusStrip1.Text = "statusStrip1";

            // tsLblFileName
            tsLblFileName.Name = "tsLblFileName";
            tsLblFileName.Size = new Size(41, 24);
            tsLblFileName.Text = "Label1";
            tsLblFileName.Visible = false;

            // tsLblProcessing
            tsLblProcessing.BackColor = SystemColors.Window;
            tsLblProcessing.Name = "tsLblProcessing";
            tsLblProcessing.Size = new Size(77, 24);
            tsLblProcessing.Text = "Processing --";
            tsLblProcessing.Visible = false;

            // toolStripProgressBar1
            toolStripProgressBar1.AutoSize = false;
            toolStripProgressBar1.BackColor = SystemColors.Window;
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            toolStripProgressBar1.Size = new Size(100, 23);
            toolStripProgressBar1.Step = 1;
            toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
            toolStripProgressBar1.Visible = false;

            // toolStripStatusLabel3
            toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            toolStripStatusLabel3.Size = new Size(695, 24);
            toolStripStatusLabel3.Spring = true;
            toolStripStatusLabel3.Text = "Update";
            toolStripStatusLabel3.TextAlign = ContentAlignment.MiddleRight;

            // tsbImgValidation
            tsbImgValidation.BackColor = SystemColors.Control;
            tsbImgValidation.BorderSides = ToolStripStatusLabelBorderSides.Left;
            tsbImgValidation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbImgValidation.Image = Resources.Info;
            tsbImgValidation.Margin = new Padding(5, 3, 0, 2);
            tsbImgValidation.Name = "tsbImgValidation";
            tsbImgValidation.Overflow = ToolStripItemOverflow.Never;
            tsbImgValidation.Padding = new Padding(5, 0, 0, 0);
            tsbImgValidation.Size = new Size(29, 24);
            tsbImgValidation.Text = "img";
            tsbImgValidation.MouseUp += TsbImgValidation_MouseUp;

            // panelInfo
            panelInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            panelInfo.AutoSize = true;
            panelInfo.BackColor = SystemColors.Control;
            panelInfo.BorderStyle = BorderStyle.FixedSingle;
            panelInfo.Controls.Add(groupBox3);
            panelInfo.Controls.Add(btnRun);
            panelInfo.Controls.Add(grpOutputMode);
            panelInfo.Controls.Add(grpImportToDB);
            panelInfo.Location = new Point(0, 0);
            panelInfo.Margin = new Padding(0);
            panelInfo.Name = "panelInfo";
            panelInfo.Size = new Size(154, 427);
            panelInfo.TabIndex = 0;

            // groupBox3
            groupBox3.Controls.Add(txtFileCount);
            groupBox3.Controls.Add(lblFileCount);
            groupBox3.Controls.Add(txtCounter);
            groupBox3.Controls.Add(label1);
            groupBox3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 204);
            groupBox3.Location = new Point(3, 152);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(146, 64);
            groupBox3.TabIndex = 11;
            groupBox3.TabStop = false;
            groupBox3.Text = "Counter";

            // txtFileCount
            txtFileCount.BorderStyle = BorderStyle.FixedSingle;
            txtFileCount.Location = new Point(61, 14);
            txtFileCount.Name = "txtFileCount";
            txtFileCount.ReadOnly = true;
            txtFileCount.Size = new Size(73, 20);
            txtFileCount.TabIndex = 5;
            txtFileCount.TextAlign = HorizontalAlignment.Right;

            // lblFileCount
            lblFileCount.AutoSize = true;
            lblFileCount.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblFileCount.Location = new Point(6, 17);
            lblFileCount.Name = "lblFileCount";
            lblFileCount.Size = new Size(49, 13);
            lblFileCount.TabIndex = 4;
            lblFileCount.Text = "EDI Files";

            // txtCounter
            txtCounter.BorderStyle = BorderStyle.FixedSingle;
            txtCounter.Location = new Point(47, 38);
            txtCounter.Name = "txtCounter";
            txtCounter.ReadOnly = true;
            txtCounter.Size = new Size(87, 20);
            txtCounter.TabIndex = 1;
            txtCounter.TextAlign = HorizontalAlignment.Right;

            // label1
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            label1.Location = new Point(7, 41);
            label1.Name = "label1";
            label1.Size = new Size(31, 13);
            label1.TabIndex = 0;
            label1.Text = "Acks";

            // btnRun
            btnRun.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            btnRun.Image = Resources.Run;
            btnRun.ImageAlign = ContentAlignment.MiddleLeft;
            btnRun.Location = new Point(11, 224);
            btnRun.Name = "btnRun";
            btnRun.Size = new Size(124, 43);
            btnRun.TabIndex = 10;
            btnRun.Text = "Run";
            btnRun.TextImageRelation = TextImageRelation.TextBeforeImage;
            btnRun.UseVisualStyleBackColor = true;
            btnRun.Click += BtnRun_Click;

            // selectPrinterDlg
            selectPrinterDlg.AllowPrintToFile = false;
            selectPrinterDlg.UseEXDialog = true;

            // imgLstVerif
            imgLstVerif.ImageStream = (ImageListStreamer)resources.GetObject("imgLstVerif.ImageStream");
            imgLstVerif.TransparentColor = Color.Transparent;
            imgLstVerif.Images.SetKeyName(0, "no");
            imgLstVerif.Images.SetKeyName(1, "yes");
            imgLstVerif.Images.SetKeyName(2, "yes_notActivated");
            imgLstVerif.Images.SetKeyName(3, "trial");

            // cmsFeatures
            cmsFeatures.ImageScalingSize = new Size(20, 20);
            cmsFeatures.Items.AddRange(new ToolStripItem[] { featuresAndLicensesToolStripMenuItem1 });
            cmsFeatures.Name = "contextMenuStrip1";
            cmsFeatures.Size = new Size(189, 26);
            cmsFeatures.Text = "Features and Licenses";

            // featuresAndLicensesToolStripMenuItem1
            featuresAndLicensesToolStripMenuItem1.Name = "featuresAndLicensesToolStripMenuItem1";
            featuresAndLicensesToolStripMenuItem1.Size = new Size(188, 22);
            featuresAndLicensesToolStripMenuItem1.Text = "Features and Licenses";
            featuresAndLicensesToolStripMenuItem1.Click += FeaturesAndLicensesToolStripMenuItem1_Click;

            // Frm999Main
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new Size(744, 519);
            Controls.Add(toolStripContainer1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            Name = "Frm999Main";
            Text = "HIPAA 999 Master - Functional Acknowledgment";
            WindowState = FormWindowState.Maximized;
            Load += Frm999Main_Load;
            HelpRequested += Frm999Main_HelpRequested;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            grpOutputMode.ResumeLayout(false);
            grpOutputMode.PerformLayout();
            grpImportToDB.ResumeLayout(false);
            grpImportToDB.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            toolStripContainer1.BottomToolStripPanel.PerformLayout();
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.ContentPanel.PerformLayout();
            toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.PerformLayout();
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            panelInfo.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            cmsFeatures.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
