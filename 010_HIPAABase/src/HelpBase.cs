/*
 * Opens a help file for a Windows Forms control, either at its default page or at a named topic,
 * using the path held in the static HelpPath. Both ShowHelp overloads check that the path is set
 * and that the file exists, and show a message box instead of opening help when either check
 * fails. Any exception is caught and shown in a message box rather than passed to the caller.
 * HelpAction wraps the topic overload in a delegate for later use, and ReportIssue opens a URL
 * taken from configuration.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Configuration;
using HIPAABase.Messages;
using System.Windows.Forms;

namespace HIPAABase
{
    public class HelpBase
    {
        /// <summary>
        /// Shared by all callers. It stays empty until HelpPath is set, and until then every
        /// ShowHelp call reports that the help file is not defined.
        /// </summary>
        protected static string _helpPath = "";
        public static string HelpPath
        {
            get { return _helpPath; }
            set { _helpPath = value; }
        }

        public static void ShowHelp(Control sender)
        {
            try
            {
                if(string.IsNullOrEmpty(_helpPath))
                {
                    MessageBox.Show("Help file is not defined.");
                    return;
                }
                if (!File.Exists(_helpPath))
                {
                    MessageBox.Show("Can't find Help file.");
                    return;
                }
                Help.ShowHelp(sender, _helpPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.GetType().ToString());
            }
        }
        public static void ShowHelp(Control sender,string address)
        {
            try
            {
                // CheckHelpPath returns true when it has already shown an error, so true means
                // stop here.
                if (CheckHelpPath())
                    return;
                // An empty topic falls back to the default page; the one-argument overload repeats
                // the same path checks.
                if (string.IsNullOrEmpty(address))
                {
                    ShowHelp(sender);
                    return;
                }
                Help.ShowHelp(sender, _helpPath, HelpNavigator.Topic, address);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.GetType().ToString());
            }
        }

        private static bool CheckHelpPath()
        {
            if (string.IsNullOrEmpty(_helpPath))
            {
                MessageBox.Show("Help file is not defined.");
                return true;
            }
            if (!File.Exists(_helpPath))
            {
                MessageBox.Show("Can't find Help file.");
                return true;
            }

            return false;
        }

        public static Action<Control> HelpAction(string address)
        {
            // Returns null for an empty topic, so callers must check before invoking the result.
            // Otherwise the closure captures the topic and calls ShowHelp with whatever control it
            // is given.
            if (string.IsNullOrEmpty(address))
                return null;
            return new Action<Control>(e => { ShowHelp(e, address); });
        }

        public static void ReportIssue()
        {
            // Reads ReportIssueUrl from appSettings. Process.Start opens it with the shell's
            // default handler, and a missing or empty setting shows a warning instead.
            string url = Convert.ToString(ConfigurationManager.AppSettings["ReportIssueUrl"]);

            if (!string.IsNullOrEmpty(url))
                Process.Start(url);
            else
                HIPAAMessageBox.ShowWarning("Report an issue site url is not configured. Please contact administrator.", "Warning");
        }
    }
}
