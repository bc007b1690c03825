/*
 * Main window of the 270 eligibility responder. It builds the manual-processing control, the
 * presenter and the EDI Exchange provider at construction time, and both of those receive this
 * form as a parameter. Run clicks go to the presenter, and the public IHipaaMainForm-style methods
 * near the end update the status bar, the counters and the Run/Stop button while a job runs.
 * btnRun.Text is shared state: ProcessStarted sets it to "Stop", ProcessFinished sets it back to
 * "Run", and ProcessFile reads it to choose between starting and stopping. SetVisibleElements
 * enables or disables the database features according to Program.License.
 */
using DynamicArrayNamespace;
using EDI_Exchange;
using EDI_Exchange.Integration;
using HipaaCustomControls.ScreenCapture;
using HIPAABase;
using HIPAABase.Messages;
using HIPAAEligibility;
using HIPAAEligibility.Classes;
using HIPAAsuiteRegistryManager;
using LanlaLio;
using HIPAAUtilities;
using HIPAAUtilities.CreateFiles;
using HIPAAUtilities.MainForm;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HIPAAEligibilityResponder.Classes;
using HIPAAEligibilityResponder.Properties;
using Cursors = System.Windows.Forms.Cursors;
using Font = System.Drawing.Font;
using IWin32Window = System.Windows.Forms.IWin32Window;
using Process = System.Diagnostics.Process;
using ProcessStartInfo = System.Diagnostics.ProcessStartInfo;

