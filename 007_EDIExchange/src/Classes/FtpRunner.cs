/*
 * Opens FTP and SFTP sessions on Chilkat connection objects, using the host, port and credentials
 * held in this object's properties, which must be set before either connect method is called. Each
 * connect method runs its protocol steps in order. At the first failure it reports the problem
 * through ShowErrorMessage, disconnects if the link is still open, and returns false.
 * ShowErrorMessage either shows a modal error dialog or writes indented lines to the exchange log,
 * depending on ShowExceptionWindow. While the logging form is visible, a wait cursor shows during
 * connection attempts. The static factory methods create and unlock the Chilkat objects that the
 * connect methods take.
 */
using Chilkat;
using HIPAABase.Messages;
using HIPAAUtilities;
using System;
using System.Windows.Forms;

namespace EDI_Exchange.Classes
{
  class FtpRunner
  {
    /// <summary>
    /// When true, failures open a HIPAAErrorMessage dialog; when false, they are written to
    /// LogExchange instead.
    /// </summary>
    public bool ShowExceptionWindow { get; set; }
    public string Hostname { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
    public int Port { get; set; }
    /// <summary>
    /// Used only to word error messages; when empty, the messages name the host instead.
    /// </summary>
    public string TradingPartnerName { get; set; }

    /// <summary>
    /// Returns true only when Connect succeeded. Explicit TLS wins if both flags are set. If
    /// neither flag is set, the AuthTls and Ssl values already on the passed object are left as
    /// they are.
    /// </summary>
    public bool ConnectToFTP(Chilkat.Ftp2 _chilkatFtp1, bool optExplicitFTP, bool implicitFTP)
    {
      _chilkatFtp1.Hostname = Hostname;
      _chilkatFtp1.Username = Username;
      _chilkatFtp1.Password = Password;
      _chilkatFtp1.Port = Port;

      bool success;
      string exceptionMessage = "";
      try
      {
        if (optExplicitFTP)
        {
          //  Indicate that a TLS connection should be established explicitly
          //  using the FTPS "AUTH TLS" command.
          _chilkatFtp1.AuthTls = true;
          _chilkatFtp1.Ssl = false;
        }
        else if (implicitFTP)
        {
          _chilkatFtp1.AuthTls = false;
          _chilkatFtp1.Ssl = true;
        }

        // EPSV is turned off before Connect so the data-channel mode is fixed before the session
        // starts.
        _chilkatFtp1.AutoFeat = true;
        _chilkatFtp1.UseEpsv = false;  // Some FTP servers do not support EPSV mode.

        if (LogUtil.FormIsVisible)
        {
          Cursor.Current = Cursors.WaitCursor;
        }
        success = _chilkatFtp1.Connect();

        // Passive mode is set after the connect attempt, so it applies to later data transfers on
        // this object.
        _chilkatFtp1.Passive = true;
      }
      catch (Exception exception)
      {
        success = false;
        // The exception text is kept so it can be placed ahead of Chilkat's LastErrorText in the
        // error details.
        exceptionMessage = LogUtil.MessageFromException(exception);
      }

      if (!success)
      {
        string text =
          string.IsNullOrEmpty(TradingPartnerName)
          ? "Failed to connect to FTP Server '" + Hostname + "'"
          : "Failed to connect to Trading Partner '" + TradingPartnerName + "' FTP Server";

        // The details are the exception message and a newline, if there was an exception, followed
        // by Chilkat's LastErrorText. With no exception, only LastErrorText is shown.
        ShowErrorMessage(text,
          (string.IsNullOrEmpty(exceptionMessage)
            ? ""
            : exceptionMessage + Environment.NewLine) +
             _chilkatFtp1.LastErrorText);
        if (_chilkatFtp1.IsConnected)
        {
          _chilkatFtp1.Disconnect();
        }
      }

      // The cursor is reset on both the success and failure paths, because no finally block wraps
      // this method.
      if (LogUtil.FormIsVisible)
      {
        Cursor.Current = Cursors.Default;
      }

      return success;

    }

    private void ShowErrorMessage(string text, string details)
    {
      ShowErrorMessage(this.ShowExceptionWindow, text, details);
    }
    /// <summary>
    /// In log mode, a tab is put before each line of details so multi-line text stays indented
    /// under its heading. For example, "a\r\nb" is logged as "\ta\r\n\tb".
    /// </summary>
    public static void ShowErrorMessage(bool showException, string text, string details)
    {
      if (showException)
      {
        HIPAAErrorMessage hipaaErr = new HIPAAErrorMessage()
        {
          ErrorMessage = text,
          ErrorDetail = details
        };
        hipaaErr.ShowDialog();
      }
      else
      {
        LogExchange.Instance.LogEvent("\t" + text);
        LogExchange.Instance.LogEvent("\t" + details.Replace(Environment.NewLine,
          Environment.NewLine + "\t"));
      }
    }

    /// <summary>
    /// Runs the SSH steps in the order the protocol needs: connect, then authenticate, then
    /// InitializeSftp. File operations can run only after all three succeed. Each failed step
    /// reports, disconnects if still connected, and returns false.
    /// </summary>
    public bool ConnectToSftp(Chilkat.SFtp _chilkatSftp, bool primaryKeyIsUsed, bool userPassAuth)
    {
      if (LogUtil.FormIsVisible)
      {
        Cursor.Current = Cursors.WaitCursor;
      }
      bool noerr;
      try
      {
        noerr = _chilkatSftp.Connect(Hostname, Port);
        if (!noerr)
        {
          string text =
            string.IsNullOrEmpty(TradingPartnerName)
            ? "Failed to connect to SFTP Server '" + Hostname + "'"
            : "Failed to connect to Trading Partner '" + TradingPartnerName + "' SFTP Server";
          ShowErrorMessage(text, _chilkatSftp.LastErrorText);
          if (_chilkatSftp.IsConnected)
            _chilkatSftp.Disconnect();
          return false;
        }

        // With key auth, the private key file path and an optional passphrase come from registry
        // values. The passphrase is applied only when it is non-empty.
        if (primaryKeyIsUsed)
        {
          using (SshKey sshPrivateKey = new SshKey())
          {
            //  Load the private key to be used in authentication.
            string sshKeyText = sshPrivateKey.LoadText(Registry.GetRegistryWrapper().RegistryValue("PrivatKeyFile"));
            // LoadText returns null when the file cannot be read, so null is treated as failure
            // before parsing.
            if (sshKeyText == null)
            {
              ShowErrorMessage("No private Key could be loaded", sshPrivateKey.LastErrorText);
              if (_chilkatSftp.IsConnected)
                _chilkatSftp.Disconnect();
              return false;
            }
            string passPhrase = Registry.GetRegistryWrapper().RegistryValue("SFTP_PassPhrase");
            if (!string.IsNullOrEmpty(passPhrase))
            {
              sshPrivateKey.Password = passPhrase;
            }
            // The passphrase has to be set on the key object before FromOpenSshPrivateKey parses
            // the text, or an encrypted key cannot be read.
            noerr = sshPrivateKey.FromOpenSshPrivateKey(sshKeyText);
            if (!noerr)
            {
              ShowErrorMessage("Failed to read the private Key", sshPrivateKey.LastErrorText);
              if (_chilkatSftp.IsConnected)
                _chilkatSftp.Disconnect();
              return false;
            }

            // When userPassAuth is true, the server is given both the password and the key.
            // Otherwise only the key is used.
            noerr = userPassAuth
              ? _chilkatSftp.AuthenticatePwPk(Username, Password, sshPrivateKey)
              : _chilkatSftp.AuthenticatePk(Username, sshPrivateKey);
            if (!noerr)
            {
              string text =
                string.IsNullOrEmpty(TradingPartnerName)
                ? "Failed to use password-based authenication"
                : "Failed to use Trading Partner '" + TradingPartnerName + "' password-based authenication";
              ShowErrorMessage(text, _chilkatSftp.LastErrorText);
              if (_chilkatSftp.IsConnected)
                _chilkatSftp.Disconnect();
              return false;
            }
          }
        }
        else
        {
          noerr = _chilkatSftp.AuthenticatePw(Username, Password);
          if (!noerr)
          {
            string text =
              string.IsNullOrEmpty(TradingPartnerName)
              ? "Failed to use password-based authenication"
              : "Failed to use Trading Partner '" + TradingPartnerName + "' password-based authenication";
            ShowErrorMessage(text, _chilkatSftp.LastErrorText);
            if (_chilkatSftp.IsConnected)
              _chilkatSftp.Disconnect();
            return false;
          }
        }

        noerr = _chilkatSftp.InitializeSftp();
        if (!noerr)
        {
          string text = "Failed to Initialize SFTP subsystem";
          if (!string.IsNullOrEmpty(TradingPartnerName))
            text += ". Trading Partner '" + TradingPartnerName + "'";
          ShowErrorMessage(text, _chilkatSftp.LastErrorText);
          if (_chilkatSftp.IsConnected)
            _chilkatSftp.Disconnect();
          return false;
        }
      }
      catch (Exception exception)
      {
        // The exception path reports the same "failed to connect" text whichever step threw, and
        // adds the exception message ahead of LastErrorText.
        string text =
          string.IsNullOrEmpty(TradingPartnerName)
          ? "Failed to connect to SFTP Server '" + Hostname + "'"
          : "Failed to connect to Trading Partner '" + TradingPartnerName + "' SFTP Server";
        ShowErrorMessage(text, LogUtil.MessageFromException(exception)
          + Environment.NewLine + _chilkatSftp.LastErrorText);
        return false;
      }
      finally
      {
        // Because this is in finally, the cursor is reset on every return inside the try block as
        // well.
        if (LogUtil.FormIsVisible)
        {
          Cursor.Current = Cursors.Default;
        }
      }

      return true;
    }

    /// <summary>
    /// Each call returns a new, unlocked Ftp2 object. Event callbacks stay off unless the caller
    /// asks for them.
    /// </summary>
    public static Chilkat.Ftp2 GetFtpObject(bool enableEvents = false)
    {
      Chilkat.Ftp2 ftp = new Chilkat.Ftp2();
      ftp.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
      ftp.EnableEvents = enableEvents;
      return ftp;
    }

    public static Chilkat.SFtp GetSftpObject(bool enableEvents = false)
    {
      Chilkat.SFtp sftp = new Chilkat.SFtp();
      sftp.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
      sftp.EnableEvents = enableEvents;
      // The values are in milliseconds: 5 seconds to connect and 10 seconds idle before an
      // operation gives up.
      sftp.ConnectTimeoutMs = 5000;
      sftp.IdleTimeoutMs = 10000;
      return sftp;
    }
  }
}
