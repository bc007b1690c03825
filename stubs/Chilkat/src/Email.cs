// Stand-in for the Chilkat .NET library (not served): Email, a plain text mail, over MailKit (MimeKit).
using System;
using System.Collections.Generic;
using MimeKit;

namespace Chilkat
{
    public class Email : IDisposable
    {
        private readonly List<MailboxAddress> _to = new List<MailboxAddress>();

        public string Subject { get; set; }
        public string Body { get; set; }
        public string From { get; set; }

        public bool AddTo(string friendlyName, string emailAddress)
        {
            try
            {
                _to.Add(new MailboxAddress(friendlyName, emailAddress));
                return true;
            }
            catch (ParseException)
            {
                return false;
            }
        }

        internal MimeMessage ToMimeMessage()
        {
            var message = new MimeMessage();
            message.From.Add(InternetAddress.Parse(From));
            message.To.AddRange(_to);
            message.Subject = Subject ?? "";
            message.Body = new TextPart("plain") { Text = Body ?? "" };
            return message;
        }

        public void Dispose()
        {
        }
    }
}