namespace HIPAAEligibilityResponder
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class frm270 : Form, IEdiExchangeCompatibleForm, IHipaaMainForm, ILicenseMainForm
    {
        /// <summary>
        /// Fetched once in the constructor and reused by the update check, table creation (its
        /// "Type" value), company setup, member search setup and the de-identify utility.
        /// </summary>
        private readonly RegistryEligResponder _reg;

        public bool UseDirectory { get; set; }

        /// <summary>
        /// Disposed in Frm270_FormClosing, so it lives exactly as long as the window.
        /// </summary>
        private readonly ScreenCaptureCaller _screenCaptureCaller;
        /// <summary>
        /// SetVisibleElements calls into this provider first, so it must be assigned before that
        /// method runs.
        /// </summary>
        private readonly EdiExchangeUIProvider _ediExchangeProvider;

        /// <summary>
        /// Added to Controls at runtime rather than in the designer. It stays hidden until a manual
        /// run finishes or the Workplace button is clicked.
        /// </summary>
        private readonly CntrlManualProcess _cntrlManualProcess;

        /// <summary>
        /// Every file, directory, editor, printer and run/stop action goes through this presenter.
        /// It receives the form, a Commands270 instance, the eligibility log and the "270"
        /// transaction code.
        /// </summary>
        private readonly MainFormPresenter _presenter;

        /// <summary>
        /// Order matters here: InitializeComponent creates the menus used below, and
        /// _cntrlManualProcess must exist before frm270_ResizeEnd sets its Width.
        /// _ediExchangeProvider must be assigned before SetVisibleElements runs.
        /// </summary>
        public frm270()
        {
            InitializeComponent();

            _cntrlManualProcess = new CntrlManualProcess();
            _cntrlManualProcess.AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(_cntrlManualProcess);
            _cntrlManualProcess.Location = new System.Drawing.Point(160, 63);
            _cntrlManualProcess.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
                                | AnchorStyles.Left | AnchorStyles.Right;
            // The handler is called directly with null arguments, which it ignores, to give the
            // new control its starting width.
            frm270_ResizeEnd(null, null);

            _cntrlManualProcess.Visible = false;

            _reg = RegistryEligResponder.GetRegistryWrapper();

            _screenCaptureCaller = new ScreenCaptureCaller(8, HelpBase.HelpAction("Reporting_an_Issue.htm"));
            _presenter = new MainFormPresenter(this, new Commands270(), LogEligibility.Instance, "270");
            // The instance is not kept. It receives the CodeSets menu item, which the designer
            // leaves without drop-down items.
            new DictionariesEligibility(codeSetsToolStripMenuItem, true);
            Help270.SetHelp();
            _ediExchangeProvider = new EdiExchangeUIProvider(this, new Commands270());

            // Applies the license gating once at startup.
            // FeaturesAndLicensesToolStripMenuItem_Click and the Database setup path call it again
            // later.
            SetVisibleElements();
        }

        #region public

        public bool formIsVisible = true;

        #endregion

        #region Events

        /// <summary>
        /// Adds the process bitness to the title, then runs the silent update check.
        /// </summary>
        private void Frm270_Load(object sender, EventArgs e)
        {
            // A pointer size of 4 bytes means a 32-bit process, so the title becomes "HIPAA
            // Eligibility Responder - 32bit". Any other size gives " - 64bit".
            if (IntPtr.Size == 4)
                Text += " - 32bit";
            else
                Text += " - 64bit";            
            
            // CheckForUpdates270 already catches and shows its own errors, so this catch only logs
            // what escapes that handler.
            try
            {
                CheckForUpdates270();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// The toolbar and the panel button share ProcessFile, so both of them act as Stop while a
        /// run is in progress.
        /// </summary>
        private void TsbRun_Click(object sender, EventArgs e)
        {
            ProcessFile();
        }

        private void BtnRun_Click(object sender, EventArgs e)
        {
            ProcessFile();
        }

        /// <summary>
        /// Records the start time in Program.ProcessStartDt on every click, including Stop clicks.
        /// </summary>
        private void ProcessFile()
        {
            Program.ProcessStartDt = DateTime.Now;
            // "Stop" is set by ProcessStarted and cleared by ProcessFinished. The tsbRun image
            // changes but its text does not, so this check on btnRun decides the action for both
            // buttons. The four leading false flags are passed as they stand, followed by the
            // import, manual, compliance and automatic options.
            if (btnRun.Text == "Stop")
                _presenter.StopProcess();
            else
                _presenter.ProcessFile(false, false, false, false, cbxData.Checked,
                    rdbManual.Checked, chkCompliance.Checked, rdbAuto.Checked);
        }

        private void OpenSampleFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _presenter.OpenSamplesFile();
            // False hides the file counter, because only one file was chosen.
            SetControlsOnInfoBar(false);
        }

        private void TsbOpen_Click(object sender, EventArgs e)
        {
            _presenter.OpenFile();
            SetControlsOnInfoBar(false);
        }

        /// <summary>
        /// Only this menu path is wrapped. Exceptions from OpenFile are logged by message here,
        /// while the toolbar path calls TsbOpen_Click unguarded.
        /// </summary>
        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TsbOpen_Click(sender, e);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }

        private void SelectPrinterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _presenter.SelectPrinter();
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets the controls on info bar.
        /// </summary>
        /// <param name="useDirectory">if set to <c>true</c> [use directory].</param>
        private void SetControlsOnInfoBar(bool useDirectory)
        {
            try
            {
                // Both counters are emptied so that numbers from an earlier run are not shown
                // against the new selection.
                txtRecordsCount.Text = "";
                txtFilesCount.Text = "";

                // The file counter is only meaningful in directory mode, so its label and box
                // follow the flag.
                lblFileCount.Visible = useDirectory;
                txtFilesCount.Visible = useDirectory;

                tsbRun.Enabled = true;
                btnRun.Enabled = true;

                // ChangeInfoBar toggles visibility, so it is called only when the panel is hidden.
                // Otherwise it would close the panel.
                if (!panelInfo.Visible)
                    ChangeInfoBar();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void EDIEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button open the editor with identical help topics and
            // the "Edi" argument.
            _presenter.ShowEditor("Reporting_an_Issue.htm", "TheEDIFileEditor.htm", "Edi");
        }

        private void TsbEdiEditor_Click(object sender, EventArgs e)
        {
            _presenter.ShowEditor("Reporting_an_Issue.htm", "TheEDIFileEditor.htm", "Edi");
        }

        private void InfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeInfoBar();
        }
        private void TsbInfoBar_Click(object sender, EventArgs e)
        {
            ChangeInfoBar();
        }

        /// <summary>
        /// Toggles the left panel. The tsbInfo icon and tooltip always describe the next action,
        /// not the current state.
        /// </summary>
        private void ChangeInfoBar()
        {
            if (panelInfo.Visible)
            {
                panelInfo.Visible = false;
                tsbInfo.Image = Resources.Info;
                tsbInfo.ToolTipText = "Show Info Bar";
            }
            else
            {
                panelInfo.Visible = true;
                tsbInfo.Image = Resources.Delete;
                tsbInfo.ToolTipText = "Close Info Bar";
                viewToolStripMenuItem.Checked = true;
            }
        }

        #endregion

        /// <summary>
        /// Runs as a two-step wizard. Database setup comes first, then, only after OK and a Yes
        /// answer, EDI Exchange setup. Cancelling at either step skips the exchange setup.
        /// </summary>
        private void MnuExport_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmExport = new Frm270SQLSetup())
                {
                    if (frmExport.ShowDialog() == DialogResult.OK)
                        if (HIPAAMessageBox.ShowConfirmation("Next step is to setup EDI Exchange. Do you want to continue?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            try
                            {
                                var ediExchangeForm = new FrmExchangeSetup(true);
                                ediExchangeForm.ShowDialog(this);
                                // The exchange settings may have changed, so the gated menu items
                                // and buttons are recomputed.
                                SetVisibleElements();
                            }
                            catch (Exception ex)
                            {
                                LogEligibility.Instance.ErrorMessage(ex);
                            }
                }
            }
            catch (Exception ex)
            {
                // The outer catch logs only the message, whereas the inner one logs the whole
                // exception.
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }

        private void MnuCreateTables_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown modeless and owned by this form, so the main window stays usable. The
                // instance is not disposed here.
                var frmCreateTable = new Frm270CreateTable(_reg.RegistryValue("Type"), true, true);
                frmCreateTable.Show(this);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }

        private void MnuExportedEligibilitys_Click(object sender, EventArgs e)
        {
            try
            {
                // The manual-processing grid is hidden so it does not sit behind the SQL requests
                // window.
                if (_cntrlManualProcess.Visible)
                    _cntrlManualProcess.Visible = false;

                // Resets the static HandlerEligibility state, so the requests window starts with
                // no current item and an empty colEBI collection instead of data left from a
                // previous file.
                HandlerEligibility.CurrentID = 0;
                HandlerEligibility.colEBI.Clear();
                HandlerEligibility.CurrentItem = null;

                // The request loader is passed as a delegate. The response provider is given the
                // window itself, and status text from the window is sent to the status bar.
                var frmQueries = new FrmEligSQLRequests(SqlToArray270.GetRequest);
                frmQueries.SetCreateResponseProvider(new CreateResponseFromDBProvider(frmQueries));
                frmQueries.UpdateStatusEvent += FrmSqlEligibility_UpdateStatusEvent;
                frmQueries.ShowDialog();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// A null or empty status hides the file-name label, and any other text shows it. Update
        /// repaints the label at once instead of waiting for the next paint message.
        /// </summary>
        private void FrmSqlEligibility_UpdateStatusEvent(object sender, UpdateStatusEventArgs e)
        {
            if (String.IsNullOrEmpty(e.Status))
            {
                this.tsLblFileName.Text = "";
                this.tsLblFileName.Visible = false;
            }
            else
            {
                this.tsLblFileName.Text = e.Status;
                this.tsLblFileName.Visible = true;
            }

            this.Update();
        }

        private void MnuExportedResponse_Click(object sender, EventArgs e)
        {
            try
            {
                // The status label itself is passed in, so the dialog writes to the main window's
                // status bar directly.
                using (var frmExportedResponse = new FrmEligResponseMembers(tsLblFileName))
                {
                    frmExportedResponse.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }

        private void FieldMappingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmFieldsMapping = new Frm270FieldMappings())
                    frmFieldsMapping.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void CompanySetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The registry wrapper, log, help topic and company entity code are passed in,
                // with the final flag false.
                using (var frmcompanySetup = new FrmCompanySetup(_reg, LogEligibility.Instance, "CompanySetup.htm", DictionariesEligibility.EntityCodeCompany, false))
                    frmcompanySetup.ShowDialog();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void PathSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmPathSetup = new FrmSetUp())
                    frmPathSetup.ShowDialog();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void DelimitersSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmDelimiters = new FrmDelimiters("delimiter_setup.htm"))
                    frmDelimiters.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        #region Help

        /// <summary>
        /// Shared by the Help menu item, the Help toolbar button and F1 through HelpRequested.
        /// Failures are logged rather than shown.
        /// </summary>
        private void ShowHelp()
        {
            try
            {
                HelpBase.ShowHelp(this);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }

        private void HelpDocumentationToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void TsbHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void Frm270_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void ViewManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The manual is expected in the Help folder next to the executable.
                var filePath = Application.StartupPath + "\\Help\\HIPAAEligibilityResponder.pdf";
                // A missing manual gives a warning and stops. Nothing is logged.
                if (File.Exists(filePath) == false)
                {
                    HIPAAMessageBox.ShowWarning("Can't find Manual.", "");
                    return;
                }
                // UseShellExecute with the "open" verb hands the PDF to whatever program is
                // registered for it.
                Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true, Verb = "open" });
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error");
            }
        }

        private void ToolStripButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // PerformClick reuses the menu handler, so the toolbar button gets the same file
                // check and error box.
                viewManualToolStripMenuItem.PerformClick();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var frmAbout = new FrmAbout();
                frmAbout.ShowDialog();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }

        private void MnuCheckForUpdates_Click(object sender, EventArgs e)
        {
            // True makes the check report its result in a message box, unlike the silent check run
            // at startup.
            CheckForUpdates270(true);
        }

        /// <summary>
        /// The version of the executing assembly is compared by CheckForNewVersion, which receives
        /// toolStripStatusLabel3 (labelled "Update") to display the outcome.
        /// </summary>
        private void CheckForUpdates270(bool showResultInMessageBox = false)
        {
            try
            {
                var version = Assembly.GetExecutingAssembly().GetName().Version;
                CheckForUpdate.CheckForNewVersion("HIPAAEligibilityResponder", toolStripStatusLabel3, version,
                                                      showResultInMessageBox, _reg);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error!");
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the Frm270 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void Frm270_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is never cancelled here. The only step is releasing the screen capture
            // caller.
            _screenCaptureCaller.Dispose();
        }

        private void ReportAnIssueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelpBase.ReportIssue();
        }

        #endregion

        private void ViewLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmViewLog = new FrmViewLog("", ""))
                    frmViewLog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private void BtnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OpenDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In directory mode the per-file tooltip set by FileSelected no longer applies, so all
            // tips are removed and the file counter is shown.
            _presenter.SelectDirectory();
            toolTipFileName.RemoveAll();
            SetControlsOnInfoBar(true);
        }

        /// <summary>
        /// Manual is checked in the designer and Open Directory starts disabled. Each handler acts
        /// only when its own button becomes checked, so Open Directory is enabled exactly while
        /// automatic mode is selected.
        /// </summary>
        private void RdbManual_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbManual.Checked)
            {
                openDirectoryToolStripMenuItem.Enabled = false;
            }
        }

        private void RdbAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbAuto.Checked)
            {
                openDirectoryToolStripMenuItem.Enabled = true;
            }
        }

        private void ProjectHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmAbout = new FrmProjectHistory();
            frmAbout.ShowDialog();
        }

        /// <summary>
        /// Every item in the Database menu, including its separators, follows DatabaseIsLicensed,
        /// as do the automatic mode and Import Data options. The validation image is refreshed
        /// last.
        /// </summary>
        public void SetVisibleElements()
        {
            _ediExchangeProvider.SetVisibleElements();
            rdbAuto.Enabled = Program.License.DatabaseIsLicensed;
            cbxData.Enabled = Program.License.DatabaseIsLicensed;
            foreach (ToolStripItem item in mnuDataExport.DropDownItems)
            {
                item.Enabled = Program.License.DatabaseIsLicensed;
            }

            Program.License.LicenseValidation(tsbImgValidation, imgLstVerif);
        }

        public Form MainForm
        {
            get { return this; }
        }

        private void HelpToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
        }
        private void DeIdentifyUtilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The report-an-issue handler is passed as a callback for the utility to use.
            DeIdentifyUtil.ShowDeIdentifyUtil(_reg, LogEligibility.Instance, ReportAnIssueToolStripMenuItem_Click);
        }

        private void FeaturesAndLicensesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The features dialog may change the license, so visibility is recomputed
                // afterwards.
                Program.License.ShowControlFeatures();
                SetVisibleElements();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// The properties and methods from here on are the form's side of the interfaces it
        /// implements. The presenter and the EDI Exchange provider reach them through the form
        /// passed to their constructors.
        /// </summary>
        public IWin32Window MessageOwner => this;

        public ToolStripMenuItem EdiExchangeMenuItem => eDIToolStripMenuItem;

        public ToolStripButton GetFilesToolStripBtn => tsbGetFiles;

        public ToolStripButton CheckInboxToolStripBtn => tsbInbox;

        public CheckBox ComplianceCheckCheckBox => chkCompliance;

        /// <summary>
        /// Matches the "270" code given to the presenter.
        /// </summary>
        public string TransactionType => "270";

        public bool ShowSendLog => true;

        public bool ShowCompanySetupScript => true;

        public IWin32Window OwnerWindow => this;


        public void ComplianceCheckStarted()
        {
            tsLblFileStatus.Visible = true;
            tsLblFileStatus.Text = "Checking on compliance...";
        }

        public void ComplianceCheckFinished()
        {
            // Clears the text but leaves the label visible. ProcessFileStarted and ProcessFinished
            // manage its visibility afterwards.
            tsLblFileStatus.Text = "";
        }

        public void ProcessStarted()
        {
            // Changing the text to "Stop" is what makes the next Run click call StopProcess.
            // DoEvents lets the change paint and lets pending input, such as that click, be
            // handled during the run.
            btnRun.Text = "Stop";
            btnRun.Image = Resources.StopRun;
            tsbRun.Image = Resources.StopRun;
            Application.DoEvents(); 
        }

        public void ProcessFileStarted(string shortFileName)
        {
            tsLblFileName.Text = "File Name: " + shortFileName;
            tsLblFileName.Visible = true;
            tsLblFileStatus.Text = "";
            tsLblFileStatus.Visible = true;
            // When the presenter is not in directory mode, the counters reset for each file. In
            // directory mode they keep their values across files.
            if (!_presenter.UseDirectory)
            {
                txtRecordsCount.Text = "";
                txtFilesCount.Text = "";
            }

            Application.DoEvents();
        }

        public void ParsingRecordIsFinished(string recordCount)
        {
            txtRecordsCount.Text = recordCount;
        }

        public void ProcessRecordIsFinished(int percentOfFileDone, string time)
        {
            // Manual mode shows no progress, and the results appear in the grid later.
            if (rdbManual.Checked) return;

            if (!tsProgressBar.Visible)
                tsProgressBar.Visible = true;

            // The designer leaves the progress bar at its default range of 0 to 100, so the value
            // must fall in that range. For example, 45 fills the bar 45 percent.
            tsProgressBar.Value = percentOfFileDone;
            tsLblFileStatus.Text = time;
            Application.DoEvents();
        }

        public void ProcessFileFinished(string fileCount)
        {
            if (rdbManual.Checked) return;

            tsProgressBar.Value = 100;
            // The file count is written only when the counter is visible, which means directory
            // mode.
            if (txtFilesCount.Visible)
                txtFilesCount.Text = fileCount;
            Application.DoEvents();
        }
        public void ProcessFinished(string status)
        {
            // In manual mode the file name and record count are logged, and the grid is loaded
            // with the processed file. In automatic mode the grid is hidden.
            if (rdbManual.Checked)
            {   
                LogEligibility.Instance.ProcessingInLogFile(_presenter.ShortFileName, txtRecordsCount.Text);

                _cntrlManualProcess.Visible = true;
                _cntrlManualProcess.ShowGrid(_presenter.FileName, _presenter.ShortFileName);
            }
            else if (rdbAuto.Checked)
            {
                _cntrlManualProcess.Visible = false;
            }

            Cursor.Current = Cursors.Default;
            MainFormPresenter.FinishStatus(status, tsLblFileName, tsLblFileStatus, tsProgressBar);
            // Restores "Run" so that the next click starts a new process instead of stopping one.
            btnRun.Text = "Run";
            btnRun.Image = Resources.Run;
            tsbRun.Image = Resources.Run;
            Application.DoEvents();
        }

        public void FileSelected(string shortFileName)
        {
            // The tooltip with the file name is attached to the records box. DirectorySelected and
            // directory opening remove it again.
            toolTipFileName.SetToolTip(txtRecordsCount, shortFileName);
            tsbRun.Enabled = true;
            btnRun.Enabled = true;
            tsLblFileName.Visible = true;
            tsLblFileName.Text = "File Name : " + shortFileName;
        }

        public void DirectorySelected()
        {
            // Resets the file label to black regular text, in case other code changed its style.
            lblFileCount.ForeColor = Color.Black;
            lblFileCount.Font = new Font(lblFileCount.Font.FontFamily, lblFileCount.Font.Size, FontStyle.Regular);

            txtRecordsCount.Visible = true;
            try
            {
                toolTipFileName.RemoveAll();
            }
            catch (System.InvalidOperationException ioex)
            {
                // An InvalidOperationException whose message contains "Adding the tip" is ignored.
                // Any other exception is rethrown.
                if (!ioex.Message.Contains("Adding the tip"))
                    throw;
            }
            txtRecordsCount.Text = "";
            txtFilesCount.Text = "";
            tsbRun.Enabled = true;
            btnRun.Enabled = true;

            if (!panelInfo.Visible)
                ChangeInfoBar();
        }

        private void StatisticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var frmStatistics = new FrmStats(LogEligibility.Instance, "");
                frmStatistics.ShowDialog(this);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "");
            }
        }

        private void TsbImgValidation_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right click opens the features menu.
            if (e.Button != MouseButtons.Right)
                return;

            var toolStripItem = (ToolStripItem)sender;
            // e.X and e.Y are relative to the item, so the item's bounds are added to place the
            // menu in statusStrip1 coordinates. For example, an item at X=990 clicked at e.X=10
            // opens the menu at X=1000.
            cmsFeatures.Show(statusStrip1, toolStripItem.Bounds.X + e.X,
                toolStripItem.Bounds.Y + e.Y);
        }

        private void StoredEligibilityResponsesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var frm = new FrmEligCheckerSQLRecords();
                frm.StatusChanged += StatusChanged;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Same display rule as FrmSqlEligibility_UpdateStatusEvent, applied to the stored
        /// responses window.
        /// </summary>
        private void StatusChanged(object sender, UpdateStatusEventArgs args)
        {
            if (String.IsNullOrEmpty(args.Status))
            {
                this.tsLblFileName.Text = "";
                this.tsLblFileName.Visible = false;
            }
            else
            {
                this.tsLblFileName.Text = args.Status;
                this.tsLblFileName.Visible = true;
            }

            this.Update();
        }

        private void StoredCoveredHealthPlansToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmCoveredPlans = new FrmEligCoveredPlan())
                    frmCoveredPlans.ShowDialog(this);
            }
            catch (Exception ex)
            {
                // These database windows report errors through LogUtil.MessageBoxWithException
                // rather than the eligibility log.
                LogUtil.MessageBoxWithException(ex);
            }
        }

        private void ImportCoveredBenefitsFromExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmImportExcel = new FrmImportFromExcel())
                    frmImportExcel.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
            }
        }

        private void settingsManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmReg = new RegistryManagerForm())
                    frmReg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "");
            }
        }

        private void frm270_ResizeEnd(object sender, EventArgs e)
        {
            // Keeps the grid 200 pixels narrower than the window. A window 1222 pixels wide gives
            // a control 1022 pixels wide.
            _cntrlManualProcess.Width = this.Width - 200;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu item labelled Troubleshooter opens ForceUninstaller modally.
                using (var frmTrouble = new ForceUninstaller())
                    frmTrouble.ShowDialog(this);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "");
            }
        }

        private void Workplace_Click(object sender, EventArgs e)
        {
            // Brings back the manual-processing grid with whatever it last showed, and hides the
            // file-name label.
            this.tsLblFileName.Visible = false;
            _cntrlManualProcess.Visible = true;
            _cntrlManualProcess.Focus();
        }

        private void databaseArchivingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmDatabArch = new FrmDatabaseArchiving())
                    frmDatabArch.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
            }
        }

        private void databaseArchivingSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmDatabSetup = new FrmDatabaseArchivingSetup())
                    frmDatabSetup.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
            }
        }

        private void memberSearchConditionSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmMemberSearchConditionSetup = new FrmMemberSearchConditionSetup(_reg))
                    frmMemberSearchConditionSetup.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
            }
        }

        private void databaseSchemaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (var frmDatabSchema = new FrmDatabaseSchema())
                    frmDatabSchema.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
            }
        }

        /// <summary>
        /// These explicit interface members forward to the Form's own Close, Hide, Show and
        /// Activate. Show calls base.Show directly.
        /// </summary>
        void ILicenseMainForm.Close()
        {
            Close();
        }

        void ILicenseMainForm.Hide()
        {
            this.Hide();
        }

        void ILicenseMainForm.Show()
        {
            base.Show();
        }

        void ILicenseMainForm.Activate()
        {
            Activate();
        }
    }
}
