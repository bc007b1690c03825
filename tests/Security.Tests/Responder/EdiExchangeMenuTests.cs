using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EDI_Exchange;
using EDI_Exchange.Classes;
using HIPAAEligibilityResponder;
using HIPAAEligibilityResponder.Classes;
using Security.Tests.Master999;
using Xunit;

namespace Security.Tests.Responder
{
    public class EdiExchangeMenuTests
    {
        private static void Click(ToolStripItem item) => ResponderEnv.Invoke(item, "OnClick", EventArgs.Empty);

        [Fact]
        public void TheExchangeMenuGetFilesAndProcessInboxFollowTheExchangeLicence()
        {
            using (var env = new ResponderEnv(true))
            using (var form = new frm270())
            using (var watcher = new DialogWatcher(form))
            {
                form.Show();
                var menu = MainWindowTests.MenuItem(form, "EDI Exchange");
                var getFiles = form.GetFilesToolStripBtn;
                var processInbox = form.CheckInboxToolStripBtn;

                // the EDI Exchange licence is refused: the menu and both buttons are hidden
                Assert.False(menu.Visible || getFiles.Visible || processInbox.Visible);
                Assert.Equal(new[] { "EDI Exchange Setup", "Trading Partners", "Inbox Manager", "Check EDI File", "Automatic Processing Options",
                        "SEF Files", "Create Tables", "Test Email", "Send Log Details" },
                    menu.DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text));

                // behind it, each button opens the Inbox Manager on the Responder's commands (the
                // exchange not set up here, its jobs stay disabled there)
                Click(getFiles);
                Click(processInbox);
                Assert.Equal(2, watcher.Seen.Count(s => s.StartsWith("FrmInboxManager")));
            }
        }

        [Fact]
        public void SendLogDetailsOfAFileWithoutDetailsSaySo()
        {
            using (var env = new ResponderEnv(true))
            using (var form = new frm270())
            using (var watcher = new DialogWatcher(form))
            {
                env.CreateTables();
                // the partner list that the partner dialog reads, and the send log
                env.ExchangeTable("TradingPartner", "TradingPartner");
                env.ExchangeTable("SEND_LOG", "SendLog");
                env.ExchangeTable("SendLogItems", "SendLogItems");
                // a file sent to the partner, its send log written through the code with no items
                var file = Path.Combine(env.Outbox, "sent.271");
                File.WriteAllText(file, "ISA");
                var sendLog = new SendLog(LogExchange.Instance) { TradingPartnerID = "MNUPARTNER", TransactionType = "271", EDI_String = "ISA" };
                sendLog.Initialize();
                Assert.True(sendLog.WritetoSendLog("sent.271", file));
                string message = null;
                watcher.Act = window =>
                {
                    if (window.GetType().Name == "MessageBoxForm")
                        message = ResponderEnv.Field<string>(window, "msgbox_text");
                    // the partner chosen, as the dialog gives it behind the exchange licence that its read checks
                    if (window is frmSelectTradingPartner select)
                    {
                        select.ItemTP.TradingPartnerId = "MNUPARTNER";
                        select.DialogResult = DialogResult.OK;
                        return false;
                    }
                    if (window.Text != "Select the sent file")
                        return true;
                    ArchivingTests.All(window).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ArchivingTests.All(window).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                    return false;
                };
                form.Show();
                try
                {
                    // the item as it is behind the licence: enabled
                    var item = MainWindowTests.MenuItem(form, "EDI Exchange", "Send Log Details");
                    item.Enabled = true;
                    Click(item);
                }
                finally
                {
                    env.Query("DELETE FROM SEND_LOG WHERE TRADING_PARTNER = 'MNUPARTNER'");
                }

                // the partner, the file, then the message: no error before it, no details window after it
                var seen = string.Join("\n", watcher.Seen);
                Assert.True(watcher.Seen.Count == 3 && seen.EndsWith("MessageBoxForm: Error: "), seen);
                Assert.Equal("There are no send log details for sent.271.", message);
            }
        }

        [Fact]
        public void BehindTheLicenceAutoProcessesTheInboxs270FolderAndStoresTheAnswersOfEachFile()
        {
            using (var env = new ResponderEnv(false))
            {
                env.CreateTables();
                env.AddCompany();
                env.AddCoveredMember("RSPM0001", "SMITH", "ANNA", "1980-02-10", "F");
                env.Autoprocess(true, true);
                env.Set("StoreResponseToDB", true);
                var inbox = Path.Combine(env.Folder, "inbox");
                Directory.CreateDirectory(Path.Combine(inbox, "270"));
                File.Copy(env.CopyRequests(), Path.Combine(inbox, "270", "requests.270"));
                File.Copy(env.CopyRequests(), Path.Combine(inbox, "270", "requests2.270"));
                var exchange = EDI_Exchange.Classes.Registry.GetRegistryWrapper();
                var saved = exchange["Inbox"];
                exchange["Inbox"] = inbox;
                try
                {
                    // what EdiExchange.AutoprocessInbox calls once the licence, the partners' FTP
                    // and the inbox scan are passed
                    new Commands270().Autoprocess();
                }
                finally
                {
                    exchange["Inbox"] = saved;
                }

                Assert.Equal(6, env.Query("SELECT * FROM " + env.Reg.RegistryValue("EligRequestHeader")).Rows.Count);
                // each file's answers: a response header of its own with its three members
                Assert.Equal(new object[] { "requests.270", "requests2.270" },
                    env.Query("SELECT FileName FROM " + env.Table("EligResponseHeader") + " ORDER BY FileName").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
                Assert.Equal(6, env.Query("SELECT * FROM " + env.Table("EligResponseMembers")).Rows.Count);
            }
        }

        [Fact]
        public void TheDatabaseSetupOffersTheExchangeSetupNext()
        {
            using (var env = new ResponderEnv(true))
            using (var form = new frm270())
            using (var watcher = new DialogWatcher(form))
            {
                env.CreateTables();
                // Save in the database setup, then Yes to the offer; every other window is closed
                watcher.Act = window =>
                {
                    var controls = ArchivingTests.All(window).ToList();
                    var button = window is Frm270SQLSetup ? "Save"
                        : controls.Any(c => c is Label && c.Text.StartsWith("Next step")) ? DialogResult.Yes.ToString() : null;
                    var press = controls.OfType<Button>().FirstOrDefault(b => b.Text == button);
                    // pressed after this tick, so the windows it opens are watched too
                    if (press != null)
                        window.BeginInvoke(new Action(press.PerformClick));
                    return press == null;
                };
                form.Show();
                MainWindowTests.MenuItem(form, "Database", "Connection and Data Fields").PerformClick();

                Assert.True(watcher.Seen.Any(s => s.Contains("Next step is to setup EDI Exchange")), string.Join("\n", watcher.Seen));
                Assert.Contains(watcher.Seen, s => s.StartsWith("FrmExchangeSetup"));
            }
        }
    }
}
