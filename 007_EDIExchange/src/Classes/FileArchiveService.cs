/*
 * Moves files under RootDir\Outbox and RootDir\ProcessedFiles into per-date subfolders and updates
 * the transaction log to their new paths. Both methods walk two directory levels and handle only
 * transaction folders whose names appear in the fixed list. They group files by creation date and
 * move each group into the folder from EdiExchange.GetDirectoryPathByDate. Each method clears its
 * own stop flag on entry and checks it after every moved file, so setting the flag from elsewhere
 * ends the run after the current file.
 */
using System;
using System.IO;
using System.Linq;

namespace EDI_Exchange.Classes
{
  public class FileArchiveService
  {
    public bool StopOutboxFilesArchiving { get; set; }

    public bool StopProcessedFilesArchiving { get; set; }

    /// <summary>
    /// Any exception, including a missing Outbox folder, is logged and ends the run. Files already
    /// moved stay moved, and the database connection is closed in every case.
    /// </summary>
    public void MoveOutboxFilesToDateHashedFolder()
    {
      SqlToArrayExchange sqlExchange = null;
      try
      {
        StopOutboxFilesArchiving = false;
        sqlExchange = new SqlToArrayExchange();
        string rootFolder = Registry.GetRegistryWrapper().RegistryValue("RootDir");
        if (string.IsNullOrWhiteSpace(rootFolder))
        {
          LogExchange.Instance.ErrorMessage("Processed root folder is not setted up");
          return;
        }

        string processedFolderRoot = Path.Combine(rootFolder, @"Outbox");
        var rootDirInfo = Directory.GetDirectories(processedFolderRoot);
        foreach (var txType in rootDirInfo)
        {
          var transactionDirInfo = Directory.GetDirectories(txType);
          foreach (var transaction in transactionDirInfo)
          {
            var txDir = new DirectoryInfo(transaction);
            // An IndexOf below 1 skips names absent from the list; the leading space puts every
            // listed code at index 1 or later.
            if (" 270 271 275 276 277 278 820 834 835 837 999".IndexOf(txDir.Name, StringComparison.Ordinal) < 1)
              continue;

            // Sorting by creation time before grouping keeps both the groups and the files within
            // them in oldest-first order.
            var filesGroup = txDir.GetFiles().OrderBy(x => x.CreationTime)
              .GroupBy(x => x.CreationTime.Date)
              .ToList();

            foreach (var hashGroup in filesGroup)
            {
              DateTime folderDate = hashGroup.Key.Date;
              var destTxDir = Path.Combine(transaction, EdiExchange.GetDirectoryPathByDate(folderDate));
              if (!Directory.Exists(destTxDir))
              {
                Directory.CreateDirectory(destTxDir);
              }

              foreach (var fileInfo in hashGroup)
              {
                // Move a file by changing its directory.
                var newFileName = destTxDir + "\\" + fileInfo.Name;
                var oldFileName = transaction + "\\" + fileInfo.Name;
                fileInfo.MoveTo(newFileName);

                // Files in a 999 folder update the acknowledgment file name in the log; all other
                // folders update the response file name.
                switch (txDir.Name)
                {
                  case "999":
                    sqlExchange.UpdateAckFileNameInTransLog(oldFileName, newFileName);
                    break;
                  default:
                    sqlExchange.UpdateResponseFileNameInTransLog(oldFileName, newFileName);
                    break;
                }

                // Checked only after a file is moved and its log entry updated, so a stop request
                // never leaves a moved file without its log update.
                if (StopOutboxFilesArchiving)
                  return;
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        LogExchange.Instance.ErrorMessage(e);
      }
      finally
      {
        sqlExchange?.CloseConnection();
      }
    }

    /// <summary>
    /// Walks ProcessedFiles the same way as the outbox archive, except that every moved file
    /// updates the acknowledgment file name in the log.
    /// </summary>
    public void MoveProcessedFilesToDateHashedFolder()
    {
      SqlToArrayExchange sqlExchange = null;
      try
      {
        StopProcessedFilesArchiving = false;
        sqlExchange = new SqlToArrayExchange();
        string rootFolder = Registry.GetRegistryWrapper().RegistryValue("RootDir");
        if (string.IsNullOrWhiteSpace(rootFolder))
        {
          LogExchange.Instance.ErrorMessage("Processed root folder is not setted up");
          return;
        }

        string processedFolderRoot = Path.Combine(rootFolder, @"ProcessedFiles");
        var rootDirInfo = Directory.GetDirectories(processedFolderRoot);
        foreach (var txType in rootDirInfo)
        {
          var transactionDirInfo = Directory.GetDirectories(txType);
          foreach (var transaction in transactionDirInfo)
          {
            var txDir = new DirectoryInfo(transaction);
            if (" 270 271 275 276 277 278 820 834 835 837 999".IndexOf(txDir.Name, StringComparison.Ordinal) < 1)
              continue;

            var filesGroup = txDir.GetFiles().OrderBy(x => x.CreationTime)
              .GroupBy(x => x.CreationTime.Date)
              .ToList();

            foreach (var hashGroup in filesGroup)
            {
              DateTime folderDate = hashGroup.Key.Date;
              var destTxDir = Path.Combine(transaction, EdiExchange.GetDirectoryPathByDate(folderDate));
              if (!Directory.Exists(destTxDir))
              {
                Directory.CreateDirectory(destTxDir);
              }

              foreach (var fileInfo in hashGroup)
              {
                // Move a file by changing its directory.
                var newFileName = destTxDir + "\\" + fileInfo.Name;
                var oldFileName = transaction + "\\" + fileInfo.Name;
                fileInfo.MoveTo(destTxDir + "\\" + fileInfo.Name);

                sqlExchange.UpdateAckFileNameInTransLog(oldFileName, newFileName);
                if (StopProcessedFilesArchiving)
                  return;
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        LogExchange.Instance.ErrorMessage(e);
      }
      finally
      {
        sqlExchange?.CloseConnection();
      }
    }
  }
}
