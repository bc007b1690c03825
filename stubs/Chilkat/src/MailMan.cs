// Stand-in for the Chilkat .NET library (not served): MailMan, an SMTP client keeping its session open between mails, over MailKit.
using System;
using System.IO;
using System.Text;
using System.Threading;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;

namespace Chilkat
{
    public class MailMan : IDisposable
    {
        private readonly LastError _error = new LastError();
        private readonly MemoryStream _sessionLog = new MemoryStream();
        private SmtpClient _smtp;
        private bool _unlocked;

        public string SmtpHost { get; set; }
        public int SmtpPort { get; set; } = 25;
        public bool SmtpSsl { get; set; }
        public string SmtpUsername { get; set; }
        public string SmtpPassword { get; set; }
        public int HeartbeatMs { get; set; }
        public bool EnableEvents { get; set; }

        public string LastErrorText => _error.Text;

        /// <summary>The SMTP commands and replies of the last SendEmail.</summary>
        public string SmtpSessionLog => Encoding.UTF8.GetString(_sessionLog.ToArray());

        public event EventHandler<AbortCheckEventArgs> OnAbortCheck;
        public event EventHandler<PercentDoneEventArgs> OnPercentDone;

        public bool UnlockComponent(string unlockCode)
        {
            _unlocked = true;
            return true;
        }

        public bool IsUnlocked()
        {
            return _unlocked;
        }

        /// <summary>Sends the mail, connecting and logging in first when the session is not open; the abort check runs every HeartbeatMs.</summary>
        public bool SendEmail(Email email)
        {
            _sessionLog.SetLength(0);
            return _error.Run(() =>
            {
                var message = email.ToMimeMessage();
                var cancel = new CancellationTokenSource();
                using (new Timer(_ =>
                {
                    if (_error.Aborted(this, OnAbortCheck, EnableEvents))
                        cancel.Cancel();
                }, null, HeartbeatMs > 0 ? HeartbeatMs : Timeout.Infinite, HeartbeatMs > 0 ? HeartbeatMs : Timeout.Infinite))
                {
                    Open(true, cancel.Token);
                    _smtp.Send(message, cancel.Token, new SendProgress(percent =>
                    {
                        var args = new PercentDoneEventArgs(percent);
                        if (EnableEvents)
                            OnPercentDone?.Invoke(this, args);
                        if (args.Abort)
                            cancel.Cancel();
                    }));
                }
                return true;
            }, false);
        }

        public bool CloseSmtpConnection()
        {
            return _error.Run(() => { Close(); return true; }, false);
        }

        public bool VerifySmtpConnection()
        {
            return Verify(false);
        }

        public bool VerifySmtpLogin()
        {
            return Verify(true);
        }

        public void Dispose()
        {
            CloseSmtpConnection();
        }

        /// <summary>Opens a new session and closes it again; LastErrorText keeps the earlier error when it succeeds.</summary>
        private bool Verify(bool login)
        {
            var errorText = _error.Text;
            var ok = _error.Run(() => { Close(); Open(login, CancellationToken.None); Close(); return true; }, false);
            if (ok)
                _error.Text = errorText;
            return ok;
        }

        /// <summary>Implicit TLS with SmtpSsl, else plain with STARTTLS when the server offers it; logs in when SmtpUsername is set.</summary>
        private void Open(bool login, CancellationToken cancel)
        {
            if (_smtp == null || !_smtp.IsConnected)
            {
                Close();
                _smtp = new SmtpClient(new ProtocolLogger(_sessionLog, true));
                // The server's certificate is taken as it is, trusted or not.
                _smtp.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
                _smtp.Connect(SmtpHost, SmtpPort, SmtpSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable, cancel);
            }
            if (login && !string.IsNullOrEmpty(SmtpUsername) && !_smtp.IsAuthenticated)
                _smtp.Authenticate(SmtpUsername, SmtpPassword ?? "", cancel);
        }

        private void Close()
        {
            var smtp = _smtp;
            _smtp = null;
            if (smtp == null)
                return;
            using (smtp)
            {
                if (smtp.IsConnected)
                    smtp.Disconnect(true);
            }
        }
    }
}
