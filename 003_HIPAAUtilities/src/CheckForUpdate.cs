using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using HIPAABase.Messages;

namespace HIPAAUtilities
{
    /// <summary>
    /// Compares the running version with the newest one that the update source lists, and reports
    /// components that an update still needs. The source is the "UpdateUrl" setting of App.config:
    /// an address, or a file name relative to the program folder, of a text with one line
    /// "Product=Version[,Link]" per product.
    /// </summary>
    public static class CheckForUpdate
    {
        private const int TimeoutMs = 5000;

        /// <summary>
        /// The result goes to the status label, and to a message box when asked for. The automatic
        /// check (no message box) is skipped when the user chose NeverCheckForUpdate.
        /// </summary>
        public static void CheckForNewVersion(string product, ToolStripStatusLabel label, Version version,
            bool showResultInMessageBox, RegistryUtil reg)
        {
            if (!showResultInMessageBox && reg.BooleanValue("NeverCheckForUpdate"))
            {
                return;
            }
            string result;
            string link = "";
            try
            {
                string line = ReadSource().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .FirstOrDefault(l => l.Trim().StartsWith(product + "=", StringComparison.OrdinalIgnoreCase));
                if (line == null)
                {
                    throw new InvalidDataException("The update source does not list " + product + ".");
                }
                string[] values = line.Substring(line.IndexOf('=') + 1).Split(',');
                var latest = new Version(values[0].Trim());
                result = "You have the latest version";
                if (latest > version)
                {
                    result = "New version " + latest + " is available";
                    link = values.Length > 1 ? values[1].Trim() : "";
                }
            }
            catch (Exception ex)
            {
                result = "Could not check for updates: " + ex.Message;
            }
            if (label != null)
            {
                label.Text = result;
            }
            if (!showResultInMessageBox)
            {
                return;
            }
            if (string.IsNullOrEmpty(link))
            {
                HIPAAMessageBox.ShowInformation(result, "Check For Updates");
            }
            else
            {
                MessageBoxWithLink.ShowDialog(result, "Check For Updates", link);
            }
        }

        /// <summary>
        /// Collects what the update still needs through checkUpdates (null: nothing to check), shows
        /// it and gives true when the user chooses not to start the program without it.
        /// </summary>
        public static bool CheckMissingUpdates(Action<List<LinkMessage>> checkUpdates)
        {
            var messages = new List<LinkMessage>();
            checkUpdates?.Invoke(messages);
            if (messages.Count == 0)
            {
                return false;
            }
            string text = string.Join(Environment.NewLine + Environment.NewLine,
                messages.Select(m => m.Message + (string.IsNullOrEmpty(m.Link) ? "" : " " + m.LinkText + ": " + m.Link)));
            return HIPAAMessageBox.ShowConfirmation(text + Environment.NewLine + Environment.NewLine + "Start the program anyway?",
                "Missing updates") != DialogResult.Yes;
        }

        private static string ReadSource()
        {
            string source = ConfigurationManager.AppSettings["UpdateUrl"];
            if (string.IsNullOrEmpty(source))
            {
                throw new ConfigurationErrorsException("The update source (UpdateUrl) is not set.");
            }
            if (!Uri.TryCreate(source, UriKind.Absolute, out Uri uri))
            {
                return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, source));
            }
            WebRequest request = WebRequest.Create(uri);
            request.Timeout = TimeoutMs;
            using (WebResponse response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
