/*
 * Provides the single eligibility logger used by HandlerEligibility: it creates one LogEligibility
 * lazily, decides from registry settings whether logging is on, and appends per-file processing
 * summaries to the log file.
 */
using System;

using HIPAABase.Messages;
using HIPAAUtilities;
using System.IO;

namespace HIPAAEligibility.Classes
{
    public class LogEligibility : LogUtil
    {
        private static LogEligibility _instance = null;
        private static readonly object lockObj = new object();

        private LogEligibility()
            : base((DatabaseSettings)null, (string)null)
        {
            try
            {
                FileIsOpen = false;
                SetWriteLog();
                WithoutMessage = false;
            }
            catch (Exception ex)
            {
                // If reading the setting fails during construction, logging is turned off and the
                // error goes to a message box when a form is visible, or else to the log file.
                LogUtil.WriteLog = false;
                if (LogUtil.FormIsVisible)
                    HIPAAMessageBox.ShowError(MessageFromException(ex), "");
                else
                    WriteErrorInLogFile(MessageFromException(ex));
            }
        }

        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads from both constructing it.
        /// </summary>
        public static LogEligibility Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (lockObj)
                    {
                        if (_instance == null)
                        {
                            _instance = new LogEligibility();
                            _instance.SetWriteLog();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Prefers the "Log270" setting over "Log"; a missing registry wrapper leaves WriteLog
        /// unchanged, while any read or conversion error turns logging on.
        /// </summary>
        private void SetWriteLog()
        {
            try
            {
                RegistryEligibility theRegistry = RegistryEligibility.GetRegistryWrapper();
                if (theRegistry == null)
                    return;

                LogUtil.WriteLog = Convert.ToBoolean(theRegistry.Exists("Log270") ? theRegistry["Log270"] : theRegistry["Log"]);
            }
            catch
            {
                LogUtil.WriteLog = true;
            }
        }

        public void ProcessingInLogFile(string fileName, string numOfClaims)
        {
            try
            {
                SetWriteLog();

                // Logging being off suppresses output only while a form is visible; without one
                // the summary is written anyway.
                if (!LogUtil.WriteLog && LogUtil.FormIsVisible)
                    return;

                if (LogFile == null)
                    OpenLogFile();

                if (LogFile != null)
                {
                    LogFile.WriteLine("\tFile '" + fileName + "' processed at " + System.DateTime.Now.ToString());
                    LogFile.WriteLine("\tNumber of Claims in File: " + numOfClaims);
                    LogFile.WriteLine("");
                    CloseLogFile();
                }
            }
            catch (Exception ex)
            {
                ErrorMessage("Log error: " + ex.Message, ex.GetType().ToString());
            }
        }

        public void WriteTextInLog(string text)
        {
            WriteProcessingInLogFile(text);
        }
    }
}
