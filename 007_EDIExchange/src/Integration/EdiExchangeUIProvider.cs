/*
 * Builds the EDI Exchange menu of a host main form and gates it by licence and setup state. The
 * constructor appends the menu items and hooks the two toolbar buttons. Every item opens its form
 * through ShowDialog, which disposes the form and logs any exception so it does not escape the
 * menu's click handler. SetVisibleElements must be called after construction and again whenever
 * the licence or setup may change; the setup item calls it itself once its form closes. The
 * send-log item chains a partner choice and a file choice into one SendLog lookup key.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EDI_Exchange.Classes;
using EDI_Exchange.Classes.FileNames;
using HIPAABase.License;
using HIPAAUtilities;

namespace EDI_Exchange.Integration
{
    /// <summary>
    /// Fills a main form's empty "EDI Exchange" menu with the exchange's forms and wires its Get
    /// Files / Process Inbox buttons to the Inbox Manager. SetVisibleElements shows them only
    /// with a valid EDI Exchange licence, and enables all but the setup only once the exchange
    /// is set up.
    /// </summary>
    public class EdiExchangeUIProvider
    {
        private readonly IEdiExchangeCompatibleForm _form;
        private readonly EdiCommands _cmd;
        /// <summary>
        /// Kept so SetVisibleElements can re-enable setup after the loop there disables every
        /// drop-down item.
        /// </summary>
        private readonly ToolStripMenuItem _mnuSetup;
        /// <summary>
        /// Kept so its visibility can follow the host form's ShowSendLog flag.
        /// </summary>
        private readonly ToolStripMenuItem _mnuSendLog;

        public EdiExchangeUIProvider(IEdiExchangeCompatibleForm form, EdiCommands cmd)
        {
            _form = form;
            _cmd = cmd;
            // Items are appended, not replaced, so a second provider on the same form would add a
            // second full set.
            var items = _form.EdiExchangeMenuItem.DropDownItems;
            _mnuSetup = (ToolStripMenuItem)items.Add("EDI Exchange Setup", null, MnuSetup_Click);
            items.Add("Trading Partners", null, (sender, e) => ShowDialog(() => new FrmTradingPartner()));
            items.Add(new ToolStripSeparator());
            items.Add("Inbox Manager", null, (sender, e) => ShowDialog(() => new FrmInboxManager(_cmd)));
            items.Add("Check EDI File", null, (sender, e) => ShowDialog(() => new FrmInboxManager(_cmd) { NeedToCheckEDI = true }));
            items.Add("Automatic Processing Options", null, (sender, e) => ShowDialog(() => new FrmAutoProcessSetup(_form.TransactionType)));
            items.Add(new ToolStripSeparator());
            items.Add("SEF Files", null, MnuSefFiles_Click);
            items.Add("Create Tables", null, (sender, e) => ShowDialog(() => new FrmCreateTablesExchange(_form.ShowSendLog, _form.ShowCompanySetupScript)));
            items.Add("Test Email", null, (sender, e) => ShowDialog(() => new FrmTestMail()));
            _mnuSendLog = (ToolStripMenuItem)items.Add("Send Log Details", null, MnuSendLog_Click);

            // The buttons reuse the Inbox Manager with a start flag set, the same way the Check
            // EDI File item does.
            _form.GetFilesToolStripBtn.Click += (sender, e) => ShowDialog(() => new FrmInboxManager(_cmd) { NeedToGetFTPFiles = true });
            _form.CheckInboxToolStripBtn.Click += (sender, e) => ShowDialog(() => new FrmInboxManager(_cmd) { NeedToProcessInbox = true });
        }

        public void SetVisibleElements()
        {
            bool licensed = ProgramLicense.CurrentLicense.EdiExchangeIsLicensed;
            // The && skips the initialization check when there is no licence, so used is true only
            // when both hold.
            bool used = licensed && EdiExchange.EdiExchangeInitialized();

            _form.EdiExchangeMenuItem.Visible = licensed;
            foreach (ToolStripItem item in _form.EdiExchangeMenuItem.DropDownItems)
            {
                // This disables setup too, and the step after the loop turns it back on; in this
                // order setup stays reachable before the exchange is initialized, and reversing
                // the two steps would leave no way to set it up.
                item.Enabled = used;
            }
            _mnuSetup.Enabled = licensed;
            // Only visibility comes from the host here; Enabled for this item was already set from
            // used by the loop.
            _mnuSendLog.Visible = _form.ShowSendLog;

            _form.GetFilesToolStripBtn.Visible = licensed;
            _form.CheckInboxToolStripBtn.Visible = licensed;
            _form.GetFilesToolStripBtn.Enabled = used;
            _form.CheckInboxToolStripBtn.Enabled = used;
            // The compliance check runs against the exchange's folders and trading partners.
            _form.ComplianceCheckCheckBox.Visible = licensed;
            _form.ComplianceCheckCheckBox.Enabled = used;
            // A disabled box would keep its check mark, so it is cleared whenever the exchange
            // can't be used.
            if (!used)
            {
                _form.ComplianceCheckCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Opens the form modally over the main form; the Inbox Manager starts the job its flag
        /// names when it is activated.
        /// </summary>
        private void ShowDialog(Func<Form> createForm)
        {
            try
            {
                // The factory runs inside the try, so an exception from a form's constructor is
                // logged like one from ShowDialog. The using is needed because a modal WinForms
                // form is not disposed when it closes.
                using (var form = createForm())
                {
                    form.ShowDialog(_form.MessageOwner);
                }
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
            }
        }

        private void MnuSetup_Click(object sender, EventArgs e)
        {
            ShowDialog(() => new FrmExchangeSetup(false));
            // Re-evaluated after the dialog closes, so finishing setup enables the other items at
            // once.
            SetVisibleElements();
        }

        private void MnuSefFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // FrmSefFiles lists the SEF files in its own ShowDialog.
                using (var frmSefFiles = new FrmSefFiles())
                {
                    frmSefFiles.ShowDialog(_form.MessageOwner);
                }
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// A send log record is keyed by the trading partner and the sent file's name
        /// ("TP1*file.x12"), so the partner is chosen first, then the file.
        /// </summary>
        private void MnuSendLog_Click(object sender, EventArgs e)
        {
            try
            {
                string tradingPartnerId;
                using (var frmSelect = new frmSelectTradingPartner())
                {
                    if (frmSelect.ShowDialog("") != DialogResult.OK)
                    {
                        return;
                    }
                    // Read before the using block disposes the selection form.
                    tradingPartnerId = frmSelect.ItemTP.TradingPartnerId;
                }
                string fileName;
                using (var openFile = new OpenFileDialog())
                {
                    openFile.Title = "Select the sent file";
                    openFile.InitialDirectory = DefaultOutbox.GetOutboxDir();
                    if (openFile.ShowDialog(_form.MessageOwner) != DialogResult.OK)
                    {
                        return;
                    }
                    // Only the name is kept: choosing C:\Other\file.x12 looks up the same key as
                    // the outbox file of that name.
                    fileName = Path.GetFileName(openFile.FileName);
                }
                var sendLog = new SendLog(LogExchange.Instance);
                sendLog.ReadRecord(tradingPartnerId + "*" + fileName);
                // A null table and an empty table both end with a message instead of an empty
                // details form.
                if (sendLog.LogDetails == null || sendLog.LogDetails.Rows.Count == 0)
                {
                    LogExchange.Instance.ErrorMessage("There are no send log details for " + fileName + ".");
                    return;
                }
                using (var frmDetails = new FrmSendLogDetails(sendLog.LogDetails))
                {
                    frmDetails.ShowDialog(_form.MessageOwner);
                }
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
            }
        }
    }
}
