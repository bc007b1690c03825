/*
 * Sends a subject and body over SMTP through Chilkat's MailMan, reading the server, port, SSL,
 * login and sender from the registry wrapper. SendMail first configures the mailer through
 * SetDataForMail. It takes recipients from the caller, or from the stored EmailRecipients list
 * when the caller passes null. It sends only if at least one non-empty address was found.
 * Exceptions are logged and give false.
 */
using Chilkat;
using HIPAAUtilities;
using Newtonsoft.Json.Linq;
using System;
using System.Windows.Forms;

namespace EDI_Exchange.Classes
{
  static class MailExchange
  {
    public static bool SendMail(string subject, string body, string[] receivers)
    {
      if (LogUtil.FormIsVisible)
        Cursor.Current = Cursors.WaitCursor;
      bool result = false;
      var reg = Registry.GetRegistryWrapper();
      var mailMan = new MailMan();
      if (!SetDataForMail(mailMan))
        return false;
      var mailObj = new Email();
      try
      {
        bool someReceiverFound = false;
        if (receivers == null)
        {
          if (reg["EmailRecipients"] != null)
          {
            string[] mailTo;
            // The stored list may come back as a parsed JSON array or as a string array; both
            // become string[], and any other type throws into the catch below.
            if (reg["EmailRecipients"] is JArray jMailTo)
              mailTo = jMailTo.ToObject<string[]>();
            else
              mailTo = (string[])reg["EmailRecipients"];
            foreach (string receiver in mailTo)
            {
              // Empty entries are skipped. If every entry is empty, someReceiverFound stays false,
              // so nothing is sent and false is returned.
              if (!string.IsNullOrEmpty(receiver))
              {
                mailObj.AddTo("", receiver);
                someReceiverFound = true;
              }
            }
          }
        }
        else
        {
          // A list from the caller replaces the stored one completely; an empty array sends
          // nothing.
          foreach (string receiver in receivers)
          {
            if (!string.IsNullOrEmpty(receiver))
            {
              mailObj.AddTo("", receiver);
              someReceiverFound = true;
            }
          }
        }

        if (someReceiverFound)
        {
          mailObj.Subject = subject;
          mailObj.Body = body;
          mailObj.From = reg.RegistryValue("MailSender");
          result = mailMan.SendEmail(mailObj);
          mailMan.CloseSmtpConnection();
        }
      }
      catch (Exception ex)
      {
        LogExchange.Instance.ErrorMessage(ex);
        result = false;
      }
      finally
      {
        // Restores the cursor under the same visibility test that set the wait cursor.
        if (LogUtil.FormIsVisible)
          Cursor.Current = Cursors.Default;
      }
      mailObj.Dispose();
      mailMan.Dispose();
      return result;
    }

    /// <summary>
    /// Returns false when unlocking fails or when any registry read throws. On true, the mailer has
    /// its host, its port and, if requested, its credentials set.
    /// </summary>
    internal static bool SetDataForMail(MailMan mailman)
    {
      try
      {
        var reg = Registry.GetRegistryWrapper();
        mailman.UnlockComponent("CHILKAT_UNLOCK_CODE");
        if (!mailman.IsUnlocked())
        {
          LogExchange.Instance.ErrorMessage("Mail utility is locked.");
          return false;
        }
        // A missing or non-numeric MailPort parses to 0, which is read as "not set".
        int.TryParse(reg.RegistryValue("MailPort"), out var mPort);
        mailman.SmtpHost = reg.RegistryValue("MailSMTP");
        if (reg["UseSSL"] != null && Convert.ToBoolean(reg["UseSSL"]))
        {
          // For example, UseSSL true with an empty MailPort gives port 465 with SSL. UseSSL false
          // with port 0 leaves SmtpPort as MailMan had it.
          mailman.SmtpPort = mPort > 0 ? mPort : 465;
          mailman.SmtpSsl = true;
        }
        else if (mPort > 0)
          mailman.SmtpPort = mPort;
        // Credentials are set only when SMTPLogon converts to true.
        if (reg["SMTPLogon"] != null && Convert.ToBoolean(reg["SMTPLogon"]))
        {
          mailman.SmtpUsername = reg.RegistryValue("MailUsername");
          mailman.SmtpPassword = reg.GetEncryptedValue("MailPassword");
        }
        return true;
      }
      catch (Exception e)
      {
        LogExchange.Instance.ErrorMessage(e);
        return false;
      }
    }
  }
}
