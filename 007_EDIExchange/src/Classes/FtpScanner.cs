/*
 * Pulls files from trading partners' remote FTP or SFTP servers into a local inbox directory.
 * ScanFtpServers first resolves the Crypt and Inbox directories through CheckDir. It then reads
 * the partners whose send method is FTP and hands each one to GetFTPFiles, which picks the FTP or
 * SFTP path from the partner's FTPorSFTP text. Both paths list the partner's remote folders, skip
 * names found in that partner's send log, download into the inbox, then archive or delete the
 * remote copies. A stop flag set by StopProcess is checked between steps and in the Chilkat
 * abort-check event, so a running transfer can be cancelled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Chilkat;
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
  public class FtpScanner
  {
    /// <summary>
    /// May be null; then the scan depends on the CheckFTP registry value and every status update is
    /// skipped.
    /// </summary>
    private readonly InboxManagerProgress _progressManager;
    private readonly Registry reg;
    /// <summary>
    /// Reset at the start of each ScanFtpServers call, set by StopProcess, and read by the partner
    /// loop and by the abort handler.
    /// </summary>
    private bool _stopFlag;
    /// <summary>
    /// Assigned only by GetFilesFromSFTP; ScanFtpServers and GetFilesFromFTP use local variables of
    /// the same name.
    /// </summary>
    private SqlToArrayExchange sql;
    /// <summary>
    /// Set to true before each download pass and passed to CheckFileIfItsLeftByUs; when false, the
    /// send-log lookup is not made.
    /// </summary>
    private bool checkOurFiles = true;

    public FtpScanner()
    {
      reg = Registry.GetRegistryWrapper();
    }

    /// <summary>
    /// Chains to the default constructor so the registry wrapper is set before the progress manager
    /// is stored.
    /// </summary>
    public FtpScanner(InboxManagerProgress progressManager)
      : this()
    {
      _progressManager = progressManager;
    }

    /// <summary>
    /// Returns false only when a required directory is missing or an exception escapes; a disabled
    /// scan, a stop request and a normal finish all return true. Every exit from the try block runs
    /// the finally block, so progress reaches 100 even after an early stop.
    /// </summary>
    public bool ScanFtpServers()
    {
      _stopFlag = false;
      // With no progress manager the scan runs only when CheckFTP equals "1"; with one it always
      // runs.
      if (_progressManager == null && reg.RegistryValue("CheckFTP") != "1")
        return true;
      int totalDoneFiles = 0;

      // The Crypt path is only verified and then discarded; a missing directory ends the scan
      // before any server is contacted.
      if (!CheckDir("Crypt", out _))
        return false;
      if (!CheckDir("Inbox", out var inboxDir))
        return false;

      bool result = true;
      if (_stopFlag)
        return true;
      try
      {
        LogExchange.Instance.LogEvent("   Checking FPT servers at " + DateTime.Now.ToString("T"));
        var sql = new SqlToArrayExchange();
        string selStatement = "SELECT * FROM TradingPartner WHERE SendMethod = 'FTP'";
        var dataTable = sql.ReadTradingPartnerFromQuery(selStatement);
        // The connection is closed straight after the read; each download method opens its own
        // SqlToArrayExchange for send-log lookups.
        sql.CloseConnection();
        if (dataTable == null || dataTable.Count == 0)
        {
          LogExchange.Instance.LogEvent("\tNo Trading Partners are set up for FTP transfer");
          if (_progressManager != null)
            _progressManager.StatusProcessFile = "No Trading Partners are set up for FTP transfer";
          return true;
        }
        if (_stopFlag)
          return true;
        LogExchange.Instance.LogEvent("\t" + dataTable.Count + " Trading Partners are set up for FTP transfer");
        if (_progressManager != null)
          _progressManager.StatusProcessFile = dataTable.Count + " Trading Partners are set up for FTP transfer";

        totalDoneFiles = 0;

        foreach (var kvTradingPartner in dataTable)
        {
          if (_stopFlag)
            return true;
          var tradingPartner = kvTradingPartner.Value;
          // Entries with a null partner value are skipped rather than treated as errors.
          if (tradingPartner == null)
            continue;

          LogExchange.Instance.LogEvent("\tChecking for files at Trading Partner " + tradingPartner.Name);
          if (_stopFlag)
            return true;

          // GetFTPFiles catches its own exceptions and returns 0, so one failing partner does not
          // stop the loop over the rest.
          totalDoneFiles += GetFTPFiles(tradingPartner, inboxDir);

          if (_stopFlag)
            return true;
        }
        LogExchange.Instance.LogEvent("\t" + totalDoneFiles + " Files moved from FTP Servers into Inbox");
      }
      catch (Exception ex)
      {
        LogExchange.Instance.ErrorMessage("Error in method 'Scan_FTP_Servers': " + ex.Message);
        result = false;
      }
      finally
      {
        LogExchange.Instance.LogEvent("");
        if (_progressManager != null)
        {
          _progressManager.ProgressProcess = 100;
          _progressManager.StatusProcessFile = totalDoneFiles + " Files moved from FTP Servers into Inbox";
        }
      }
      return result;
    }

    public void StopProcess()
    {
      _stopFlag = true;
    }

    /// <summary>
    /// Uses the registry path when it names an existing directory; otherwise it falls back to
    /// CommonApplicationData\HIPAASuite\&lt;ProductName&gt;\&lt;regKey&gt;. Returns false only when
    /// the fallback is also missing or an exception occurs. For example, a key holding an existing
    /// "D:\EDI\Inbox" yields "D:\EDI\Inbox\".
    /// </summary>
    private bool CheckDir(string regKey, out string dir)
    {
      dir = "";
      try
      {
        var reg = Registry.GetRegistryWrapper();
        // Keeps the registry value even after dir is cleared, so the error message can show what
        // was configured.
        string tdir = "";
        if (reg[regKey] != null)
        {
          tdir = dir = reg[regKey].ToString();
          if (!Directory.Exists(dir))
            dir = "";
        }
        if (string.IsNullOrEmpty(dir))
        {
          dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + @"HIPAASuite\" + System.Windows.Forms.Application.ProductName + @"\" + regKey;
          if (!Directory.Exists(dir))
          {
            LogExchange.Instance.ErrorMessage(regKey + " Directory is not set!" + Environment.NewLine +
                                              "Directory path: " + tdir + Environment.NewLine +
                                              "You need to go through the setup process first",
                                              "Initial Deployment");
            if (_progressManager != null)
              _progressManager.StatusProcessFile = regKey + " Directory is not set!";
            return false;
          }
        }

        // Trailing backslashes collapse to exactly one, e.g. "C:\Data\Inbox\\" becomes
        // "C:\Data\Inbox\", so callers can append file names directly.
        dir = dir.TrimEnd(new[] { '\\' }) + @"\";
        return true;
      }
      catch (Exception ex)
      {
        LogExchange.Instance.ErrorMessage("Error in method 'CheckDir': " + ex.Message);
        return false;
      }
    }

    private int GetFTPFiles(TradingPartnerUtility tradingPartner, string inboxDir)
    {
      try
      {
        // Any value containing "SFTP" takes the SFTP path; every other value, including "Explicit"
        // and "Implicit", takes the FTP path.
        return tradingPartner.RemoteFTP.FTPorSFTP.Contains("SFTP") ?
          GetFilesFromSFTP(tradingPartner, inboxDir) :
          GetFilesFromFTP(tradingPartner, inboxDir);
      }
      catch (Exception ex)
      {
        LogExchange.Instance.ErrorMessage("Error in method 'GetFTPFiles': " + ex.Message);
        return 0;
      }
    }

    /// <summary>
    /// Returns the MGetFiles count of the last folder that downloaded anything; totalFiles sums all
    /// folders, but only to decide whether to log that nothing was found.
    /// </summary>
    private int GetFilesFromFTP(TradingPartnerUtility tradingPartner, string inboxDir)
    {
      int res = 0;
      var ftp = FtpRunner.GetFtpObject(true);

      ftp.OnAbortCheck += Chilkat_OnAbortCheck;
      // Only the exact values "Explicit" and "Implicit" set these flags; sslSelected also feeds
      // the default-port choice.
      bool ftpSelected = tradingPartner.RemoteFTP.FTPorSFTP == "Explicit";
      bool sslSelected = tradingPartner.RemoteFTP.FTPorSFTP == "Implicit";
      // GetFtpRunner gets ftpSelected true here, so a blank or non-numeric port becomes 990 for
      // "Implicit" and 21 otherwise.
      var ftpRunner = GetFtpRunner(tradingPartner, true, sslSelected);
      if (!ftpRunner.ConnectToFTP(ftp, ftpSelected, sslSelected))
        return 0;

      LogExchange.Instance.LogEvent("\tSuccessfully connected to " + tradingPartner.Name + "'s FTP directory");

      // The Get folder comes first, then each non-empty outbox entry not already listed; Get "in"
      // with OutboxFolder "out;;in" gives ["in", "out"].
      List<string> foldersToCheck = new List<string>();

      if (!string.IsNullOrEmpty(tradingPartner.RemoteFTP.Get))
        foldersToCheck.Add(tradingPartner.RemoteFTP.Get);
      checkOurFiles = true;
      var sql = new SqlToArrayExchange();

      if (!string.IsNullOrEmpty(tradingPartner.RemoteFTP.OutboxFolder))
      {
        var outboxFolders = tradingPartner.RemoteFTP.OutboxFolder.Split(';');
        foreach (var outboxfolder in outboxFolders)
        {
          if (string.IsNullOrEmpty(outboxfolder))
            continue;
          if (!foldersToCheck.Contains(outboxfolder))
            foldersToCheck.Add(outboxfolder);
        }
      }

      int totalFiles = 0;

      foreach (var folder in foldersToCheck)
      {
        // Folders are taken as relative to the root by prefixing "/". Failing to enter any folder
        // disconnects and returns 0 for the whole partner, even if earlier folders downloaded
        // files.
        if (!ftp.ChangeRemoteDir("/" + folder))
        {
          LogExchange.Instance.LogEvent(
            "\t\tChange of Directory to Trading Partner " + tradingPartner.Name + "'s Outbox directory failed");
          ftp.Disconnect();
          return 0;
        }
        if (_progressManager != null)
          _progressManager.StatusProcessFile = "Downloading from " + tradingPartner.EdiIdentification.ReceiverID;

        string localDir = inboxDir;
        // Downloads every file matching "*.*" into the inbox. A positive count leads to cleanup,
        // and a negative one is logged with LastErrorText.
        int intDirections = ftp.MGetFiles("*.*", localDir);
        totalFiles += intDirections;

        if (intDirections > 0)
        {
          res = intDirections;
          // Walks the listing by index from last to first, skipping the "." and ".." entries and
          // directories.
          for (int i = ftp.NumFilesAndDirs - 1; i >= 0; i--)
          {
            string fileNameWithPath = ftp.GetFilename(i);
            if (fileNameWithPath == "." || fileNameWithPath == "..")
              continue;
            if (ftp.GetIsDirectory(i))
              continue;

            // A name found in the send log is left on the server, neither archived nor deleted.
            if (CheckFileIfItsLeftByUs(tradingPartner, checkOurFiles, sql, fileNameWithPath,
                                       LogExchange.Instance))
              continue;

            // A remote file is removed only when it now exists in the inbox. It is moved to
            // "/<Archive>/<name>" when an archive folder is set and deleted otherwise.
            if (File.Exists(Path.Combine(localDir, fileNameWithPath)))
            {
              if (string.IsNullOrEmpty(tradingPartner.RemoteFTP.Archive))
              {
                if (!ftp.DeleteRemoteFile(fileNameWithPath))
                  LogExchange.Instance.LogEvent("\t\t" + ftp.LastErrorText + " Filename: " + fileNameWithPath);
                else
                  LogExchange.Instance.LogEvent("\t\tFile: " + fileNameWithPath + " deleted on server.");
              }
              else if (!ftp.RenameRemoteFile(fileNameWithPath, "/" + tradingPartner.RemoteFTP.Archive + "/" + fileNameWithPath))
                LogExchange.Instance.LogEvent("\t\t" + ftp.LastErrorText + " Filename: " + fileNameWithPath);
              else
                LogExchange.Instance.LogEvent("\t\tFile: " + fileNameWithPath + " moved to archive on server.");
            }
            else
              LogExchange.Instance.LogEvent("\t\tFilename: " + fileNameWithPath + " wasn't downloaded.");
          }
        }
        else if (intDirections != 0)
        {
          LogExchange.Instance.LogEvent("\t\t" + ftp.LastErrorText);
        }
      }

      if (totalFiles == 0)
      {
        LogExchange.Instance.LogEvent("\t\tNo files found on server.");
      }

      sql?.CloseConnection();
      ftp.Disconnect();
      return res;
    }

    /// <summary>
    /// Returns true (skip) only when checkOurFiles is set and the send log holds a record for this
    /// partner id and file name; the skip is logged.
    /// </summary>
    private static bool CheckFileIfItsLeftByUs(TradingPartnerUtility tradingPartner,
                                               bool checkOurFiles, SqlToArrayExchange sql,
                                               string fileName, LogExchange log)
    {
      if (checkOurFiles && sql.CheckRecordInSendLog(tradingPartner.TradingPartnerId, fileName))
      {
        log.LogEvent("\t\t File '" + fileName + "' skipped. File with such name found in SEND_LOG");
        return true;
      }
      return false;
    }

    /// <summary>
    /// Suppresses the exception window. Both branches copy host, user, password and port, but only
    /// a non-empty host also sets TradingPartnerName.
    /// </summary>
    private static FtpRunner GetFtpRunner(TradingPartnerUtility tradingPartner, bool ftpSelected, bool sslSelected)
    {
      var ftpRunner = new FtpRunner
      {
        ShowExceptionWindow = false
      };
      if (!string.IsNullOrEmpty(tradingPartner.RemoteFTP.FTP))
      {
        ftpRunner.TradingPartnerName = tradingPartner.Name;
        ftpRunner.Hostname = tradingPartner.RemoteFTP.FTP;
        ftpRunner.Username = tradingPartner.RemoteFTP.RemoteUser;
        ftpRunner.Password = tradingPartner.RemoteFTP.RemotePassword;
        ftpRunner.Port = GetCurrentPort(tradingPartner.RemoteFTP.Port, ftpSelected, sslSelected);
      }
      else
      {
        ftpRunner.Hostname = tradingPartner.RemoteFTP.FTP;
        ftpRunner.Username = tradingPartner.RemoteFTP.RemoteUser;
        ftpRunner.Password = tradingPartner.RemoteFTP.RemotePassword;
        ftpRunner.Port = GetCurrentPort(tradingPartner.RemoteFTP.Port, ftpSelected, sslSelected);
      }

      return ftpRunner;
    }

    /// <summary>
    /// Counts each file that was downloaded and confirmed present locally, across all folders,
    /// whether or not the remote cleanup succeeded.
    /// </summary>
    private int GetFilesFromSFTP(TradingPartnerUtility tradingPartner, string inboxDir)
    {
      int res = 0;
      var sftp = FtpRunner.GetSftpObject(true);

      sftp.OnAbortCheck += Chilkat_OnAbortCheck;
      // The substrings "PK" and "UP" set the two flags passed to ConnectToSftp; a value containing
      // both sets both.
      var pk = tradingPartner.RemoteFTP.FTPorSFTP.Contains("PK");
      var up = tradingPartner.RemoteFTP.FTPorSFTP.Contains("UP");
      // Both selection flags are false, so a blank or non-numeric port defaults to 22.
      var ftpRunner = GetFtpRunner(tradingPartner, false, false);
      if (!ftpRunner.ConnectToSftp(sftp, pk, up))
        return 0;

      LogExchange.Instance.LogEvent("\tSuccessfully connected to " + tradingPartner.Name + "'s SFTP directory");

      List<string> foldersToCheck = new List<string>();

      // Outbox folders are used only when Get is empty. Each is resolved against the server's
      // current directory from RealPath, or becomes "./name" when RealPath returns empty.
      if (!string.IsNullOrEmpty(tradingPartner.RemoteFTP.Get))
        foldersToCheck.Add(tradingPartner.RemoteFTP.Get);
      else
      {
        checkOurFiles = true;
        if (!string.IsNullOrEmpty(tradingPartner.RemoteFTP.OutboxFolder))
        {
          var outboxFolders = tradingPartner.RemoteFTP.OutboxFolder.Split(';');
          foreach (var outboxfolder in outboxFolders)
          {
            if (string.IsNullOrEmpty(outboxfolder))
              continue;
            var currentDir = sftp.RealPath(".", "");
            string address;
            if (string.IsNullOrEmpty(currentDir))
            {
              currentDir = "";
              address = "./" + outboxfolder;
            }
            else
            {
              address = currentDir + "/" + outboxfolder;
            }

            if (!foldersToCheck.Contains(outboxfolder))
              foldersToCheck.Add(address);
          }
        }
      }
      checkOurFiles = true;
      sql = new SqlToArrayExchange();
      int intDirections = 0;

      foreach (var folder in foldersToCheck)
      {
        // Tries "/" + folder first, then the current real path plus folder. If both fail, the
        // partner's pass ends with 0, dropping counts from earlier folders.
        var handle = sftp.OpenDir("/" + folder);
        if (string.IsNullOrEmpty(handle))
        {
          handle = sftp.OpenDir(sftp.RealPath(".", "") + "/" + folder);
          if (string.IsNullOrEmpty(handle))
          {
            LogExchange.Instance.LogEvent("\t\tOpen Outbox Directory for Trading Partner " + tradingPartner.Name +
                                          " failed\n" + sftp.LastErrorText);
            sftp.Disconnect();
            return 0;
          }
        }

        var dirListing = sftp.ReadDir(handle);
        if (dirListing == null)
        {
          LogExchange.Instance.LogEvent("\t\tRead Outbox Directory for Trading Partner " + tradingPartner.Name +
                                        " failed\n" + sftp.LastErrorText);
          sftp.Disconnect();
          return 0;
        }
        // Base for remote file paths: when the current real path lacks the folder name, the folder
        // is appended, so "/home/p" with "out" gives "/home/p/out".
        var currentDir = sftp.RealPath(".", "");
        if (!currentDir.Contains(folder))
          currentDir = sftp.RealPath(".", "") + "/" + folder;

        int fileLength = dirListing.NumFilesAndDirs;
        if (fileLength != 0)
        {
          intDirections += fileLength;
          if (_progressManager != null)
            _progressManager.StatusProcessFile = "Downloading from " + tradingPartner.EdiIdentification.ReceiverID;

          // The local target is the inbox path without trailing backslashes, plus one backslash
          // and the remote name with any directory part removed by Path.GetFileName.
          var localDir = inboxDir.TrimEnd(new[] { '\\' });

          for (int i = 0; i < fileLength; i++)
          {
            var file = dirListing.GetFileObject(i);
            if (!file.IsRegular)
              continue;
            if (CheckFileIfItsLeftByUs(tradingPartner, checkOurFiles, sql, file.Filename, LogExchange.Instance))
              continue;

            // Adds "/" only when the name doesn't already start with one; "/home/p/out" and "a.x"
            // give "/home/p/out/a.x".
            string path = file.Filename.Substring(0, 1) == "/" ? currentDir + file.Filename : currentDir + "/" + file.Filename;
            string writeTo = localDir + @"\" + Path.GetFileName(file.Filename);

            if (sftp.DownloadFileByName(path, writeTo))
            {
              if (File.Exists(writeTo))
              {
                LogExchange.Instance.LogEvent("\t\t File '" + file.Filename + "' has been downloaded");
                if (!string.IsNullOrEmpty(tradingPartner.RemoteFTP.Archive))
                {
                  // Built from the current real path rather than the listed folder, e.g.
                  // "/home/p/archive/a.x".
                  var archivePath = sftp.RealPath(".", "") + "/" + tradingPartner.RemoteFTP.Archive + "/" + file.Filename;
                  if (!sftp.RenameFileOrDir(path, archivePath))
                    LogExchange.Instance.LogEvent("\t\tArchiving to " + archivePath + " Failed\n\t\t" + sftp.LastErrorText + " Filename: " + file.Filename);
                  else
                    LogExchange.Instance.LogEvent("\t\tFile: " + file.Filename + " archived on server.");
                }
                else if (!sftp.RemoveFile(path))
                  LogExchange.Instance.LogEvent("\t\t" + sftp.LastErrorText + " Filename: " + file.Filename);
                else
                  LogExchange.Instance.LogEvent("\t\tFile: " + file.Filename + " deleted on server.");

                res++;
              }
              else
              {
                LogExchange.Instance.LogEvent("\t\tFilename: " + file.Filename + " wasn't downloaded.");
              }
            }
            else
            {
              LogExchange.Instance.LogEvent("\t\tFilename: " + file.Filename + " wasn't downloaded.");
              LogExchange.Instance.LogEvent("\t\t" + sftp.LastErrorText);
            }
          }

          sftp.CloseHandle(handle);
        }
      }

      if (intDirections == 0)
      {
        LogExchange.Instance.LogEvent("\t\tNo files found on server.");
      }

      sql?.CloseConnection();
      sftp.Disconnect();
      return res;
    }

    /// <summary>
    /// Once the stop flag is set, setting Abort makes Chilkat cancel the operation in progress, and
    /// the status shows "Aborting...".
    /// </summary>
    private void Chilkat_OnAbortCheck(object sender, AbortCheckEventArgs args)
    {
      if (!_stopFlag)
        return;
      args.Abort = true;
      _progressManager.StatusFileName = "Aborting...";
    }

    /// <summary>
    /// Numeric text always wins, e.g. "2222" gives 2222. Blank or "abc" falls back to 990 for FTP
    /// with SSL, 21 for plain FTP and 22 otherwise.
    /// </summary>
    public static int GetCurrentPort(string strPort, bool ftpSelected, bool sslSelected)
    {
      if (int.TryParse(strPort, out var port))
        return port;
      return GetDefaultPort(ftpSelected, sslSelected);
    }

    /// <summary>
    /// Returns an empty string when neither protocol is selected. sftpSelected only gates the
    /// result, so SFTP with non-numeric text gives "22".
    /// </summary>
    public static string GetCurrentPortStr(string strPort, bool ftpSelected, bool sftpSelected, bool sslSelected)
    {
      if (!ftpSelected && !sftpSelected)
        return "";
      return GetCurrentPort(strPort, ftpSelected, sslSelected).ToString();
    }

    /// <summary>
    /// sslSelected matters only when ftpSelected is true; without FTP the result is 22 either way.
    /// </summary>
    public static int GetDefaultPort(bool ftpSelected, bool sslSelected)
    {
      if (ftpSelected)
      {
        if (sslSelected)
          return 990;
        return 21;
      }
      return 22;
    }

    /// <summary>
    /// Uses the same gating as GetCurrentPortStr, but there is no text to parse, so the result is
    /// always a default port or an empty string.
    /// </summary>
    public static string GetDefaultPortStr(bool ftpSelected, bool sftpSelected, bool sslSelected)
    {
      if (!ftpSelected && !sftpSelected)
        return "";
      return GetDefaultPort(ftpSelected, sslSelected).ToString();
    }
  }
}
