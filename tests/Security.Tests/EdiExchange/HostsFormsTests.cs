using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EDI_Exchange;
using EDI_Exchange.Classes;
using Edidev.FrameworkEDI;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using Security.Tests.Master999;
using Security.Tests.Utilities;
using Xunit;

namespace Security.Tests.EdiExchange
{
    /// <summary>
    /// The exchange's forms as a user drives them: Check EDI in the Inbox Manager with its report saved three ways, the
    /// 999 of Create 999 sent to the partner, the partner form's Batch Test, the auto-process options, the send log
    /// items table made by the create-tables form and shown in the send log details, the partner choice and a partner
    /// saved without its id.
    /// </summary>
    public class HostsFormsTests : IDisposable
    {
        private const string Endpoint = "http://127.0.0.1:8090/core";
        private readonly HostsEnv _env = new HostsEnv();

        public void Dispose() => _env.Dispose();

        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        private static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));

        private static void Pump(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(60))
                Application.DoEvents();
        }

        /// <summary>
        /// The check stops at the partner lookup (behind the licence) and leaves each file where it is; the report
        /// is saved as the Save Report button saves it for each of its three file types.
        /// </summary>
        [Fact]
        public void Check_edi_on_a_file_and_on_a_folder_reports_each_file_and_the_report_saves_as_txt_rtf_and_pdf()
        {
            string folder = _env.Folder("HOSTINGB-check");
            Directory.CreateDirectory(folder);
            File.Copy(HostsEnv.Data("req.270"), Path.Combine(folder, "req.270"));
            File.Copy(HostsEnv.Data("sent.270"), Path.Combine(folder, "sent.270"));
            using (var form = new FrmInboxManager(new FileCommand(new Database.RecordingLog())))
            using (var watcher = new DialogWatcher(form))
            {
                form.Show();
                Find<CheckBox>(form, "Create999Chbx").Checked = true;
                Find<CheckBox>(form, "SendToTPChbx").Checked = true;
                var report = Find<RichTextBox>(form, "txtProcessMessage");
                // the file dialog starts in the last folder, a setting of the program's own registry (the Responder's
                // "Options 270"); the test's database settings stand for it here and go with them
                RegistryUtil.GetRegistryWrapper().AddItem("LastDirectory", "Options 270");
                // the file dialog takes the typed name; the folder dialog's OK keeps the folder it was opened on
                watcher.Act = window =>
                {
                    var name = Controls(window).OfType<ComboBox>().FirstOrDefault(box => box.GetType() == typeof(ComboBox) && box.Text == "");
                    if (name != null)
                        name.Text = Path.Combine(folder, "req.270");
                    var ok = Controls(window).OfType<Button>().FirstOrDefault(button => button.Text == "OK" || button.Text == "Open");
                    ok?.PerformClick();
                    return ok == null;
                };
                var dialog = (FolderBrowserDialog)typeof(FrmInboxManager).GetField("folderBrowserDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                dialog.SelectedPath = folder;

                // as in the program, the log collects what the window shows
                HostsEnv.Messages(() =>
                {
                    Master999Env.Invoke(form, "SelectFileItem_Click", form, EventArgs.Empty);
                    Pump(() => report.Text.Contains("Process Inbox ended"));
                    Assert.Contains("Filename: req.270", report.Text);
                    Assert.DoesNotContain("sent.270", report.Text);
                    Master999Env.Invoke(form, "SelectFolderItem_Click", form, EventArgs.Empty);
                    Pump(() => report.Text.Split(new[] { "Process Inbox ended" }, StringSplitOptions.None).Length == 3);
                });

                Assert.Contains("Filename: req.270", report.Text);
                Assert.Contains("Filename: sent.270", report.Text);
                Assert.Contains("No trading partner was found with ID SECURITYUS", report.Text);
                Assert.Contains("No trading partner was found with ID HOSTINGFTP", report.Text);
                Assert.True(File.Exists(Path.Combine(folder, "req.270")));
                // Save Report, once for each of its file types, typed into the save dialog
                string[] saved = { Path.Combine(folder, "Report.txt"), Path.Combine(folder, "Report.rtf"), Path.Combine(folder, "Report.pdf") };
                for (int type = 0; type < saved.Length; type++)
                {
                    watcher.Act = window =>
                    {
                        var boxes = Controls(window).OfType<ComboBox>().ToList();
                        boxes.Single(box => box.Text == "Text File").SelectedIndex = type;
                        boxes.Single(box => box.Text.StartsWith("Report")).Text = saved[type];
                        Controls(window).OfType<Button>().Single(button => button.Text == "Save").PerformClick();
                        return false;
                    };
                    Master999Env.Invoke(form, "BtnSaveReport_Click", form, EventArgs.Empty);
                }
                string txt = saved[0], rtf = saved[1], pdf = saved[2];
                Assert.Contains("No trading partner was found with ID SECURITYUS", File.ReadAllText(txt));
                Assert.StartsWith(@"{\rtf", File.ReadAllText(rtf));
                Assert.Contains("Filename: sent.270", File.ReadAllText(rtf));
                var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", pdf + " -") { RedirectStandardOutput = true, UseShellExecute = false });
                Assert.Contains("No trading partner was found with ID SECURITYUS", pdftotext.StandardOutput.ReadToEnd());
            }
        }

        /// <summary>
        /// Create 999 (with Send to TP) writes the acknowledgment into the partner's outbox, which the code chooses only
        /// while the EDI Exchange is in use: behind the licence it stops at the outbox and neither writes nor sends.
        /// </summary>
        [Fact]
        public void Create_999_stops_at_the_partners_outbox_behind_the_licence()
        {
            var tp = HostsEnv.ReadPartner(HostsEnv.FtpPartnerId);
            var document = new ediDocument();
            Assert.Equal(1, document.LoadEdi(HostsEnv.Data("req.270")));
            var ack = document.GetAcknowledgment();
            ack.EnableImplementationAcknowledgment = true;
            string message = "";

            Assert.False(new AckCreator().CreateImplementationAcknowledgement(tp, null, new List<string> { "HOSTINGFTP" }, new List<string> { "SECURITYUS" },
                "req.270", "005010X279A1", "req.270", m => message += m, ack, ack, "999"));

            Assert.Equal("", message);
            Assert.Empty(Directory.GetFiles(_env.Folder("Outbox"), "*", SearchOption.AllDirectories));
            Assert.Empty(Directory.GetFiles(Path.Combine(HostsEnv.FtpRoot, _env.Tag, "in")));
        }

        [Fact]
        public void Batch_test_of_the_partner_form_gets_the_endpoints_receipt()
        {
            var tp = HostsEnv.ReadPartner(HostsEnv.FtpPartnerId);
            tp.SendMethod = "MIME";
            tp.Core.Username = "hostingb";
            tp.Core.Password = "secret";
            // the batch submission address alone, the one the partner form requires for MIME
            using (var form = new TestingInterface(TestingInterface.Test.Batch, tp, Endpoint, "", Endpoint, "", "", ""))
            {
                form.Show();
                Find<TextBox>(form, "txtRequest").Text = File.ReadAllText(HostsEnv.Data("req.270"));

                Find<Button>(form, "btnSend").PerformClick();

                string response = Find<TextBox>(form, "txtResponse").Text;
                Assert.Contains("Response payload type: X12_Response_ConfirmReceiptReceived", response);
            }
        }

        [Fact]
        public void Batch_test_button_of_the_partner_form_opens_the_test_window_in_batch_mode()
        {
            bool? batch = null;
            using (var form = new FrmTradingPartner())
            using (new DialogWatcher(form) { Act = window => { batch = window is TestingInterface ? Find<RadioButton>(window, "rdbBatch").Checked : batch; return true; } })
            {
                form.Show();
                Find<ComboBox>(form, "cmbSendMethod").SelectedItem = "MIME";
                Find<TextBox>(form, "txtCoreBatchMimeRe").Text = Endpoint;

                Master999Env.Invoke(form, "BtnBatchTest_Click", form, EventArgs.Empty);
            }

            Assert.True(batch);
        }

        [Fact]
        public void Auto_process_options_saved_by_the_form_are_read_back()
        {
            _env.Set("Autoprocess", "");
            _env.Set("CheckFTP", "");
            using (var form = new FrmAutoProcessSetup("270"))
            {
                form.Show();
                Find<CheckBox>(form, "chkDataExport").Checked = true;
                Find<CheckBox>(form, "chkAutoresponse").Checked = true;
                Find<CheckBox>(form, "chkFTP").Checked = true;

                Find<Button>(form, "btnSave").PerformClick();
            }

            Assert.True(EdiAutoprocess.AutoProcessSettings(out AutoprocessSettings settings));
            Assert.True(settings.NeedToExportToDb);
            Assert.True(settings.NeedAutoresponse);
            Assert.False(settings.NeedToPrintForm);
            Assert.False(settings.NeedIncludeServiceTypeCodesNotOnEQ);
            Assert.Equal("1", _env.Reg.RegistryValue("CheckFTP"));
        }

        /// <summary>
        /// The send log's items table made by the create-tables form from its script, a send log written with its
        /// items, read back and shown in the send log details.
        /// </summary>
        [Fact]
        public void Send_log_items_table_made_by_the_form_holds_the_details_it_shows()
        {
            bool made = ExchangeSettings.MissingTables(new[] { "SendLogItems", "SendLogItems" }).Length > 0;
            // the form loads its scripts from the program's data folder
            string installed = Path.Combine(Master999Env.ProgramData(typeof(ScriptControl)), "Scripts", "SendLogItems_MySQL.sql");
            bool install = !File.Exists(installed);
            Directory.CreateDirectory(Path.GetDirectoryName(installed));
            if (install)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", "SendLogItems_MySQL.sql"), installed);
            var db = new DatabaseUtil(true, true, true);
            db.OpenSQLConnection(DatabaseSettings.GetCommonDatabaseSettings(""));
            try
            {
                using (var watcher = new DialogWatcher())
                using (var form = new FrmCreateTablesExchange(true, false))
                {
                    form.Show();
                    var script = Find<TabPage>(form, "tabSendLogItems").Controls.OfType<ScriptControl>().Single();
                    Assert.Contains("CREATE TABLE SendLogItems", script.Text);
                    if (made)
                    {
                        Master999Env.Invoke(script, "BtnExecuteScript_Click", script, EventArgs.Empty);
                        Pump(() => watcher.Seen.Count > 0);
                        Assert.Contains(watcher.Seen, s => s.Contains("successfully created"));
                    }
                }
                var log = new SendLog(new Database.RecordingLog()) { TradingPartnerID = HostsEnv.FtpPartnerId, TransactionType = "270", EDI_String = "ISA" };
                log.Initialize();
                log.AddItemToLog("HOSTINGB-1", 1, true, "Accepted");
                log.AddItemToLog("HOSTINGB-2", 2, false, "Rejected");
                Assert.True(log.WritetoSendLog("hostingb.270", _env.Root));

                var read = new SendLog(new Database.RecordingLog());
                read.ReadRecord(HostsEnv.FtpPartnerId + "*hostingb.270");
                using (var form = new FrmSendLogDetails(read.LogDetails))
                {
                    form.Show();
                    var grid = Find<DataGridView>(form, "dataGridView1");
                    Assert.Equal(new[] { "Accepted", "Rejected" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[4].Value.ToString()));
                }
            }
            finally
            {
                db.ExecuteCommand(made ? "DROP TABLE IF EXISTS SendLogItems" : "DELETE FROM SendLogItems WHERE SendLogID = '" + HostsEnv.FtpPartnerId + "*hostingb.270'");
                db.CloseConnection();
                if (install)
                    File.Delete(installed);
            }
        }

        /// <summary>The partners of the query are listed (taking one reads it by the lookup that answers behind the licence only).</summary>
        [Fact]
        public void Select_trading_partner_lists_the_partners_of_the_query()
        {
            var listed = new List<string>();
            using (var form = new frmSelectTradingPartner())
            using (var watcher = new DialogWatcher { Act = window => { listed.AddRange(Find<ListBox>(window, "lstTP").Items.Cast<DataRowView>().Select(r => r["TradingPartnerID"].ToString())); return true; } })
            {
                Assert.NotEqual(DialogResult.OK, form.ShowDialog("WHERE TradingPartnerID LIKE 'HOSTING%'"));
            }

            Assert.Equal(new[] { HostsEnv.FtpPartnerId, HostsEnv.SftpPartnerId }, listed.OrderBy(id => id));
        }

        /// <summary>
        /// A saved partner whose receiver ID is changed and confirmed stays stored while a later check fails (its
        /// load answers behind the licence only, so the form is set as loading it sets it).
        /// </summary>
        [Fact]
        public void A_changed_receiver_id_with_a_failing_check_keeps_the_saved_partner()
        {
            using (var form = new FrmTradingPartner())
            using (var watcher = new DialogWatcher(form) { Act = window => window.Text != "Receiver ID Change" || Yes(window) })
            {
                form.Show();
                typeof(FrmTradingPartner).GetField("_lastReceiverID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, HostsEnv.FtpPartnerId);
                FrmTradingPartner.isNew = false;
                Find<TextBox>(form, "txtReceiverID").Text = "HOSTINGNEWID";
                Find<TextBox>(form, "txtReceiverAppCode").Text = "HOSTINGNEWID";
                Find<ComboBox>(form, "cmbReceiverIDQual").Text = "ZZ";
                Find<ComboBox>(form, "cmbSendMethod").SelectedItem = "Outbox";
                foreach (string box in new[] { "txtOutBoxRoot", "txtProcessedRoot", "txtOutFolder", "txtProcessedFolder", "txtName" })
                    Find<TextBox>(form, box).Text = _env.Root;
                Find<CheckBox>(form, "chkSeparateClaims").Checked = false;
                Find<CheckBox>(form, "chkReceiveDateInBHT04").Checked = true;

                Master999Env.Invoke(form, "BtnSave_Click", form, EventArgs.Empty);

                Assert.Contains(watcher.Seen, s => s.Contains("ReceiveDate into BHT_04"));
            }
            var sql = new SqlToArrayExchange();
            Assert.True(sql.ReadTradingPartnerFromQuery("SELECT * FROM TradingPartner WHERE TradingPartnerID = '" + HostsEnv.FtpPartnerId + "'").ContainsKey(HostsEnv.FtpPartnerId));
            sql.CloseConnection();
        }

        /// <summary>Answers Yes; false keeps the watcher from closing the window again.</summary>
        private static bool Yes(Form window)
        {
            ((Button)window.AcceptButton).PerformClick();
            return false;
        }

        /// <summary>Custom file names of a partner the form holds none of (its lookup answers behind the licence only).</summary>
        [Fact]
        public void Custom_file_names_without_a_saved_partner_ask_to_save_it_first()
        {
            using (var form = new FrmTradingPartner())
            using (var watcher = new DialogWatcher(form))
            {
                form.Show();
                FrmTradingPartner.isNew = false;
                form.LoadTradingPartner(HostsEnv.FtpPartnerId);
                Find<ComboBox>(form, "cmbFileNaming").SelectedIndex = 1;

                Master999Env.Invoke(form, "BtnCustomFileName_Click", form, EventArgs.Empty);

                Assert.Contains(watcher.Seen, s => s.StartsWith("MessageBoxForm"));
            }
        }

        [Fact]
        public void An_empty_partner_id_on_save_gives_the_codes_message()
        {
            using (var form = new FrmTradingPartner())
            using (var watcher = new DialogWatcher(form))
            {
                form.Show();
                Find<TextBox>(form, "txtReceiverID").Text = "";

                Master999Env.Invoke(form, "BtnSave_Click", form, EventArgs.Empty);

                Assert.Contains(watcher.Seen, s => s.Contains("You have to specify the Trading Partner's Receiver ID."));
            }
        }
    }
}
