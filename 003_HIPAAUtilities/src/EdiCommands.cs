/*
 * Base class for commands that read EDI input from one file or from every file in a folder,
 * holding the settings, counters, timing and events that concrete commands share. CheckPath
 * decides file versus folder mode and must run before ProcessEdiDirectory, which walks the folder
 * one entry per call and hands each file to the abstract ParseFile. CheckSettings validates trial
 * limits, image format and the processed-files option read from the registry. DeleteOrRemoveFile
 * then deletes, moves or leaves the handled file according to that option. Trial licenses cap
 * files per folder and claims per file from app settings.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using EdiEditor;
using HIPAABase;
using HIPAABase.License;
using HIPAABase.Messages;
using HipaaCustomControls;

namespace HIPAAUtilities
{
    public abstract class EdiCommands : ILicenseCmd
  {
    /// <summary>
    /// Registry value name holding "Delete", "Move" or "Leave", shared by the settings check and
    /// the two radio-button helpers.
    /// </summary>
    protected static string regProcessedFiles = "ProcessedFiles";
    protected bool ContinueLog;
    private string _path;
    private DateTime _startRecordTime;
    protected bool UseDirectory;
    private string[] _fileEntries;
    /// <summary>
    /// Zero-based index of the next folder entry; once a file starts parsing it equals the number
    /// of entries taken so far, which FileCount shows.
    /// </summary>
    protected int _numOfFile;
    protected string FileName;
    /// <summary>
    /// Name of the file (EDI, text). This will be used in the heading.
    /// </summary>
    protected string FileType;
    protected LogUtil _log;
    protected RegistryUtil Reg;
    protected string ImageFormat;
    protected bool _stopFlag;

    /// <summary>
    /// Folder where files can be moved after AutoLoad.
    /// </summary>
    protected string ProcessedFolder;

    protected bool NeedToMoveFile;
    protected bool NeedToDeleteFile;

    /// <summary>
    /// Trial limits set by CheckEvaluation; 0, the default and the result of a failed parse, means
    /// no file limit.
    /// </summary>
    protected int MaxFilesQuantity;
    protected int MaxClaimsQuantity;
    protected string LinkToBuy;

    /// <summary>
    /// 'Print' button is pressed or 'print on screen' is activated.
    /// </summary>
    public bool NeedToPrintForm { get; set; }
    /// <summary>
    /// 'Show on screen' button is pressed or 'print on screen' is activated.
    /// </summary>
    public bool NeedToShowOnScreen { get; set; }
    public bool NeedToCreateImage { get; set; }
    public bool NeedToExportToDb { get; set; }
    public bool NeedManualProcess { get; set; }
    public bool NeedToCreateResponse { get; set; }
    public bool NeedIncludeServiceTypeCodesNotOnEQ { get; set; }

    public bool NeedToExportToExcel { get; set; }
    public bool NeedToCheckOnCompliance { get; set; }

    /// <summary>
    /// If 'Path' ends with '\' then it's folder, and we work with all files in it,
    /// otherwise it's a file;
    /// </summary>
    public string Path
    {
      get { return _path; }
      // Trailing backslashes are trimmed, so CheckPath tells folder from file through
      // Directory.Exists rather than by the ending.
      set { _path = value.TrimEnd(new [] {'\\'}); }
    }
    /// <summary>
    /// The main form is in the 'Loaded' state?
    /// </summary>
    public bool _isLoadFile { get; set; }
    public string _filePath { get; set; }
    public DateTime _StartDateTime { get; set; }
    public string _errorMsg { get; set; }
    /// <summary>
    /// Start time of loading of the current file
    /// </summary>
    public DateTime StartFileTime { get; protected set; }
    public double RecordTime { get; protected set; }
    public string ShortFileName { get; protected set; }
    
    protected int FileCountInDir
    {
      get
      {
        // In folder mode this is the number of entries listed, or 0 before ProcessEdiDirectory has
        // listed them.
        if (UseDirectory) return (_fileEntries == null) ? 0 : _fileEntries.Length;
        return 1;
      }
    }

    public virtual int PercentDone
    {
      get { return 0; }
    }

    public virtual int RecordsCount
    {
      get { return 0; }
    }

    public string FileCount
    {
      // E.g. "3 of 10" while the third of ten folder files is being parsed; always "1" in
      // single-file mode.
      get { return UseDirectory ? (_numOfFile.ToString() + " of " + FileCountInDir.ToString()) : "1"; }
    }

    public abstract void Execute();
    public abstract void Stop(bool auto = false);
    protected abstract void ParseFile();

    public virtual void Autoprocess()
    {

    }

    public virtual void AutoprocessOneFile(string pathToFile)
    {
    }

    public virtual bool Initialize()
    {
      return true;
    }

    /// <summary>
    /// Returns false after logging when Path is blank or names nothing on disk. For a file it also
    /// sets FileName and ShortFileName, which later steps read.
    /// </summary>
    protected bool CheckPath()
    {
      if (string.IsNullOrWhiteSpace(Path))
      {
        _log.ErrorMessage("The path to a new EDI file is not set. The EDI file will not be created!");
        return false;
      }

      UseDirectory = false;
      if (Directory.Exists(Path))
        UseDirectory = true;
      else
      {
        if (!File.Exists(Path))
        {
          _log.ErrorMessage("File or folder '" + Path + "' does not exist.");
          return false;
        }

        // Имя файла
        if (Path.IndexOfAny(new[] { '\\', System.IO.Path.DirectorySeparatorChar }) >= 0)
        {
          var index = Path.LastIndexOfAny(new[] { '\\', System.IO.Path.DirectorySeparatorChar });
          ShortFileName = Path.Substring(index + 1);
        }
        else
          ShortFileName = Path;

        FileName = Path;
      }
      return true;
    }

    /// <summary>
    /// Check settings for new EDI file
    /// </summary>
    /// <param name="useEdiExchangeSettings">Use this settings or from Edi Exchange</param>
    /// <returns></returns>
    protected bool CheckSettings(bool useEdiExchangeSettings)
    {
      try
      {
        CheckEvaluation();
        if (NeedToCreateImage)
        {
          if (Reg["ImageFormat"] == null || string.IsNullOrEmpty(Reg["ImageFormat"].ToString()))
          {
            _log.ErrorMessage("\tYou need to set up the image format first in the 'Setup' screen.  You have the option of 'TIFF' or 'PDF' files.");
            return false;
          }
          ImageFormat = Reg["ImageFormat"].ToString();
        }

        // Настройки обработки файлов
        return CheckSettingsForProcessedFiles(useEdiExchangeSettings);
      }
      catch (Exception ex)
      {
        _log.ErrorMessage(ex);
        return false;
      }
    }

    protected void CheckEvaluation()
    {
      // Only evaluation licenses load limits; a missing or non-numeric setting leaves a limit at 0
      // through TryParse.
      if (ProgramLicense.CurrentLicense.IsEvaluation)
      {
        int.TryParse(ConfigurationManager.AppSettings["claims"], out MaxClaimsQuantity);
        int.TryParse(ConfigurationManager.AppSettings["files"], out MaxFilesQuantity);
        LinkToBuy = ConfigurationManager.AppSettings["linkToBuy"];
      }
    }

    /// <summary>
    /// Resets both flags, then picks one action. Show-on-screen needs none. Registry value "Move"
    /// or empty needs an existing ProcessedFolder. "Delete" sets deletion, any other value such as
    /// "Leave" sets neither, and no registry value at all means move without checking the folder.
    /// </summary>
    protected bool CheckSettingsForProcessedFiles(bool useEdiExchangeSettings)
    {
      try
      {
        NeedToMoveFile = false;
        NeedToDeleteFile = false;

        if (NeedToShowOnScreen) return true;

        if (Reg[regProcessedFiles] != null)
        {
          var processedFiles = (string)Reg[regProcessedFiles];
          if (processedFiles == "Move" || string.IsNullOrEmpty(processedFiles))
          {
            // With Edi Exchange settings ProcessedFolder is expected to be set already, so it is
            // not read from the registry.
            if (!useEdiExchangeSettings)
              ProcessedFolder = Reg.RegistryValue("ProcessedFilesDir").TrimEnd(new[] { '\\' });

            if (string.IsNullOrEmpty(ProcessedFolder))
            {
              _log.ErrorMessage("Processed Files Directory is not set!");
              return false;
            }

            if (!Directory.Exists(ProcessedFolder))
            {
              _log.ErrorMessage("Processed Files Directory '" + ProcessedFolder + "' is not found!");
              return false;
            }

            NeedToMoveFile = true;
          }
          else if (processedFiles == "Delete")
            NeedToDeleteFile = true;
        }
        else 
          NeedToMoveFile = true;
        return true;
      }
      catch (Exception ex)
      {
        _log.ErrorMessage(ex);
        return false;
      }
    }

    /// <summary>
    /// Lists only the top-level files of Path, resets the index and starts on the first entry; does
    /// nothing in single-file mode.
    /// </summary>
    protected void ProcessEdiDirectory()
    {
      if (!UseDirectory) return;
      _fileEntries = Directory.GetFiles(Path);
      if (_fileEntries.Length == 0)
      {
        _log.SuccessMessage("No Files in directory '" + Path + "' present.");
        return;
      }

      _numOfFile = 0;

      // Обработка каждого файла
      ProcessFilesInEdiDirectory();
    }

    /// <summary>
    /// The wording says payments when the product name contains "Payment" and claims otherwise,
    /// with a plural s when the limit exceeds 1. With a visible form and a purchase link it shows a
    /// link dialog and logs an event; otherwise it logs an error.
    /// </summary>
    public void Hndl_MaxClaimQuantityExceeded(object sender, EventArgs e)
    {
      var mesg = String.Format(Application.ProductName.Contains("Payment") ? "The trial version of this software is limited to {0} payment{1} per file."
        : "The trial version of this software is limited to {0} claim{1} per file.", MaxClaimsQuantity, MaxClaimsQuantity > 1 ? "s" : "");
      if (LogUtil.FormIsVisible && !string.IsNullOrEmpty(LinkToBuy))
      {
        MessageBoxWithLink.ShowDialog(mesg + Environment.NewLine + "Buy now at " + LinkToBuy, "Trial version", LinkToBuy);
        _log.LogEvent("\t" + mesg);
      }
      else
        _log.ErrorMessage(mesg);
    }

    public bool MaxFilesQuantityIsExceeded(int numOfFile)
    {
      // Stops once the zero-based index reaches the limit: with a limit of 5, indexes 0 to 4 pass
      // and 5 returns true. A limit of 0 never stops.
      if (MaxFilesQuantity > 0 && numOfFile > MaxFilesQuantity - 1)
      {
        var mesg = String.Format("The trial version is limited to {0} file{1} per folder.", MaxFilesQuantity, MaxFilesQuantity > 1 ? "s" : "");
        if (LogUtil.FormIsVisible && !string.IsNullOrEmpty(LinkToBuy))
        {
          MessageBoxWithLink.ShowDialog(mesg + Environment.NewLine + "Buy now at " + LinkToBuy, "Trial version", LinkToBuy);
          _log.LogEvent(mesg);
        }
        else
          _log.ErrorMessage(mesg);
        return true;
      }
      return false;
    }

    public string ProcessingRecordTime()
    {
      // The format gives at least one integer digit and three decimals, e.g. 0.25 shows as 0.250.
      return "Processing time: " + RecordTime.ToString("#####0.000").Trim() + " seconds per Record";
    }

    /// <summary>
    /// Handles only the entry at _numOfFile, so each further file needs another call. It returns
    /// when the list is used up or the trial file limit is reached.
    /// </summary>
    protected void ProcessFilesInEdiDirectory()
    {
      _StartDateTime = DateTime.Now;

      if (_fileEntries.Length <= _numOfFile || MaxFilesQuantityIsExceeded(_numOfFile)) return;

      FileName = _fileEntries[_numOfFile];
      // An entry that has vanished is logged and skipped by recursing to the next index.
      if (!File.Exists(FileName))
      {
        _log.ErrorMessage("File " + FileName + " Does not exist or failed to be found in the system");
        _numOfFile++;
        try
        {
          ProcessFilesInEdiDirectory(); //try to move to the next file if the fileEntries list has a next file 
        }
        catch (Exception ex)
        {
          _log.ErrorMessage(ex);
        }

        return;
      }

      ShortFileName = System.IO.Path.GetFileName(FileName);

      // The index moves on before ParseFile, so a parse exception is logged and the next call
      // still takes the following entry.
      _numOfFile++;
      try
      {
        ParseFile();
      }
      catch (Exception ex)
      {
        _log.ErrorMessage(ex);
      }
    }

    /// <summary>
    /// Applies the processed-files action to FileName, except in show-on-screen mode. _filePath
    /// ends up as "File deleted", the new location, or FileName when neither action is set.
    /// </summary>
    protected void DeleteOrRemoveFile()
    {
      if (NeedToShowOnScreen) return;

      if (NeedToDeleteFile)
      {
        try
        {
          File.Delete(FileName);
        }
        catch (Exception ex)
        {
          _log.ErrorMessage(ex);
        }
        finally
        {
          // Success is judged by whether the file still exists afterwards, whether or not Delete
          // threw.
          if (!File.Exists(FileName))
          {
            _log.LogEvent("\tThe File has been deleted.");
            _filePath = "File deleted";
          }
          else
          {
            _log.LogEvent("\tThe File could not be deleted. Please investigate!");
          }
        }
      }

      if (NeedToMoveFile)
      {
        if (string.IsNullOrEmpty(ProcessedFolder))
        {
          _log.ErrorMessage("Processed Files Directory is not set!");
          return;
        }
        
        if (!Directory.Exists(ProcessedFolder))
        {
          _log.ErrorMessage("Processed Files Directory is not set!");
          return;
        }

        var newFileName = "";

        try
        {
          // The target keeps the short name; if it equals the source path the file already sits
          // there and is left in place.
          newFileName = ProcessedFolder + "\\" + ShortFileName;
          if (newFileName == FileName)
          {
            _log.ErrorMessage("File is already in Processed Files Directory!");
            return;
          }
          
          // Если файл с таким именем уже есть, то сначала удалить его
          if (File.Exists(newFileName))
          {
            // An existing file of that name is removed first because File.Move does not overwrite
            // its destination.
            File.Delete(newFileName);
          }

          File.Move(FileName, newFileName);
          _filePath = newFileName;
          _log.LogEvent("\tThe request file has been moved to:" + newFileName);
        }
        catch (Exception ex)
        {
          string mes = "Path to move: " + newFileName + Environment.NewLine + ex.Message;
          _log.ErrorMessage(mes);
        }
      }

      if (!NeedToDeleteFile && !NeedToMoveFile) _filePath = FileName;
    }

    public static void SaveProcessedFilesSettings(RegistryUtil reg, RadioButton optDelete, RadioButton optMove)
    {
      // Delete wins when checked; otherwise Move, or Leave when neither button is checked.
      if (optDelete.Checked)
        reg[regProcessedFiles] = "Delete";
      else 
        reg[regProcessedFiles] = optMove.Checked ? "Move" : "Leave";
    }

    public static void SetProcessedFilesSettings(RegistryUtil reg, RadioButton optDelete, RadioButton optMove, RadioButton optLeave)
    {
      // A missing or unknown value selects Move, consistent with CheckSettingsForProcessedFiles
      // moving files when the value is absent.
      switch (reg[regProcessedFiles] == null ? "" : Convert.ToString(reg[regProcessedFiles]))
      {
        case "Leave":
          optLeave.Checked = true;
          break;
        case "Delete":
          optDelete.Checked = true;
          break;
        default:
          optMove.Checked = true;
          break;
      }
    }

    protected void CalculateRecordTime()
    {
      // Seconds since the previous mark, after which the mark is reset so each call times one
      // record; e.g. 1500 ms gives 1.5.
      RecordTime = (DateTime.Now - _startRecordTime).TotalMilliseconds / 1000.0f;
      _startRecordTime = DateTime.Now;
    }

    protected void StartTiming()
    {
      // Sets the per-file start and the first record mark to the same instant; call it before the
      // first CalculateRecordTime.
      _startRecordTime = StartFileTime = DateTime.Now;
    }

    public event EventHandler StartParseFile;
    protected void InvokeStartParseFile(EventArgs e)
    {
      // Copying the delegate to a local first means a handler removed after the null check cannot
      // make the call fail.
      EventHandler handler = StartParseFile;
      if (handler != null) handler(this, e);
    }

    public event EventHandler FileIsChecked;
    protected void InvokeFileIsChecked(EventArgs e)
    {
      EventHandler handler = FileIsChecked;
      if (handler != null) handler(this, e);
    }

    public event EventHandler RecordParsingIsReady;
    protected void InvokeRecordParsingIsReady(EventArgs e)
    {
      var handler = RecordParsingIsReady;
      if (handler != null) handler(this, e);
    }

    public event EventHandler RecordPrintingIsReady;
    protected void InvokeRecordPrintingIsReady(EventArgs e)
    {
      var handler = RecordPrintingIsReady;
      if (handler != null) handler(this, e);
    }

    public event EventHandler FileIsReady;
    protected void InvokeFileIsReady(EventArgs e)
    {
      var handler = FileIsReady;
      if (handler != null) handler(this, e);
    }

    #region Edi Compliance

    // To regulate multithreaded mode
    public virtual bool CheckingOnCompliance { get { return false; } }

    /// <summary>
    /// Empty in the base class, matching CheckingOnCompliance returning false.
    /// </summary>
    public virtual void StartComplianceCheck()
    {
    }

    public virtual void CancelComplianceCheck()
    {
    }

    public event EventHandler CheckIsFinished;
    protected void InvokeCheckIsFinished()
    {
      var handler = CheckIsFinished;
      if (handler != null) handler(this, EventArgs.Empty);
    }

    #endregion

    #region Show Edi Editor

    public static void ShowEditor(IWin32Window owner, ref string fileName, ref string shortFileName, string helpPath, string helpPathToScreenCaller, LogUtil log)
    {
      // Uses the "Edi" scheme.
      ShowEditor(owner, ref fileName, ref shortFileName, "Edi", helpPath, helpPathToScreenCaller, log);
    }
    public static void ShowEditor(IWin32Window owner, ref string fileName, ref string shortFileName, string helpPath, LogUtil log)
    {
      // Uses the "Edi" scheme and Reporting_an_Issue.htm as the second help page.
      ShowEditor(owner, ref fileName, ref shortFileName, "Edi", helpPath, "Reporting_an_Issue.htm", log);
    }
    /// <summary>
    /// Opens the editor modeless, owned by owner. The wait cursor is restored in finally even if
    /// creating the form throws, and such errors go to a message box.
    /// </summary>
    public static void ShowEditor(IWin32Window owner, ref string fileName, ref string shortFileName, string scheme, string helpPath, string helpPathToScreenCaller, LogUtil log)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
          
        var frmEditor = new FrmEdiEditor(fileName, shortFileName, scheme, HelpBase.HelpAction(helpPath), HelpBase.HelpAction(helpPathToScreenCaller));

        frmEditor.Show(owner);
      }
      catch (Exception ex)
      {
        HIPAAMessageBox.ShowError(ex.Message, "");
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    #endregion
  }
}
