/*
 * Sits between a main form and a MainFormProcessor. It tracks whether the user picked one file or
 * a whole folder, and stores the last-used folder in a registry wrapper under "LastDirectory". It
 * hands the chosen path and output flags to the processor. The processor is built with the form's
 * own start and finish handlers and with this class's progress handler, which turns the
 * processor's string tags into calls on the form. The other public methods open modal dialogs
 * owned by the form's window and log exceptions instead of throwing them. Dispose disposes the
 * processor and then raises Disposed.
 */
using Ediware;
using HIPAABase.Messages;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Windows.Threading;
using HIPAABase;

namespace HIPAAUtilities.MainForm
{
    public class MainFormPresenter : IComponent
    {
        #region Fields

        /// <summary>
        /// The view: it receives every status update, and its OwnerWindow owns each modal dialog
        /// opened here.
        /// </summary>
        private readonly IHipaaMainForm _mainForm;
        private readonly MainFormProcessor _processor;
        /// <summary>
        /// Registry wrapper used here for the "LastDirectory" and "PrinterName" keys; it is also
        /// handed to the company setup dialogs.
        /// </summary>
        private readonly RegistryUtil _reg;
        private readonly LogUtil _log;
        /// <summary>
        /// Extension used as the third entry of the open-file filter.
        /// </summary>
        private readonly string _fileType;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Set true by SelectDirectory and false by FileSelected; it decides whether ProcessFile
        /// sends FolderName or FileName.
        /// </summary>
        public bool UseDirectory { get; private set; }

        public string FolderName { get; private set; }

        /// <summary>
        /// The public setter changes only the path; ShortFileName and UseDirectory keep their old
        /// values.
        /// </summary>
        public string FileName { get; set; }

        public string ShortFileName { get; private set; }

        #endregion Properties

        #region Ctors

        public MainFormPresenter(IHipaaMainForm mainForm, EdiCommands cmd, LogUtil log, string fileType)
        {
            _mainForm = mainForm;
            // Start and finish go straight to the form, while progress goes through
            // Worker_ProgressChanged so it can add ShortFileName and the processor's counters.
            _processor = new MainFormProcessor(
                cmd,
                log,
                _mainForm.ProcessStarted,
                Worker_ProgressChanged,
                _mainForm.ProcessFinished);
            _log = log;
            _fileType = fileType;
            _reg = RegistryUtil.GetRegistryWrapper();
        }

        #endregion Ctors

        #region Methods

        public void ProcessFile(
            bool showOnScreen,
            bool createImage,
            bool print,
            bool createSpreadSheet,
            bool database,
            bool manualProcess = false,
            bool complianceCheck = false,
            bool createResponse = false,
            Action RunAfterFinish = null)
        {
            // Nothing runs without a usable path; ErrorsInPath has already shown the warning.
            if (ErrorsInPath())
            {
                return;
            }
            string path = UseDirectory ? FolderName : FileName;
            // Arguments are passed by position, and createResponse comes before complianceCheck
            // here, so keep this call in step with the processor's parameter list when editing
            // either one.
            _processor.ProcessFile(
                path,
                showOnScreen,
                createImage,
                print,
                createSpreadSheet,
                database,
                manualProcess,
                createResponse,
                complianceCheck,
                RunAfterFinish);
        }

        /// <summary>
        /// Returns true after warning when file mode has no file name, or a name with no separator.
        /// On success it also writes LastDirectory as a side effect. Folder mode is not checked and
        /// just stores FolderName.
        /// </summary>
        private bool ErrorsInPath()
        {
            if (!UseDirectory && string.IsNullOrEmpty(FileName))
            {
                HIPAAMessageBox.ShowWarning("Please select a file to process first", "No File selected");
                return true;
            }

            if (!UseDirectory)
            {
                // A name without a directory separator counts as no file. For "C:\Data\in.edi" this
                // stores "C:\Data".
                int index = FileName.LastIndexOfAny(new[] { '\\', Path.DirectorySeparatorChar });
                if (index < 0)
                {
                    HIPAAMessageBox.ShowWarning("Please select a file to process first", "No File selected");
                    return true;
                }
                _reg["LastDirectory"] = FileName.Substring(0, index);
            }
            else
            {
                _reg["LastDirectory"] = FolderName;
            }
            return false;
        }

        public void StopProcess()
        {
            _processor.StopProcess();
        }

