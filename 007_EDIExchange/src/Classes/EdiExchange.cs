/*
 * Static helpers for the EDI exchange feature. They read settings from the registry (inbox,
 * processed folder and flags), check the license and initialization, build per-partner processed
 * folders, write transaction log records and response files, and drive auto-processing. StopFlag
 * is shared state: setting it true also stops the FileProcessor currently held. Both auto-process
 * methods check the flag between stages and return early, and both reset it to false in finally,
 * so a stop request applies only to the run in progress. CheckChangesInUpdateEdiExchange runs
 * staged one-time checks and records progress in the "ExchangeUpdate" registry value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.License;
using HIPAABase.Messages;
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
    public static class EdiExchange
    {
        /// <summary>
        /// Assigned only while AutoprocessInbox scans the inbox, so the StopFlag setter can call
        /// StopProcess on that scan.
        /// </summary>
        private static FileProcessor processor;
        private static bool _stopFlag;
        /// <summary>
        /// Created on the first call to WriteProcessingInTransLogWithErrors and reused by every
        /// later call.
        /// </summary>
        private static SqlToArrayExchange _sql;

        public static bool StopFlag
        {
            get
            {
                return _stopFlag;
            }
            set
            {
                _stopFlag = value;
                // Only a true value reaches the processor; setting false just clears the flag and
                // restarts nothing.
                if (_stopFlag && processor != null)
                {
                    processor.StopProcess();
                }
            }
        }

        /// <summary>
        /// Raises the flag first, which also stops any held FileProcessor, then stops the given
        /// command; a null command is skipped.
        /// </summary>
        public static void StopProcess(ILicenseCmd cmd)
        {
            StopFlag = true;
            if (cmd != null)
            {
                cmd.Stop(true);
            }
        }

        /// <returns>"....Inbox"</returns>
        public static string InboxDirectory
        {
            get
            {
                // Reads the same "Inbox" registry value as GetInboxDir.
                return Registry.GetRegistryWrapper().RegistryValue("Inbox");
            }
        }

        /// <returns>"....Processed"</returns>
        public static string GetProcessedFileDir()
        {
            return Registry.GetRegistryWrapper().RegistryValue("Processed");
        }

        public static string GetInboxDir()
        {
            return Registry.GetRegistryWrapper().RegistryValue("Inbox");
        }

        /// <returns>true if Edi Exchange Is Initialized</returns>
        public static bool EdiExchangeInitialized()
        {
            bool res;
            // TryParse leaves res false when the value is missing or is not "true"/"false"
            // (matched case-insensitively), so an unset value counts as not initialized.
            bool.TryParse(Registry.GetRegistryWrapper().RegistryValue("EdiExchangeChecked"), out res);
            return res;
        }

        /// <summary>
        /// <para>1. Check on license</para>
        /// <para>2. Check on Initialized</para>
        /// </summary>
        /// <returns>true if EDI Exchange is licensed and initialized</returns>
        public static bool EdiExchangeIsUsed
        {
            get
            {
                // Initialization is read first; because && short-circuits, the license is
                // consulted only when initialization is true.
                return EdiExchangeInitialized() && ProgramLicense.CurrentLicense.EdiExchangeIsLicensed;
            }
        }

        /// <summary>
        /// check to license and to Initialized
        /// </summary>
        public static bool CheckEdiExchange(bool showMessage)
        {
            // The license is checked before initialization, so an unlicensed install never reaches
            // the initialization message box.
            if (!ProgramLicense.CurrentLicense.EdiExchangeIsLicensed)
            {
                if (showMessage)
                {
                    LogExchange.Instance.LogEvent("License for EDI Exchange is not valid!");
                }
                return false;
            }
            // With showMessage true, a missing initialization can produce both the message box
            // from CheckEdiExchangeInitialized (when the form is visible) and the log line below.
            if (!CheckEdiExchangeInitialized(showMessage))
            {
                if (showMessage)
                {
                    LogExchange.Instance.LogEvent("EDI Exchange is not initialized!");
                }
                return false;
            }
            return true;
        }

        /// <returns>for example ....Processed\tradingPartner\835\2010\Aug\20</returns>
        public static string GetProcessedFileDirForTP(string tradingPartnerId, string fileType, SqlToArrayExchange sql, string payloadID = "")
        {
            try
            {
                string tpFolder = "";
                // A null SqlToArrayExchange returns an empty string instead of a folder path.
                if (sql == null)
                {
                    LogExchange.Instance.ErrorMessage("Can't connect to server. Connection parameters are empty.");
                    return "";
                }
                TPFolders tpFolders = sql.ReadTradingPartnerFoldersSQL(tradingPartnerId);
                // An unknown partner is logged, and also written to the transaction log when a
                // payload ID is given, but processing continues with an empty tpFolder. The result
                // is then the dated folder directly under the processed root, with no partner
                // segment.
                if (tpFolders == null)
                {
                    string msg = "The Trading Partner with the ID '" + tradingPartnerId + "' is not set up.";
                    LogExchange.Instance.LogEvent("\t" + msg);
                    if (!string.IsNullOrWhiteSpace(payloadID))
                    {
                        EdiExchange.WriteProcessingInTransLogWithErrors(payloadID, "Sender", msg);
                    }
                }
                else
                {
                    tpFolder = tpFolders.Processed;
                }
                return GetFolderForTP(Registry.GetRegistryWrapper().RegistryValue("Processed"), tpFolder, fileType);
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage(x);
                return "";
            }
        }

        /// <summary>
        /// Works like the overload above, but takes the partner folder from an already loaded
        /// TradingPartnerUtility; a null partner is treated as unknown and gives no partner
        /// segment.
        /// </summary>
        public static string GetProcessedFileDirForTP(string tradingPartnerId, string fileType, TradingPartnerUtility tradingPartner, string payloadID = "")
        {
            try
            {
                string tpFolder = "";
                if (tradingPartner == null)
                {
                    string msg = "The Trading Partner with the ID '" + tradingPartnerId + "' is not set up.";
                    LogExchange.Instance.LogEvent("\t" + msg);
                    if (!string.IsNullOrWhiteSpace(payloadID))
                    {
                        EdiExchange.WriteProcessingInTransLogWithErrors(payloadID, "Sender", msg);
                    }
                }
                else
                {
                    tpFolder = tradingPartner.Folders.ProcessedFolder;
                }
                return GetFolderForTP(Registry.GetRegistryWrapper().RegistryValue("Processed"), tpFolder, fileType);
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage(x);
                return "";
            }
        }

        /// <summary>
        /// <para>Check on Edi Exchange Initialized</para>
        /// </summary>
        /// <returns>bool EdiExchangeInitialized + Show Message</returns>
        public static bool CheckEdiExchangeInitialized(bool showMessage = true)
        {
            bool res = EdiExchangeInitialized();
            // The box appears only when initialization is missing, the log form is visible and
            // showMessage is true; the return value is the same in every case.
            if (!res && LogUtil.FormIsVisible && showMessage)
            {
                System.Windows.Forms.MessageBox.Show("You need to initialize EDI Exchange!", "EDI Exchange", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand,
                    System.Windows.Forms.MessageBoxDefaultButton.Button1, 0, HelpBase.HelpPath, System.Windows.Forms.HelpNavigator.Topic, "edi_exchange_setup.htm");
            }
            return res;
        }

        public static void WriteProcessingInTransLogWithErrors(string payloadId, string errorCode, string errorMessage,
            string tradingPartnerID = "", string fileName = "", string transType = "", string recordIDs = "", int recordCount = 0, string origType = "")
        {
            if (_sql == null)
            {
                _sql = new SqlToArrayExchange();
            }
            // Record layout: field 1 is the transaction type and fields 2 and 3 hold today's date
            // and the current time, converted through Iconv with the "D" and "MT" codes. Field 4
            // is the Windows user, 5 the record IDs, 9 the partner ID, 10 the record count, 13 the
            // payload ID, 14 the original type, 15 the error code and 16 the message.
            DynamicArray mainItem = new DynamicArray();
            mainItem.Field(1).StringValue = transType;
            mainItem.Iconv(DateTime.Today.ToString("MM/dd/yyyy"), "D", new int[] { 2 });
            mainItem.Iconv(DateTime.Now.ToString("HH:mm:ss"), "MT", new int[] { 3 });
            mainItem.Field(4).StringValue = Environment.UserName;
            mainItem.Field(5).StringValue = recordIDs;
            mainItem.Field(9).StringValue = tradingPartnerID;
            mainItem.Field(10).StringValue = recordCount.ToString();
            mainItem.Field(13).StringValue = payloadId;
            mainItem.Field(14).StringValue = origType;
            mainItem.Field(15).StringValue = errorCode;
            // A message longer than 1024 characters is cut to its first 1024; a null message stays
            // null, because the ?. comparison is then false.
            mainItem.Field(16).StringValue = errorMessage?.Length > 1024 ? errorMessage.Substring(0, 1024) : errorMessage;
            // The record key is the trimmed partner ID, an asterisk and the file name; for
            // example, partner "TP1 " with file "a.edi" gives "TP1*a.edi".
            _sql.WriteInTransLog(tradingPartnerID.Trim() + "*" + fileName, mainItem, null, true);
            mainItem.Dispose();
        }

        /// <summary>
        /// Returns the full path of the written response file, or an empty string on any failure.
        /// shortFileNameResponse is set as soon as the name is built, so it can be non-empty even
        /// when the write fails and "" is returned.
        /// </summary>
        public static string WriteToFileResponse(string outbox, string nameOfIncomingFile, string extension, string content, string interchangeID,
            CompanySetup itemCompany, TradingPartnerUtility tradingPartner, LogUtil log, out string shortFileNameResponse)
        {
            shortFileNameResponse = "";
            string pathToResponseFile;
            try
            {
                // An empty outbox is a silent no-op: nothing is logged and "" is returned.
                if (string.IsNullOrEmpty(outbox))
                {
                    return "";
                }
                if (!Directory.Exists(outbox))
                {
                    log.ErrorMessage("Directory " + outbox + " doesn't exist!", "Error while writing of " + extension + " File");
                    return "";
                }
                shortFileNameResponse = Classes.FileNames.FileNameCreator.CreateFileNameResponse(nameOfIncomingFile, extension, interchangeID, itemCompany, tradingPartner);
                pathToResponseFile = Path.Combine(outbox, shortFileNameResponse);
                if (!CreateUtil.WriteToFile(pathToResponseFile, content, log, "\tFile is saved: "))
                {
                    log.ErrorMessage("Error while writing of " + extension + " File", "Error");
                    return "";
                }
            }
            catch (Exception x)
            {
                log.ErrorMessage(x);
                return "";
            }
            return pathToResponseFile;
        }

        /// <summary>
        /// <para> based on setting: don't make folders. Store all in root.</para>
        /// </summary>
        /// <param name="tpFolder">folder with ID of the trading partner</param>
        /// <returns>folder with ID of the trading partner, file type (i.e. 835) + Create Directory if needed</returns>
        internal static string GetFolderForTP(string rootFolder, string tpFolder, string fileType)
        {
            try
            {
                string res = rootFolder;
                // When the root folder does not exist it is returned unchanged and nothing is
                // created. Otherwise the partner, file type and date segments are appended, each
                // blank one is skipped, and the full path is created.
                if (!Directory.Exists(res))
                {
                    return res;
                }
                if (!string.IsNullOrWhiteSpace(tpFolder))
                {
                    res = Path.Combine(res, tpFolder);
                }
                if (!string.IsNullOrWhiteSpace(fileType))
                {
                    res = Path.Combine(res, fileType);
                }
                // Example: root C:\Proc, partner folder TP1 and type 837 give
                // C:\Proc\TP1\837\<year>\<month>\<day>. When DoNotHashFilesAccrossFolders is set
                // the date part is empty, and Path.Combine leaves C:\Proc\TP1\837.
                res = Path.Combine(res, GetDirectoryPathByDate());

                if (!Directory.Exists(res))
                {
                    // CreateDirectory builds every missing level, so the partner and type folders
                    // need not exist beforehand.
                    Directory.CreateDirectory(res);
                }
                return res;
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage(x);
                return "";
            }
        }

        /// <summary>
        /// Builds a relative path from the four-digit year, the month abbreviation from the current
        /// culture and the two-digit day; a null date means the current time.
        /// </summary>
        public static string GetDirectoryPathByDate(DateTime? date = null)
        {
            // When this setting is on, files are not spread across dated folders and an empty
            // segment is returned.
            if (DoNotHashFilesAccrossFolders)
            {
                return string.Empty;
            }
            date = date ?? DateTime.Now;
            string year = date.Value.ToString("yyyy");
            string month = date.Value.ToString("MMM");
            string day = date.Value.ToString("dd");
            return Path.Combine(year, month, day);
        }

        /// <summary>
        /// Each of these flags parses its registry value with bool.TryParse, so a missing or
        /// unparsable value reads as false.
        /// </summary>
        public static bool CheckOnComplianceOutgoingFiles
        {
            get
            {
                bool get;
                bool.TryParse(Registry.GetRegistryWrapper().RegistryValue("CheckOutgoing"), out get);
                return get;
            }
        }
        public static bool HaltOutgoingFiles
        {
            get
            {
                bool get;
                bool.TryParse(Registry.GetRegistryWrapper().RegistryValue("HaultOutgoing"), out get);
                return get;
            }
        }
        public static bool DoNotHashFilesAccrossFolders
        {
            get
            {
                bool get;
                bool.TryParse(Registry.GetRegistryWrapper().RegistryValue("DoNotHashFilesAccrossFolders"), out get);
                return get;
            }
        }

        public static void AutoprocessInbox(DatabaseSettings dbSettings, EdiCommands cmd)
        {
            try
            {
                // Returns early, in this order, when licensing or initialization fails, the flag
                // is set, the FTP scan reports failure, or the flag was set during that scan.
                // Because || short-circuits, the FTP scan runs only after the first two tests
                // pass.
                if (!CheckEdiExchange(true)
                    || StopFlag
                    || !new FtpScanner().ScanFtpServers()
                    || StopFlag)
                {
                    return;
                }
                // Kept in the static field before scanning, so StopFlag = true set from elsewhere
                // can stop this scan.
                processor = new FileProcessor();
                int filesCount = processor.ScanInbox(null, "");
                // A count of zero ends the run without calling the command.
                if (filesCount > 0)
                {
                    if (filesCount == 1)
                    {
                        LogExchange.Instance.LogEvent("1 File In Inbox");
                    }
                    else
                    {
                        LogExchange.Instance.LogEvent(filesCount + " Files In Inbox");
                    }
                }
                else
                {
                    LogExchange.Instance.LogEvent("No Files In Inbox");
                    return;
                }
                // Cleared before the command runs, so from here on a stop request only sets the
                // flag.
                processor = null;
                if (StopFlag)
                {
                    return;
                }
                cmd.Autoprocess();
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the next run starts
                // with no stop request.
                StopFlag = false;
            }
        }

        /// <summary>
        /// Checks the setup, checks that the file exists, scans it into a possibly renamed file,
        /// and then passes the new name to the command, testing StopFlag after each step.
        /// </summary>
        public static void AutoprocessFile(EdiCommands cmd, string filePath, string payloadId = "", bool isSoap = false)
        {
            try
            {
                LogExchange.Instance.LogEvent("\tAuto processing the file started.");
                if (!CheckEdiExchange(true))
                {
                    LogExchange.Instance.ErrorMessage("EDI Exchange is not set up properly!");
                    // ErrorsHappened is set for setup failures, scan failures and exceptions, but
                    // not for a missing file or a stop request.
                    LogUtil.ErrorsHappened = true;
                    return;
                }
                else if (StopFlag)
                {
                    LogExchange.Instance.LogEvent("Stop flag was set to true, processing will stop!");
                    return;
                }

                if (!File.Exists(filePath))
                {
                    LogExchange.Instance.ErrorMessage("\tFile doesn't exist: " + filePath);
                    return;
                }
                else if (StopFlag)
                {
                    LogExchange.Instance.LogEvent("Stop flag was set to true, processing will stop!");
                    return;
                }

                string newFileName;

                // A true result from ScanFile is treated as failure. On success, newFileName
                // rather than the original path is what gets processed.
                if (FileProcessor.ScanFile(filePath, out newFileName, payloadId, isSoap))
                {
                    LogExchange.Instance.ErrorMessage("Scanning the file failed, processing will stop!");
                    LogUtil.ErrorsHappened = true;
                    return;
                }
                else if (StopFlag)
                {
                    LogExchange.Instance.LogEvent("Stop flag was set to true, processing will stop!");
                    return;
                }

                cmd.AutoprocessOneFile(newFileName);
                return;
            }
            catch (Exception x)
            {
                LogUtil.ErrorsHappened = true;
                LogExchange.Instance.ErrorMessage(x);
                LogExchange.Instance.ErrorMessage("Auto processing failed: " + x.Message);
            }
            finally
            {
                StopFlag = false;
            }
        }
        public static bool CheckMissingUpdates()
        {
            // Passes CheckChangesInUpdateEdiExchange as the callback that collects messages about
            // missing components.
            return HIPAAUtilities.CheckForUpdate.CheckMissingUpdates(CheckChangesInUpdateEdiExchange);
        }
        /// <summary>
        /// Runs numbered steps once each, tracked in ExchangeUpdate: step 1 covers the SEND_LOG
        /// columns, 2 the 2005 MFC runtime, 3 follows from 2, and 4 covers the 2010 runtime.
        /// Example: stored 0 with the columns present and the 2010 runtime installed goes 0, 1, 2,
        /// 4 and stores 4. Without the 2010 runtime its message is added and the value stops at 3,
        /// so the next run retries only step 4.
        /// </summary>
        public static void CheckChangesInUpdateEdiExchange(List<LinkMessage> messages)
        {
            if (!EdiExchangeIsUsed)
            {
                return;
            }
            RegistryBase reg = Registry.GetRegistryWrapper();
            // startUpdateNum begins at the stored value and advances only when a step passes; the
            // registry is written at the end even when nothing changed.
            int updateNum = reg.IntegerValue("ExchangeUpdate"), startUpdateNum = updateNum;
            // A false result from CheckFieldsInEdiLog counts as step 1 done. If step 1 stays
            // undone, no later step can advance the value, because each one needs the previous
            // value.
            if (updateNum < 1 && !CheckFieldsInEdiLog())
            {
                startUpdateNum = 1;
            }
            if (updateNum < 2)
            {
                LinkMessage lm = new LinkMessage();
                if (CheckCPP2005MFCRedistributable(out lm) && startUpdateNum <= 1)
                {
                    if (startUpdateNum == 1)
                        startUpdateNum = 2;
                }
                else if (lm != null)
                {
                    messages.Add(lm);
                }
            }
            if (updateNum < 4)
            {
                LinkMessage lm;
                // Advances only when the earlier steps are done (value at least 2); when the
                // runtime is missing, its message is collected for the caller.
                if (CheckCPP2010Redistributable(out lm) && startUpdateNum >= 2)
                {
                    startUpdateNum = 4;
                }
                else if (lm != null)
                {
                    messages.Add(lm);
                }
            }
            // Step 3 has no check of its own and is marked done once steps 1 and 2 are done.
            if (updateNum < 3 && startUpdateNum == 2)
            {
                startUpdateNum = 3;
            }
            reg["ExchangeUpdate"] = startUpdateNum;
        }

        /// <summary>
        /// messageToShow stays null when the uninstall key exists under either registry view. The
        /// key is chosen by process bitness: IntPtr.Size 4 means 32-bit.
        /// </summary>
        private static bool CheckCPP2005Redistributable(out LinkMessage messageToShow)
        {
            messageToShow = null;
            if (!IsKeyMissing("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + ((IntPtr.Size == 4)
                    ? "{7299052B-02A4-4627-81F2-1818DA5D550D}\\" : "{071C9B48-7C32-4621-A0AC-3F809523288F}\\")))
            {
                return true;
            }
            string link = (IntPtr.Size == 4)
                ? "https://download.microsoft.com/download/e/1/c/e1c773de-73ba-494a-a5ba-f24906ecf088/vcredist_x86.exe"
                : "https://download.microsoft.com/download/d/4/1/d41aca8a-faa5-49a7-a5f2-ea0aa4587da0/vcredist_x64.exe";
            string message = "Program needs Visual C++ 2005 SP1 Redistributable Package" + Environment.NewLine
                + "for EDI Exchange to work properly." + Environment.NewLine + Environment.NewLine
                + "You can download it from " + link;

            messageToShow = new LinkMessage() { Link = link, LinkText = "here", Message = message };
            return true;
        }

        /// <summary>
        /// Follows the same pattern for the 2005 MFC runtime: returns at once with no message when
        /// its key is found, and otherwise builds a message with a download link for the process
        /// bitness.
        /// </summary>
        private static bool CheckCPP2005MFCRedistributable(out LinkMessage messageToShow)
        {
            messageToShow = null;
            if (!IsKeyMissing("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + ((IntPtr.Size == 4)
                    ? "{710f4c1c-cc18-4c49-8cbf-51240c89a1a2}\\" : "{ad8a2fa1-06e7-4b0d-927d-6e54b3d31028}\\")))
            {
                return true;
            }
            string link = (IntPtr.Size == 4)
                ? "https://download.microsoft.com/download/8/B/4/8B42259F-5D70-43F4-AC2E-4B208FD8D66A/vcredist_x86.EXE"
                : "https://download.microsoft.com/download/8/B/4/8B42259F-5D70-43F4-AC2E-4B208FD8D66A/vcredist_x64.EXE";
            string message = "Program needs Visual C++ 2005 SP1 Redistributable Package" + Environment.NewLine
                + "for EDI Exchange to work properly." + Environment.NewLine + Environment.NewLine
                + "You can download it from " + link;

            messageToShow = new LinkMessage() { Link = link, LinkText = "here", Message = message };
            return true;
        }

        //Returns true if installed
        private static bool CheckCPP2010Redistributable(out LinkMessage messageToShow)
        {
            messageToShow = null;
            // Looks for the product under the Windows Installer products key; when it is missing,
            // returns false with a message the caller can show.
            if (!IsKeyMissing("SOFTWARE\\Classes\\Installer\\Products\\" + ((IntPtr.Size == 4)
                    ? "1D5E3C0FEDA1E123187686FED06E995A\\" : "1926E8D15D0BCE53481466615F760A7F\\")))
            {
                return true;
            }
            string link = (IntPtr.Size == 4)
                ? "https://download.microsoft.com/download/1/6/5/165255E7-1014-4D0A-B094-B6A430A6BFFC/vcredist_x86.exe"
                : "https://download.microsoft.com/download/1/6/5/165255E7-1014-4D0A-B094-B6A430A6BFFC/vcredist_x64.exe";
            string message = "Program needs Visual C++ 2010 SP1 Redistributable Package" + Environment.NewLine
                + "for proper work with EDI Exchange." + Environment.NewLine
                + "You can download it from here";

            messageToShow = new LinkMessage() { Link = link, LinkText = "here", Message = message };
            return false;
        }

        /// <summary>
        /// Looks under the VC runtimes key in the native path, then under Wow6432Node; finding
        /// either counts as installed.
        /// </summary>
        private static bool CheckCPP2015Redistributable(out LinkMessage messageToShow)
        {
            messageToShow = null;
            if (!IsKeyMissing("SOFTWARE\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\" + ((IntPtr.Size == 4)
                    ? "x86\\" : "x64\\")))
            {
                return true;
            }
            if (!IsKeyMissing("SOFTWARE\\Wow6432Node\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\" + ((IntPtr.Size == 4)
                    ? "x86\\" : "x64\\")))
            {
                return true;
            }
            string link = (IntPtr.Size == 4)
                ? "https://download.microsoft.com/download/6/A/A/6AA4EDFF-645B-48C5-81CC-ED5963AEAD48/vc_redist.x86.exe"
                : "https://download.microsoft.com/download/6/A/A/6AA4EDFF-645B-48C5-81CC-ED5963AEAD48/vc_redist.x64.exe";
            string message = "Program needs Visual C++ 2015 Redistributable Package" + Environment.NewLine
                + "for proper work with EDI Exchange." + Environment.NewLine
                + "You can download it from here";

            messageToShow = new LinkMessage() { Link = link, LinkText = "here", Message = message };
            return false;
        }

        private static bool IsKeyMissing(string subkey)
        {
            // Opens HKLM through the 32-bit view and then the 64-bit view, so a key counts as
            // missing only when neither view has it; the using blocks dispose any key that is
            // found.
            using (var localKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey(subkey))
            {
                if (localKey != null)
                {
                    return false;
                }
                using (var localKey2 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(subkey))
                {
                    if (localKey2 != null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false when step 1 counts as done: both columns already exist, the user
        /// cancelled, or the columns were added. Returns true when a check returns -1, the user
        /// chooses Ignore, or the update fails or throws.
        /// </summary>
        private static bool CheckFieldsInEdiLog()
        {
            //SendDate, SentTime
            SqlToArrayExchange sql = new SqlToArrayExchange();
            int res1 = sql.CheckTableField("SEND_LOG", "SENT_DATE", false);
            // -1 from CheckTableField is treated as an error. The sum test below treats 1 as
            // present, and the later update treats 0 as missing.
            if (res1 == -1)
            {
                return true;
            }
            // On Oracle only SENT_DATE is checked, so res2 starts at 1 and the sum can reach 2
            // from SENT_DATE alone.
            int res2 = 1;
            if (!sql.IsOracle)
            {
                res2 = sql.CheckTableField("SEND_LOG", "SENT_TIME", true);
                if (res2 == -1)
                {
                    return true;
                }
            }
            if (res1 + res2 == 2)
            {
                return false;
            }
            // Any dialog result other than Ignore or Cancel goes ahead with the update.
            var result = UpdateMessageBox.ShowDialog("Program needs to update database table SEND_LOG" + Environment.NewLine
                + "for proper work with EDI Exchange." + Environment.NewLine + Environment.NewLine
                + "Would you like to update SEND_LOG table now?");
            if (result == System.Windows.Forms.DialogResult.Ignore)
            {
                return true;
            }
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                return false;
            }
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Only the columns whose check returned 0 are added.
                if (sql.AddDateAndTimeToEdiLog(res1 == 0, res2 == 0))
                {
                    HIPAAMessageBox.ShowSuccess("Success", "");
                    return false;
                }
            }
            catch (Exception e)
            {
                HIPAAMessageBox.ShowError(HIPAAUtilities.LogUtil.MessageFromException(e), "Error");
            }
            finally
            {
                // The cursor is restored whether the update succeeds, fails or throws.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return true;
        }
    }
}
