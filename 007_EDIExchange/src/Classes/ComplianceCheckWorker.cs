/*
 * Runs a compliance check with a supplied ComplianceCheck over either one file or every file in a
 * folder, and reports through two events. ComplianceCheckProcess picks the mode from the
 * constructor flag. Folder mode overwrites _fileName with each entry and reuses the single-file
 * routine, so afterwards _fileName holds the last file checked. FileIsChecked fires once per file,
 * and only when that file's check reports an error. CheckIsFinished fires once at the end unless
 * ComplianceCheck.StopProcess is set. Exceptions are logged at each level instead of thrown, so
 * one failing file does not end the folder loop.
 */
using System;
using System.IO;
using HIPAABase;

namespace EDI_Exchange.Classes
{
    public class ComplianceCheckWorker
    {
        public event EventHandler CheckIsFinished;
        public event EventHandler FileIsChecked;

        private ComplianceCheck _chk;
        private string _path;
        private string _fileName;
        private bool _useDirectory;

        public ComplianceCheckWorker(ComplianceCheck chk, string path, string fileName, bool useDirectory)
        {
            _chk = chk;
            _path = path;
            _fileName = fileName;
            _useDirectory = useDirectory;
        }

        /// <summary>
        /// Compliance check process
        /// </summary>
        public void ComplianceCheckProcess()
        {
            try
            {
                if (_useDirectory)
                {
                    CheckOnComplianceDirectory();
                }
                else
                {
                    CheckOnComplianceFile();
                }
                if (!ComplianceCheck.StopProcess)
                {
                    InvokeCheckIsFinished();
                }
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage(x);
            }
        }

        private void InvokeCheckIsFinished()
        {
            if (CheckIsFinished != null)
            {
                CheckIsFinished.Invoke(this, EventArgs.Empty);
            }
        }

        private void InvokeFileIsChecked()
        {
            if (FileIsChecked != null)
            {
                FileIsChecked.Invoke(this, EventArgs.Empty);
            }
        }

        private void CheckOnComplianceFile()
        {
            try
            {
                HIPAAUtilities.LogUtil.NewLogItem();
                bool isError;
                // isError reports whether this file failed the check; the blank log line that
                // follows separates each file's output.
                _chk.ProcessFileFromMainForm(_fileName, false, out isError, "", false);
                LogExchange.Instance.LogEvent("");
                if (isError)
                {
                    InvokeFileIsChecked();
                }
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage(x);
            }
        }

        private void CheckOnComplianceDirectory()
        {
            try
            {
                // GetFiles lists only the top level of the folder, so files in subfolders are not
                // checked.
                string[] files = Directory.GetFiles(_path);
                foreach (string name in files)
                {
                    _fileName = name;
                    CheckOnComplianceFile();
                }
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage(x);
            }
        }
    }
}
