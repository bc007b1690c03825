/*
 * Sends a test message through a Chilkat MailMan to every recipient configured in the registry
 * wrapper, running on a BackgroundWorker as soon as the form is shown. Load configures the mailer
 * through MailExchange.SetDataForMail and wires every event before Shown starts the send; the form
 * closes if that setup fails. Mailer callbacks on the worker thread report progress and read the
 * _abort flag, which the Abort button sets. The per-recipient log is marshalled back to the UI
 * thread. The outcome is kept in Success once the worker completes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Chilkat;
using EDI_Exchange.Classes;
using HIPAABase.Messages;
using Newtonsoft.Json.Linq;

namespace EDI_Exchange
{
    public class FrmTestMail : Form
    {
        /// <summary>
        /// Set on the UI thread by the Abort button and copied into args.Abort by both mailer
        /// callbacks, which stops the SMTP operation in progress.
        /// </summary>
        private bool _abort;

        /// <summary>
        /// False until the worker has completed with every recipient sent.
        /// </summary>
        public bool Success
        {
            get { return _success;}
        }

        private bool _success;
        private IContainer components;
        private ProgressBar progressBar1;
        private Button btnAbort;
        private Label label2;
        private TextBox txtLog;
        readonly MailMan _mailman = new MailMan();
        readonly System.ComponentModel.BackgroundWorker _bgWorker = new System.ComponentModel.BackgroundWorker();
        readonly Classes.Registry _reg = Classes.Registry.GetRegistryWrapper();
        private string _smtpSessionLog = "";

        public FrmTestMail()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            if (!MailExchange.SetDataForMail(_mailman))
            {
                this.Close();
                return;
            }
            // With a 100 ms heartbeat, OnAbortCheck fires about ten times a second, so Abort takes
            // effect quickly even when no percent-done event arrives.
            _mailman.HeartbeatMs = 100;
            _mailman.EnableEvents = true;
            _mailman.OnAbortCheck += Mailman_OnAbortCheck;
            _mailman.OnPercentDone += Mailman_OnSendPercentDone;
            _bgWorker.DoWork += BgWorker_DoWork;            
            _bgWorker.ProgressChanged += BgWorker_ProgressChanged;                
            _bgWorker.RunWorkerCompleted += BgWorker_RunWorkerCompleted;

            _bgWorker.WorkerReportsProgress = true;
            _bgWorker.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Gets the configured email recipients as an array of strings, or null if there are no emails configured.
        /// </summary>
        /// <returns>string[] or null</returns>
        private string[] GetRecipients()
        {
            if (_reg["EmailRecipients"] != null)
            {
                string[] result;
                // The stored value may be a Json.NET JArray or already a string array; both are
                // turned into string[].
                if (_reg["EmailRecipients"] is JArray value)
                {
                    result = value.ToObject<string[]>();
                }
                else
                {
                    result = (string[])_reg["EmailRecipients"];
                }

                return result;
            }
            return null;
        }

        private void BgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Error is checked first, because reading Result on a worker that threw rethrows its
            // exception.
            _success = e.Error == null && (bool)e.Result;
            if (_success)
            {
                txtLog.Text += "Success. Everybody got emails";
            }
            _mailman?.CloseSmtpConnection();
            HIPAAMessageBox.ShowInformation(_success ? "Success!" : "Failure!", "");
            
        }

        private void BgWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Zero comes from the heartbeat in Mailman_OnAbortCheck and is ignored, so the bar
            // keeps its last value.
            if (e.ProgressPercentage != 0)
            {
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Sends one message per recipient and stops at the first failure with Result false, so
        /// later recipients are skipped. If GetRecipients returns null, the foreach throws and the
        /// catch block records failure.
        /// </summary>
        private void BgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The email will be sent "From" this address.
                var mailSender = _reg.RegistryValue("MailSender");

                var recipients = GetRecipients();
                foreach (var recipient in recipients)
                {
                    AddTextToLog("Sending email to " + recipient + Environment.NewLine);
                    // Build a complete, MIME compatible, email.
                    Email email = new Email
                    {
                        Subject = "Testing Email Notification",
                        Body = "This is a test message from the HIPAA EDI Exchange application.",
                        From = mailSender
                    };

                    email.AddTo(recipient, recipient);

                    var sent = _mailman.SendEmail(email);

                    // Log the SMTP session.
                    _smtpSessionLog = _mailman.SmtpSessionLog;

                    if (!sent)
                    {
                        // With an empty session log, the mailer checks the connection and then the
                        // login to produce a readable reason, falling back to LastErrorText when
                        // both succeed.
                        if (string.IsNullOrEmpty(_smtpSessionLog))
                        {
                            if (!_mailman.VerifySmtpConnection())
                            {
                                _smtpSessionLog = "Couldn't verify smtp connection";
                            }
                            else
                            {
                                _smtpSessionLog = !_mailman.VerifySmtpLogin()?"Couldn't verify login and password for smtp server": _mailman.LastErrorText;
                            }
                        }
                        //add SmtpSessionLog to the log on this form
                        AddTextToLog("\tThere was a problem with the email. See the log below." + Environment.NewLine + 
                            Environment.NewLine + "\t" + _smtpSessionLog.Replace("\n", "\n\t\t"));
                        e.Result = false;
                        return;
                    }
                    AddTextToLog("\tEmail is sent successfully." + Environment.NewLine + Environment.NewLine);
                }

                e.Result = true;
            }
            catch (Exception ex)
            {
                AddTextToLog("\tSending Emails Failed" + Environment.NewLine + "\t\t" +
                    ex.Message.Replace(Environment.NewLine, Environment.NewLine + "\t\t"));
                e.Result = false;
            }
        }

        /// <summary>
        /// Appends text to the log box from either thread: worker calls go through Invoke, and
        /// nothing is written once the box is disposed.
        /// </summary>
        private void AddTextToLog(string text)
        {
            //Add messages to log on form
            if (txtLog.IsDisposed)
            {
                return;
            }
            if (txtLog.InvokeRequired)
            {
                try
                {
                    txtLog.Invoke(new Action<string>((t) =>
                    {
                        txtLog.Text += t;
                    }), text);
                }
                catch (InvalidOperationException)
                {
                    // The form was closed while sending; the log is no longer shown.
                }
            }
            else
            {
                txtLog.Text += text;
            }
        }
        void Mailman_OnSendPercentDone(object sender, PercentDoneEventArgs args)
        {
            // Called on the worker thread while sending; ReportProgress moves the value to the UI
            // thread and needs WorkerReportsProgress, which Load sets.
            _bgWorker.ReportProgress(args.PercentDone);
            args.Abort = _abort;
        }
        private void Mailman_OnAbortCheck(object sender, AbortCheckEventArgs args)
        {
            if (_bgWorker != null && _bgWorker.IsBusy)
            {
                _bgWorker.ReportProgress(0);
            }
            args.Abort = _abort;
        }

        private void BtnSend_Click(object sender, EventArgs e)
        {
            SendEmail();
        }

        private void SendEmail()
        {
            // The bar and the abort flag are reset before each run. RunWorkerAsync throws if the
            // worker is still busy.
            progressBar1.Value = 0;
            _abort = false;
            btnAbort.Focus();
            _bgWorker.RunWorkerAsync();
        }

        private void BtnAbort_Click(object sender, EventArgs e)
        {
            _abort = true;
        }

        /// <summary>
        /// Load has already wired the worker and the mailer by the time Shown fires, so sending can
        /// start here.
        /// </summary>
        private void FrmTestMail_Shown(object sender, EventArgs e)
        {
            //send mail on start in order not to push button
            SendEmail();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtLog is docked to fill and the form's top padding of 54 keeps the progress bar, label
        /// and Abort button visible above it.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar1 = new ProgressBar();
            btnAbort = new Button();
            label2 = new Label();
            txtLog = new TextBox();
            SuspendLayout();
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(100, 12);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(307, 30);
            progressBar1.TabIndex = 0;
            // 
            // btnAbort
            // 
            btnAbort.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAbort.Location = new Point(413, 11);
            btnAbort.Name = "btnAbort";
            btnAbort.Size = new Size(100, 32);
            btnAbort.TabIndex = 6;
            btnAbort.Text = "Abort";
            btnAbort.UseVisualStyleBackColor = true;
            btnAbort.Click += BtnAbort_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(10, 19);
            label2.Name = "label2";
            label2.Size = new Size(85, 15);
            label2.TabIndex = 7;
            label2.Text = "Percent Done:";
            // 
            // txtLog
            // 
            txtLog.BackColor = SystemColors.Window;
            txtLog.Dock = DockStyle.Fill;
            txtLog.Location = new Point(7, 54);
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Both;
            txtLog.Size = new Size(508, 296);
            txtLog.TabIndex = 10;
            // 
            // FrmTestMail
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new Size(522, 357);
            Controls.Add(txtLog);
            Controls.Add(label2);
            Controls.Add(btnAbort);
            Controls.Add(progressBar1);
            Name = "FrmTestMail";
            Padding = new Padding(7, 54, 7, 7);
            ShowIcon = false;
            Text = "Test Email";
            Load += Form1_Load;
            Shown += FrmTestMail_Shown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