        /// <summary>
        /// Maps the tag the processor puts in UserState to one form call; a tag not listed here is
        /// ignored.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (e.UserState.ToString())
            {
                case "FileIsChecked":
                    _mainForm.ComplianceCheckFinished();
                    return;

                case "StartParseFile":
                    _mainForm.ProcessFileStarted(ShortFileName);
                    break;

                case "ParsingIsReady":
                    // Record count is formatted with the culture from StringFunc.EngCulture, so
                    // the digits do not depend on the user's locale.
                    _mainForm.ParsingRecordIsFinished(_processor.RecordsCount.ToString(StringFunc.EngCulture));
                    break;

                case "PrintingIsReady":
                    _mainForm.ProcessRecordIsFinished(e.ProgressPercentage, _processor.ProcessingTime);
                    break;

                case "FileIsReady":
                    _mainForm.ProcessFileFinished(_processor.FileCount);
                    break;
            }
        }

        public void OpenFile()
        {
            try
            {
                // Falls back to the process working directory when the key is missing or empty.
                string directory = _reg["LastDirectory"] != null && !string.IsNullOrEmpty(_reg["LastDirectory"].ToString())
                    ? _reg["LastDirectory"].ToString()
                    : Environment.CurrentDirectory;
                OpenFile(directory, true);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        public void OpenSamplesFile()
        {
            try
            {
                // First tries a Samples folder under the common application data folder, built
                // from the product name; then tries a fixed path.
                string directory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    + "\\IxreNix\\" + Application.ProductName + "\\Samples";
                if (!Directory.Exists(directory))
                {
                    directory = "C:\\ProgramData\\IxreNix\\HIPAA Claim Attachment Master\\Samples\\";
                }
                // This second check covers the fixed path; if neither folder exists, the user is
                // warned and no dialog opens.
                if (!Directory.Exists(directory))
                {
                    HIPAAMessageBox.ShowWarning("Program did not find folder with samples.", "");
                    return;
                }
                OpenFile(directory, true);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// The filter has three entries, and FilterIndex is 1-based, so "All Files" is preselected.
        /// With _fileType "txt", the third entry reads "txt Files (*.txt)|*.txt".
        /// </summary>
        private void OpenFile(string initialDir, bool savePath)
        {
            try
            {
                using (var dialog = new OpenFileDialog())
                {
                    dialog.InitialDirectory = initialDir;
                    dialog.Filter = string.Format("All Files (*.*)|*.*|EDI files (*.edi)|*.edi|{0} Files (*.{0})|*.{0}",
                         _fileType);
                    dialog.FilterIndex = 1;

                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // SafeFileName is the file name without its folder; FileSelected uses it to
                    // cut the folder out of FileName.
                    FileSelected(dialog.FileName, dialog.SafeFileName, savePath);
                }

            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Switches to single-file mode. With savePath, the folder is found by removing the short
        /// name from the end of the full path: "C:\Data\in.edi" minus "in.edi" stores "C:\Data\",
        /// with a trailing separator, unlike ErrorsInPath.
        /// </summary>
        private void FileSelected(string fileName, string shortFileName, bool savePath)
        {
            FileName = fileName;
            ShortFileName = shortFileName;

            UseDirectory = false;
            if (savePath)
            {
                _reg["LastDirectory"] = ShortFileName != null ? fileName.Remove(fileName.Length - shortFileName.Length) : fileName;
            }
            _mainForm.FileSelected(ShortFileName);
        }

        public void SelectDirectory()
        {
            try
            {
                using (var folderBrowserDialog1 = new FolderBrowserDialog())
                {
                    // Same fallback to the working directory as OpenFile.
                    folderBrowserDialog1.SelectedPath = _reg["LastDirectory"] != null && !string.IsNullOrEmpty(_reg["LastDirectory"].ToString())
                        ? _reg["LastDirectory"].ToString()
                        : Environment.CurrentDirectory;

                    if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    _reg["LastDirectory"] = folderBrowserDialog1.SelectedPath;
                    FolderName = folderBrowserDialog1.SelectedPath;
                    UseDirectory = true;

                    _mainForm.DirectorySelected();
                }
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        public void SelectPrinter()
        {
            using (var dialog = new PrintDialog())
            {
                // A printer saved before is preselected; the new choice is stored only when the
                // dialog returns OK.
                if (!string.IsNullOrEmpty(_reg.RegistryValue("PrinterName")))
                {
                    dialog.PrinterSettings.PrinterName = _reg.RegistryValue("PrinterName");
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _reg["PrinterName"] = dialog.PrinterSettings.PrinterName;
                }
            }
        }

        /// <summary>
        /// The editor may pick or save a different file through its ref arguments. An empty name
        /// afterwards leaves the current selection alone; otherwise the file becomes the selection
        /// and its folder is remembered.
        /// </summary>
        public void ShowEditor(string helpTopicScreenCapture = "Reporting_an_Issue.htm",
            string helpFile = "TheEDIFileEditor.htm", string format = "Edi")
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Locals are needed because properties cannot be passed by ref.
                string fileName = FileName;
                string shortFileName = ShortFileName;
                EdiCommands.ShowEditor(_mainForm.OwnerWindow, ref fileName, ref shortFileName,
                    helpFile, helpTopicScreenCapture, _log);
                if (string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                FileSelected(fileName, shortFileName, true);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                _log.ErrorMessage(ex.Message);
            }
        }

        public void ShowLog(string helpFile)
        {
            try
            {
                FrmViewLog frm = new FrmViewLog(helpFile, "");
                frm.ShowDialog(_mainForm.OwnerWindow);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        public void ShowImageViewer(string imageOutFileDir, string helpPathForImageViewer = "",
            string helpPathIfPathIsEmpty = "")
        {
            try
            {
                // With no output folder the viewer does not open. Without a help topic a plain
                // warning is shown. Otherwise a MessageBox is shown whose Help button opens that
                // topic in HelpBase.HelpPath.
                if (string.IsNullOrEmpty(imageOutFileDir))
                {
                    string body = "You need to set output directory for image files";
                    const string title = "Error";
                    if (string.IsNullOrEmpty(helpPathIfPathIsEmpty))
                    {
                        HIPAAMessageBox.ShowWarning(body, title);
                    }
                    else
                    {
                        MessageBox.Show(body, title, MessageBoxButtons.OK, MessageBoxIcon.Error,
                       MessageBoxDefaultButton.Button1, (MessageBoxOptions)0, HelpBase.HelpPath, helpPathIfPathIsEmpty);
                    }
                    return;
                }
                FrmImageViewer frm = new FrmImageViewer(imageOutFileDir, helpPathForImageViewer);
                frm.ShowDialog(_mainForm.OwnerWindow);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex.Message);
            }
        }

        public void ShowCompanySetup(string helpPath, bool showEdiVersions,
            bool showEdiVersionOriginal, bool planIDIsRequired)
        {
            try
            {
                var f = new FrmCompanySetup(_reg, _log, helpPath, null, false)
                {
                    ShowEDIVersion = showEdiVersions,
                    ShowEDIVersionOriginal = showEdiVersionOriginal,
                    PlanIDIsRequired = planIDIsRequired
                };

                f.ShowDialog(_mainForm.OwnerWindow);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        public void ShowCreateCompanySetupTable(string helpPath, bool showOptionalFields = false, string prefix = "")
        {
            try
            {
                FrmCreateCompanyTable frm = new FrmCreateCompanyTable(helpPath, _reg, true, true, showOptionalFields, prefix);
                frm.ShowDialog(_mainForm.OwnerWindow);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
        }

        public void ShowStats(string helpPath)
        {
            try
            {
                FrmStats da = new FrmStats(_log, helpPath);
                da.ShowDialog(_mainForm.OwnerWindow);
            }
            catch (Exception e)
            {
                HIPAAMessageBox.ShowError(e.Message, "");
            }
        }

        /// <summary>
        /// Part of IComponent: the processor is disposed first, then Disposed is raised for any
        /// container listening.
        /// </summary>
        public void Dispose()
        {
            _processor.Dispose();
            Disposed?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Disposed;

        /// <summary>
        /// Shows a final status, hides the second label and the progress bar at once, and clears
        /// the status text after 7 seconds. The timer stops itself on its first tick, so it fires
        /// once. A DispatcherTimer ticks on the dispatcher of the thread that made it, so call this
        /// from the UI thread.
        /// </summary>
        public static void FinishStatus(string status, ToolStripStatusLabel label1, ToolStripStatusLabel label2,
            ToolStripProgressBar progress)
        {
            label1.Text = status;

            var timer = new DispatcherTimer()
            {
                Interval = new TimeSpan(0, 0, 0, 7)
            };

            timer.Tick += (s, e) =>
            {
                label1.Text = "";
                timer.Stop();
            };

            timer.Start();

            label2.Text = "";
            label2.Visible = false;
            progress.Visible = false;
        }
        #endregion Methods

        /// <summary>
        /// Required by IComponent; it is only stored.
        /// </summary>
        public ISite Site { get; set; }
    }
}
