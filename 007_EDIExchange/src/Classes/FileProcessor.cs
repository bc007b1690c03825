/*
 * Runs incoming EDI files through decryption and a compliance check, then reports on them.
 * ScanInbox first calls CheckInitialSettings, which must succeed because it sets InboxDirectory.
 * It then feeds each file to one shared ComplianceCheck, can email staff with a planned
 * auto-processing summary, and finally mails receipts to trading partners from the checker's
 * DictFiles. ScanFile applies the same decryption, check and staff mail to a single file without a
 * progress display. StopProcess sets a flag that the inbox loop reads between files.
 */
using EDI_Exchange.Classes;
using HIPAABase;
using Ediware;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EDI_Exchange.Classes {
    public class FileProcessor {
        /// <summary>
        /// Set by CheckInitialSettings to the registry Inbox value with exactly one trailing
        /// backslash; it stays null until that check has run.
        /// </summary>
        public string InboxDirectory {
            get;
            private set;
        }

        /// <summary>
        /// Sets WithoutMessage on the object returned by LogExchange.Instance as soon as a
        /// processor is created.
        /// </summary>
        public FileProcessor() {
            LogExchange.Instance.WithoutMessage = true;
        }

        /// <summary>
        /// Read by ScanInbox after each file and after the loop. ScanInbox clears it on entry, so a
        /// stop requested before a scan starts is not kept.
        /// </summary>
        private bool _stopFlag;
        /// <summary>
        /// Also sets the static ComplianceCheck.StopProcess, which ScanInbox does not reset.
        /// </summary>
        public void StopProcess() {
            _stopFlag = true;
            ComplianceCheck.StopProcess = true;
        }

        /// <summary>
        /// Lists embedded resources whose names contain SEF_Files, sorted, with the product-name
        /// prefix removed. With product name 'Demo App' the prefix is 'DemoApp.SEF_Files.', so
        /// 'DemoApp.SEF_Files.837.sef' becomes '837.sef'; a matching name with another prefix is
        /// kept whole. Returns null when reading the resources throws, and ScanFile treats that as
        /// a reason to stop.
        /// </summary>
        public static List<string> PopulateSefCollection() {
            string prefix =  $"{Application.ProductName.Replace(" ", "")}.{"SEF_Files."}";

            try {
                string[] resourceNames = Assembly.GetEntryAssembly().GetManifestResourceNames();
                var sefList = new List<string>();

                foreach (string name in resourceNames)
                    if (name.Contains("SEF_Files"))
                        sefList.Add(name.Replace(prefix, ""));

                sefList.Sort();
                return sefList;
            } catch {
                LogExchange.Instance.ErrorMessage("Error accessing resources!");
            }
            return null;
        }

        /// <summary>
        /// Returns how many files passed the compliance check, not how many were handled. It
        /// returns 0 when settings fail or the inbox is empty, and the count so far when stopped or
        /// when an exception is caught. A null inboxProgress means no progress display and also
        /// skips the database check in CheckInitialSettings.
        /// </summary>
        public int ScanInbox(InboxManagerProgress inboxProgress = null, string payloadId = "") {
            // Updated before each step so that the catch handler can report where a failure
            // happened.
            string currentStage = "";
            const string filesAreProcessedAction = "All files in Inbox have been processed";
            int totalFilesInInboxProcessed = 0;
            int totalFilesInInboxPassed = 0;

            _stopFlag = false;
            try {
                LogExchange.Instance.LogEvent("   Scanning Inbox at " + DateTime.Now.ToString());
                SetStatus(inboxProgress, currentStage = "Looking for files in Inbox");
                string[] filesInInbox;

                if (!CheckInitialSettings(inboxProgress, LogExchange.Instance))
                    return 0;

                filesInInbox = Directory.GetFiles(InboxDirectory);

                if (filesInInbox.Length == 0) {
                    LogExchange.Instance.LogEvent("\tNo Files present");
                    if (inboxProgress != null)
                        inboxProgress.StatusProcessFile = "No Files present";
                    return 0;
                }

                if (_stopFlag)
                    return 0;

                SetStatus(inboxProgress, currentStage = "Starting to loop through files");
                // One checker serves every file, and its DictFiles is read after the loop to send
                // the receipts.
                using (ComplianceCheck mClsComplianceCheck = new ComplianceCheck()) {
                    string firstFile = "";
                    foreach (string fileNameToProcess in filesInInbox) {
                        // firstFile holds the name handled in the previous pass, so this breaks
                        // only when the same name comes up twice in a row.
                        if (!string.IsNullOrEmpty(firstFile) && fileNameToProcess == firstFile) {
                            LogExchange.Instance.LogEvent("\tProcessing the same File again. Aborting");
                            break;
                        }
                        if (inboxProgress != null)
                            HIPAAUtilities.LogUtil.NewLogItem();

                        firstFile = fileNameToProcess;
                        // The file is decrypted into the inbox folder, and the compliance check
                        // reads fileDecrypted, the name that Decrypt hands back.
                        Encryption.Decrypt(fileNameToProcess, InboxDirectory, out string fileDecrypted);
                        
                        SetStatus(inboxProgress, currentStage = "Process file");
                        bool processFilePassed = mClsComplianceCheck.ProcessFileFromInboxManager(fileDecrypted, inboxProgress, out string newFileName, payloadId);
                        if (processFilePassed)
                            totalFilesInInboxPassed++;
                        
                        LogExchange.Instance.LogEvent("");

                        string autoProcessMessage = "";
                        // 999 and TA1 files get no auto-processing plan but are still reported to
                        // staff, with an empty plan.
                        if (!mClsComplianceCheck.Is999File && !mClsComplianceCheck.IsTA1_File) {
                            autoProcessMessage = AutoProcessMessage(mClsComplianceCheck, processFilePassed);
                        }

                        SendMessageToStaff(mClsComplianceCheck, inboxProgress, autoProcessMessage);

                        totalFilesInInboxProcessed++;
                        if (inboxProgress != null) {
                            inboxProgress.StatusProcessFile = $"{totalFilesInInboxProcessed} Files processed";
                            InvokeFileIsProcessed();
                        }
                        // Handles pending window messages, which may include a call to
                        // StopProcess, before the stop flag is read.
                        System.Windows.Forms.Application.DoEvents();

                        if (_stopFlag)
                            return totalFilesInInboxPassed;

                        SetStatus(inboxProgress, currentStage = "Looking for next file");
                    }
                    if (inboxProgress != null) {
                        inboxProgress.StatusProcessFile = "Done";
                        inboxProgress.ProgressProcess = 100;
                        inboxProgress.LblProgress = filesAreProcessedAction;
                    }
                    // A stop requested while the last file is processed still skips the receipts.
                    if (_stopFlag)
                        return totalFilesInInboxPassed;

                    currentStage = "Sending summary Message to Sender";
                    SendReceipts(mClsComplianceCheck.DictFiles, inboxProgress);
                } //using
            } catch (AbortProcessingException exc) {
                LogExchange.Instance.ErrorMessage(exc.Message);
            } catch (Exception exc) {
                LogExchange.Instance.ErrorMessage("Error in method 'ScanInbox': " + exc.Message + Environment.NewLine + "Last stage was: " + currentStage);
            }
            return totalFilesInInboxPassed;
        }

        /// <summary>
        /// A null progress is ignored, which lets non-interactive callers pass null throughout.
        /// </summary>
        public static void SetStatus(InboxManagerProgress progress, string gstrStage) {
            if (progress == null)
                return;
            progress.StatusProcessFile = gstrStage;
        }

        /// <summary>
        /// Fails when the registry Inbox value is missing or empty, and shows the setup form only
        /// if the log form is visible. With a progress display it also requires a database
        /// connection and the trading partner table. On success it sets InboxDirectory and returns
        /// whether that folder exists, so a missing folder leaves InboxDirectory set but returns
        /// false.
        /// </summary>
        private bool CheckInitialSettings(InboxManagerProgress inboxProgress, LogExchange log) {
            Registry registry = Registry.GetRegistryWrapper();
            if (null == registry["Inbox"] || string.IsNullOrEmpty(registry["Inbox"].ToString())) {
                log.ErrorMessage("You need to go through the setup process first", "Initial Deployment", MessageBoxButtons.OK, MessageBoxIcon.None);
                if (HIPAAUtilities.LogUtil.FormIsVisible) {
                    FrmExchangeSetup frmSetup = new FrmExchangeSetup(true);
                    frmSetup.Show();
                }
                return false;
            }
            if (inboxProgress != null) {
                SqlToArrayExchange sqlToArray = new SqlToArrayExchange();
                if (!sqlToArray.OpenConnection(true))
                    return false;
                if (sqlToArray.TradingPartnerTableNotFound) {
                    log.ErrorMessage("Trading Partners table does not exist!");
                    return false;
                }
            }
            // Trailing backslashes are trimmed before one is added, so both C:\In and C:\In\\
            // become C:\In\.
            InboxDirectory = registry["Inbox"].ToString().TrimEnd('\\') + @"\";
            return Directory.Exists(InboxDirectory);
        }

        /// <summary>
        /// Raised after each file only during interactive scans, since ScanInbox invokes it only
        /// when progress is non-null.
        /// </summary>
        public event EventHandler FileIsProcessed;
        private void InvokeFileIsProcessed() {
            FileIsProcessed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns true when the file did not pass or anything failed, and false only when it
        /// passed the check. newFilePath starts as fileName and is replaced by the checker's output
        /// name. Unlike ScanInbox, this builds the auto-processing plan even for 999 and TA1 files.
        /// </summary>
        public static bool ScanFile(string fileName, out string newFilePath, string payloadId = "", bool isSoap = false) {
            string currentStage = "";
            newFilePath = fileName;
            try {
                // The SEF list is built only to test that the resources can be read; its contents
                // are not used here.
                if (PopulateSefCollection() == null) {
                    LogExchange.Instance.ErrorMessage("Could not populate sef collection!");
                    return true;
                }
                using (ComplianceCheck mClsComplianceCheck = new ComplianceCheck()) {
                    // An index of 0 means the path starts with a separator, and it is rejected. An
                    // index of -1, a bare file name, makes Remove throw, and the general catch
                    // turns that into true.
                    int lastBackSlash = fileName.LastIndexOfAny(new[] { '\\', Path.DirectorySeparatorChar });
                    if (lastBackSlash == 0) {
                        LogExchange.Instance.LogEvent("\tWrong path to file in ScanFile");
                        return true;
                    }
                    string filesAreProcessedInPath = fileName.Remove(lastBackSlash);
                    Encryption.Decrypt(fileName, filesAreProcessedInPath, out string fileDecrypted);
                    currentStage = "Process file";
                    bool processFilePassed = mClsComplianceCheck.ProcessFileFromInboxManager(fileDecrypted, null, out newFilePath, payloadId, isSoap);

                    LogExchange.Instance.LogEvent("\t<--- Compliance check");
                    LogExchange.Instance.LogEvent("\tFile Did" + (processFilePassed ? string.Empty : "'nt") + " Pass compliance check");

                    // As in the inbox scan, a plan is built only for files that passed.
                    string autoProcessMessage = AutoProcessMessage(mClsComplianceCheck, processFilePassed);
                    if (!string.IsNullOrWhiteSpace(autoProcessMessage))
                        LogExchange.Instance.LogEvent(autoProcessMessage);
                    SendMessageToStaff(mClsComplianceCheck, null, autoProcessMessage);

                    return !processFilePassed;
                }
            } catch (AbortProcessingException exc) {
                LogExchange.Instance.ErrorMessage(exc);
                LogExchange.Instance.ErrorMessage(exc.Message);
                return true;
            } catch (Exception exc) {
                LogExchange.Instance.ErrorMessage(exc);
                LogExchange.Instance.ErrorMessage("\tError in method 'ScanFile': " + exc.Message + Environment.NewLine + "Last stage was: " + currentStage);
                return true;
            }
        }

        /// <summary>
        /// Reads the registry Autoprocess value as a table and picks a row by transaction type. 837
        /// files are split by substrings of the version: for example, a version containing 222
        /// selects row 1 and the label '837 P'. Any other transaction uses row 1. Columns 2, 3, 5,
        /// 6, 7 and 8 are flags compared with '1', and column 4 holds an optional printer name. An
        /// empty registry value or no set flag yields the 'No further automatic processing' line.
        /// </summary>
        private static string AutoProcessFilePlan(string transactionID, string versionID) {
            int line = 1;
            DynamicArrayNamespace.DynamicArray aryAutoProcessArgs = new DynamicArrayNamespace.DynamicArray(Registry.GetRegistryWrapper().RegistryValue("Autoprocess"));
            if (transactionID == "837") {
                // The checks run in this order, so a version matching several substrings takes the
                // first branch. An 837 version matching none keeps row 1 and the plain '837'
                // label.
                if (versionID.Contains("96") || versionID.Contains("223")) {
                    transactionID = "837 I";
                    line = 2;
                } else if (versionID.Contains("97") || versionID.Contains("224")) {
                    transactionID = "837 D";
                    line = 3;
                } else if (versionID.Contains("98") || versionID.Contains("222")) {
                    transactionID = "837 P";
                    line = 1;
                } else if (versionID.Contains("225")) {
                    transactionID = "837 R";
                    line = 4;
                }
            }
            if (string.IsNullOrEmpty(aryAutoProcessArgs.StringValue))
                return "\tNo further automatic processing indicated for transaction set '" + transactionID + "'" + Environment.NewLine;

            string autoProcessMessage = "";
            if ((string)aryAutoProcessArgs.Value(line, 2) == "1")
                autoProcessMessage += "\tRecords will be exported." + Environment.NewLine;

            if ((string)aryAutoProcessArgs.Value(line, 3) == "1") {
                autoProcessMessage += @"	Records will be printed";
                if (!string.IsNullOrEmpty(aryAutoProcessArgs.Value(line, 4).StringValue))
                    autoProcessMessage += @" on Printer: " + aryAutoProcessArgs.Value(line, 4).StringValue;
                autoProcessMessage += "." + Environment.NewLine;
            }
            if ((string)aryAutoProcessArgs.Value(line, 5) == "1")
                autoProcessMessage += "\tRecords will be imaged." + Environment.NewLine;

            if ((string)aryAutoProcessArgs.Value(line, 6) == "1")
                autoProcessMessage += "\tRecords will be written to Excel file." + Environment.NewLine;

            if ((string)aryAutoProcessArgs.Value(line, 7) == "1")
                autoProcessMessage += "\tRecords will be written to ASCII file." + Environment.NewLine;

            if ((string)aryAutoProcessArgs.Value(line, 8) == "1")
                autoProcessMessage += "\tInfo Requests will be responded to." + Environment.NewLine;

            if (string.IsNullOrEmpty(autoProcessMessage))
                return "\tNo further automatic processing indicated for transaction set '" + transactionID + "'" + Environment.NewLine;

            return autoProcessMessage;
        }

        /// <summary>
        /// Does nothing unless the registry SendMessage value is 'yes' or converts to true; a value
        /// that is neither makes Convert.ToBoolean throw, which is caught and logged. The subject
        /// says Rejected File when parsing found errors or no trading partner matched, and
        /// otherwise New File, with or without Warnings. The body is the checker's message followed
        /// by the plan.
        /// </summary>
        private static void SendMessageToStaff(ComplianceCheck mClsComplianceCheck, InboxManagerProgress frmInboxManager, string autoProcessMessage) {
            string currentStage = "";
            try {
                Registry reg = Registry.GetRegistryWrapper();
                if (null == reg["SendMessage"])
                    return;

                if ("yes" != reg["SendMessage"].ToString() && !Convert.ToBoolean(reg["SendMessage"]))
                    return;

                SetStatus(frmInboxManager, currentStage = "Sending email Message to Staff");

                string strSubject;
                if (mClsComplianceCheck.ParseErrorsFound || !mClsComplianceCheck.TradingPartnerFound)
                    strSubject = "EDI Exchange at " + Environment.MachineName + ": Rejected File " + mClsComplianceCheck.FileName;
                else
                    strSubject = mClsComplianceCheck.WarningsFound ? "EDI Exchange at " + Environment.MachineName + ": New File with Warnings " + mClsComplianceCheck.FileName : "EDI Exchange at " + Environment.MachineName + ": New File " + mClsComplianceCheck.FileName;
                MailExchange.SendMail(strSubject, mClsComplianceCheck.Message + autoProcessMessage, null);
            } catch (Exception exc) {
                LogExchange.Instance.ErrorMessage("Error in method 'PostComplianceCheck': " + exc.Message + Environment.NewLine + "Last stage was: " + currentStage);
            }
        }

        /// <summary>
        /// Returns the plan text, also logging it, or an empty string when the file failed or
        /// building the plan threw.
        /// </summary>
        private static string AutoProcessMessage(ComplianceCheck mClsComplianceCheck, bool fileWillBeProcessed) {
            try {
                string autoProcessMessage = "";
                // The parameter only decides whether a plan is built.
                if (fileWillBeProcessed) {
                    autoProcessMessage = AutoProcessFilePlan(mClsComplianceCheck.TransactionID, mClsComplianceCheck.VersionID);
                    LogExchange.Instance.LogEvent(autoProcessMessage);
                }
                return autoProcessMessage;
            } catch (Exception exc) {
                LogExchange.Instance.ErrorMessage("Error in method 'AutpProcessMessage': " + exc.Message);
                return "";
            }
        }
        
        /// <summary>
        /// Each entry's key is looked up as a trading partner. If that partner has an email value,
        /// the entry's value is mailed with the subject 'Files received', preceded by a line giving
        /// the current time. Entries with no partner or no email are skipped, and any exception
        /// ends the loop and is logged under the ScanInbox name.
        /// </summary>
        private static void SendReceipts(Dictionary<string, string> DictFiles, InboxManagerProgress inboxProgress) {
            try {
                SqlToArrayExchange sqlToArray = new SqlToArrayExchange();
                foreach (KeyValuePair<string, string> dictionary in DictFiles) {
                    HIPAAUtilities.TradingPartnerUtility tradingPartner = sqlToArray.ReadTradingPartnerUtilitySQLObject(dictionary.Key);
                    if (null != tradingPartner && !string.IsNullOrEmpty(tradingPartner.Email)) {
                        SetStatus(inboxProgress, "Sending summary Message to Sender");
                        string strSubject = "The following files were received on " + DateTime.Now.ToString() + Environment.NewLine + dictionary.Value;
                        List<string> strTo = new List<string>();
                        // The email value may hold several addresses separated by colons, and each
                        // one becomes a recipient.
                        foreach (string s in tradingPartner.Email.Split(':'))
                            strTo.Add(s);
                        MailExchange.SendMail("Files received", strSubject, strTo.ToArray());
                    }
                }
                sqlToArray.CloseConnection();
            } catch (Exception exc) {
                LogExchange.Instance.ErrorMessage("Error in method 'ScanInbox': " + exc.Message + Environment.NewLine + "Last stage was: Sending summary Message to Sender");
            }
        }
    }
}
