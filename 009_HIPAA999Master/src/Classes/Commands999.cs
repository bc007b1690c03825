/*
 * Processes 999 acknowledgment files, one file or a whole directory, for screen preview, printing,
 * image creation and database export. Initialize drops any action that the license or database
 * setup cannot support, and fails when none remain. Execute then parses each file with a new
 * Handler999. Each record the handler reports goes to the shared print form and print processor
 * and, when export is on, to the shared SQL exporter. EndWorkWithFile closes out each file, and
 * Stop sets flags that the handler and later files check.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Ediware;

using HIPAABase.Messages;

using HIPAAUtilities;
using HIPAAUtilities.Print;

namespace HIPAA999Master.Classes
{
    class Commands999 : EdiCommands
    {
        #region fields
        private Handler999 _hndl;

        private readonly PrintProcessor _prnt;
        private PrintForm999 _form;
        private SQLExport999 _sqlExp;
        #endregion

        public string FilePath
        {
            get { return FileName; }
        }

        public Commands999()
        {
            _log = Log999.GetLog();
            Reg = Registry999.GetRegistryWrapper();
         
            _log.WithoutMessage = false;
            _prnt = new PrintProcessor(_log, false);

            // Without a visible main form the code-set dictionaries are loaded here, with no menu
            // to attach to.
            if (!LogUtil.FormIsVisible)
            {
                new Dictionaries999(null);
            }
        }

        #region public methods
        public override void Stop(bool auto = false)
        {
            // Checked at the start of each ParseFile and in EndWorkWithFile, so a stop also skips
            // files that have not started.
            _stopFlag = true;
            if (_hndl != null)
                _hndl.Stop = true;
            if (_prnt != null)
            {
                _prnt.Stop();
                _prnt.Finish();
            }
            // auto is true when the license checker stops the run, which drops the "by user"
            // wording.
            _log.LogEvent(auto ? "\tProcess was aborted." : "\tProcess was aborted by user.");
            _log.LogEvent("");
        }

        public override int RecordsCount
        {
            // Needs a handler, which exists only once ParseFile has created one.
            get { return _hndl.RecordsCount; }
        }

        public override bool Initialize()
        {
            // License limits apply only when running as this program. For example, a command line
            // with option X and no database license turns export off, and if nothing else is set,
            // Initialize returns false.
            if (Program.IsStandAloneApp)
            {
                if (NeedToCreateImage && !Program.License.CreateImagesIsLicensed)
                {
                    _log.ErrorMessage("License for image creation is not valid! Images will not be created.");
                    NeedToCreateImage = false;
                }
                if (NeedToExportToDb && !Program.License.DatabaseIsLicensed)
                {
                    _log.ErrorMessage("License for work with database is not valid! Records will not be exported.");
                    NeedToExportToDb = false;
                }                
            }
            if (NeedToExportToDb)
            {
                _sqlExp = new SQLExport999();
                // A failed connection turns export off for the whole run, so records are not
                // written one by one against it.
                if (!_sqlExp.Initialize(true))
                {
                    NeedToExportToDb = false;
                    _sqlExp.CloseConnection();
                }
            }
            if (!NeedToShowOnScreen && !NeedToPrintForm && !NeedToCreateImage && !NeedToExportToDb)
            {
                _log.ErrorMessage("No action is selected for file or directory!");
                return false;
            }

            if (!CheckPath())
                return false;

            if (!CheckSettings(false))
                return false;

            // Screen preview keeps messages on screen, and any other mode logs as file processing.
            _log.ShowOnlyOnScreen = NeedToShowOnScreen;
            _log.FileProcessing = !NeedToShowOnScreen;
            return true;
        }       

        public override void Execute()
        {           
            LogUtil.NewLogItem();

            if (!NeedToShowOnScreen)
            {
                _log.FileProcessing = true;
            }
            
            if (UseDirectory)
                ProcessEdiDirectory();
            else
                ParseFile();

            _log.FileProcessing = false;

            if (NeedToExportToDb)
            {
                _sqlExp.CloseConnection();
            }

            // Cleared so that a later Execute is not ended at once by an earlier Stop.
            _stopFlag = false;
        }
        #endregion

        #region BUSINESS LOGIC
        protected override void ParseFile()     // обрабатывает один файл
        {
            try
            {
                if (_stopFlag)
                    return;

                var imagePathProvider = new ImagePathProvider999(ShortFileName);
                // A false result skips parsing, but the finally block still runs EndWorkWithFile
                // for this file.
                if (!_prnt.SetTypeOfPrinting(imagePathProvider, null, NeedToPrintForm, NeedToCreateImage, NeedToShowOnScreen, ""))
                    return;

                InvokeStartParseFile(EventArgs.Empty);
                LogUtil.NewLogItem();

                StartTiming();

                if (!NeedToShowOnScreen)
                    _log.LogEvent("File '" + ShortFileName + "' processing started at " + StartFileTime.ToString());

                if (NeedToPrintForm)
                    _log.LogEvent("\tRecords will be printed");
                if (NeedToCreateImage)
                    _log.LogEvent("\tRecords Images will be created");
                if (NeedToExportToDb)
                    _log.LogEvent("\tClaim Status Records will be exported");

                // Only the display, print and image modes need a form. Export alone leaves _form
                // unset, and Hndl_RecordIsReady does not touch it in that case.
                if (NeedToShowOnScreen || NeedToCreateImage || NeedToPrintForm)
                {
                    string name = FileName;
                    // Keeps the text after the last directory separator: "C:\in\a.999" becomes
                    // "a.999". i > 0 keeps a name starting with a separator whole.
                    int i = name.LastIndexOfAny(new[] { '\\', System.IO.Path.DirectorySeparatorChar });
                    if (i > 0)
                        name = name.Substring(i + 1);
                    _form = new PrintForm999(name);
                }

                // A new handler for each file. Records are output inside Parse, through the
                // RecordIsReady handler.
                _hndl = new Handler999();
                _hndl.RecordIsReady += Hndl_RecordIsReady;

                _hndl.Parse(FileName);
            }
            catch (ApplicationException aex)
            {
                // ApplicationException messages appear as an error box only in screen mode, and
                // otherwise go to the log as plain events.
                if (NeedToShowOnScreen)
                    _log.ErrorMessage(aex.Message);
                else
                    _log.LogEvent(aex.Message);
            }
            catch (Exception ex)
            {
                _log.ErrorMessage(ex);
            }
            finally
            {
                EndWorkWithFile();
            }
        }
        #endregion
        #region PRIVATE methods
        private void EndWorkWithFile()
        {
            // A stopped run skips finishing the print, the statistics and the file cleanup, but
            // still raises FileIsReady and disposes the handler.
            if (_stopFlag)
            {
                InvokeFileIsReady(EventArgs.Empty);

                if (_hndl != null)
                {
                    _hndl.Dispose();
                    _hndl = null;
                }
                return;
            }
            // Printing is finished only when a handler exists and the file was parsed without
            // errors.
            if (_hndl != null && !_hndl.ErrorsInFile)
            {
                if (NeedToShowOnScreen || NeedToPrintForm || NeedToCreateImage)
                {
                    _prnt.Finish();
                }
            }

            _log.StatsInLog(_hndl != null ? _hndl.RecordsCount : 0);
            _log.ProcessingTimeResultInLog(0, StartFileTime, false);

            if (!NeedToShowOnScreen)
            {
                // Screen preview leaves the source file in place, while the other modes pass it to
                // DeleteOrRemoveFile after processing.
                DeleteOrRemoveFile();

                _log.LogEvent("\tProcessing  ended at " + DateTime.Now.ToString());
                _log.LogEvent("");
            }
            InvokeFileIsReady(EventArgs.Empty);

            // In directory mode, control goes on to ProcessFilesInEdiDirectory after this file's
            // event.
            if (UseDirectory)
                ProcessFilesInEdiDirectory();
        }
        #endregion

        #region EVENTS
        #region общие события
        private void Hndl_RecordIsReady(object sender, EventArgs e)
        {
            if (NeedToShowOnScreen || NeedToCreateImage || NeedToPrintForm)
            {
                _form.SetRecord(_hndl.Acknowledgment);
                bool res = _prnt.Print(_form);
                // In screen preview, a false print result stops the handler, so no further records
                // are shown.
                if (NeedToShowOnScreen && !res)
                {
                    InvokeRecordPrintingIsReady(e);
                    _hndl.Stop = true;
                }
            }
            if (NeedToExportToDb)
            {
                // One failed write turns export off for the remaining records and files of this
                // run.
                if (!_sqlExp.WriteAck(_hndl.Acknowledgment))
                    NeedToExportToDb = false;
            }
            // Raised for every record, whichever actions ran.
            InvokeRecordParsingIsReady(e);
        }
        #endregion
        #endregion
    }
}
