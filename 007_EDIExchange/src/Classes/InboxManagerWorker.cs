/*
 * Runs one of three long jobs for the GUI: checking a single EDI file, scanning the inbox, or
 * scanning FTP servers. It reports back through the LogIsChanged and ProcessIsFinished events.
 * Each public start method first calls BeforeStartProcess, which records the job type, clears the
 * stop flag and stores the progress wrapper. Inbox and FTP jobs then run on a background STA
 * thread, while the file check runs as a task on the caller's synchronization context. Each job
 * path ends in FinishProcess. Abort sets the shared stop flag and sends a stop request that
 * matches the current job type.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
  internal class InboxManagerWorker
  {
    private Thread _thread;
    private InboxManagerProgress _currentCheckProgress;
    private FileProcessor _processor;
    private readonly EdiCommands _cmd;
    private ProcessType _currentProcess;
    private FtpScanner _ftp;
    /// <summary>
    /// Abort sets this flag and BeforeStartProcess clears it. Jobs test it after their main step,
    /// and FinishProcess uses it to choose the abort log line.
    /// </summary>
    private bool _stopFlag;

    public event EventHandler ProcessIsFinished;
    public event EventHandler LogIsChanged;

    private enum ProcessType
    {
      None,
      CheckEDI,
      CheckFTP,
      CheckInbox
    }

    public InboxManagerWorker(EdiCommands cmd)
    {
      _cmd = cmd;
      // These subscriptions last as long as the worker does; StartParseFile writes the
      // autoprocessed file name into whichever progress wrapper is current.
      _cmd.StartParseFile += _cmd_StartParseFile;
      _cmd.FileIsReady += (sender, e) => InvokeLogIsChanged();
      _currentProcess = ProcessType.None;
    }

    private void _cmd_StartParseFile(object sender, EventArgs e)
    {
      FileProcessor.SetStatus(_currentCheckProgress, "Now autoprocessing " + _cmd.ShortFileName);
    }

    /// <summary>
    /// Only the thread made by StartThread is checked, so a file check started by CheckEDIFile,
    /// which runs as a task, does not show here.
    /// </summary>
    public bool IsWorking()
    {
      return _thread != null && _thread.IsAlive;
    }

    public void Abort()
    {
      try
      {
        // Until an inbox or FTP scan has created a thread, Abort returns at this point without
        // setting the flag.
        if (_thread == null)
          return;

        _stopFlag = true;
        switch (_currentProcess)
        {
          case ProcessType.CheckEDI:
            ComplianceCheck.StopProcess = true;
            _cmd.Stop(false);
            break;
          case ProcessType.CheckFTP:
            if (_ftp != null)
              _ftp.StopProcess();
            break;
          case ProcessType.CheckInbox:
            // _processor stays null until an inbox scan reaches its creation; until then the stop
            // request goes to _cmd.
            if (_processor != null)
              _processor.StopProcess();
            else
              _cmd.Stop(false);
            break;
        }
      }
      catch
      {
        // If any stop call throws, the worker thread is aborted outright.
        if (_thread != null)
          _thread.Abort();
      }
    }

    public Task<bool> CheckEDIFile(string pathToFile, InboxManagerProgress checkEdiProgress, bool create999, bool sendToTP)
    {
      _cmd._StartDateTime = DateTime.Now;
      BeforeStartProcess(ProcessType.CheckEDI, checkEdiProgress);
      // FromCurrentSynchronizationContext runs the check on the caller's context, which is the UI
      // thread when called from it. It throws if the calling thread has no synchronization
      // context.
      return Task<bool>.Factory.StartNew(() => CheckEDIInternal(pathToFile, create999, sendToTP),
        CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
    }

    /// <summary>
    /// Returns false for a missing file or an exception. Otherwise it returns the checker's result,
    /// including after an early stop.
    /// </summary>
    private bool CheckEDIInternal(Object pathToFile, bool create999, bool sendToTP)
    {
      var checkResult = true;
      try
      {
        string filePath = (string)pathToFile;
        if (!File.Exists(filePath))
        {
          LogExchange.Instance.ErrorMessage($"File doesn't exist: {filePath}");
          FinishProcess();
          return false;
        }
        using (ComplianceCheck ck = new ComplianceCheck())
        {
          ck.MessageUpdated += (o, args) => InvokeLogIsChanged();
          checkResult = ck.JustCheckFile(filePath, _currentCheckProgress, "", create999, sendToTP);
        }
        // When stopped, the final log-changed notification is skipped, and FinishProcess logs the
        // abort instead.
        if (_stopFlag)
        {
          FinishProcess();
          return checkResult;
        }
        InvokeLogIsChanged();
        FinishProcess();
      }
      catch (Exception e)
      {
        LogExchange.Instance.ErrorMessage(e);
        FinishProcess();
        return false;
      }
      return checkResult;
    }

    /// <summary>
    /// Runs on the job's own thread or task. The progress wrapper is cleaned up and dropped before
    /// ProcessIsFinished fires, so handlers already see cleared controls.
    /// </summary>
    private void FinishProcess()
    {
      if (_currentCheckProgress != null)
      {
        _currentCheckProgress.CleanUp();
        _currentCheckProgress = null;
      }
      _currentProcess = ProcessType.None;
      if (_stopFlag)
        LogExchange.Instance.LogEvent("Process is aborted by user");
      else
      {
        LogExchange.Instance.LogEvent("Process Inbox ended at " + DateTime.Now);
        LogExchange.Instance.LogEvent("");
      }
      InvokeProcessIsFinished();
    }

    public void CheckInbox(InboxManagerProgress checkInboxProgress)
    {
      _cmd._StartDateTime = DateTime.Now;
      BeforeStartProcess(ProcessType.CheckInbox, checkInboxProgress);
      StartThread(CheckInboxInternal);
    }

    private void CheckInboxInternal()
    {
      try
      {
        LogExchange.Instance.LogEvent("Process Inbox started at " + DateTime.Now);
        InvokeLogIsChanged();
        _processor = new FileProcessor();
        _processor.FileIsProcessed += (sender, args) => InvokeLogIsChanged();

        // A positive count from ScanInbox leads on to autoprocessing; a zero count goes straight
        // to FinishProcess.
        var filesLeft = _processor.ScanInbox(_currentCheckProgress, "");
        if (_stopFlag)
        {
          FinishProcess();
          return;
        }

        // Without braces the else belongs to the inner if. So Autoprocess runs only when the count
        // is above zero and the autoprocess settings are found.
        if (filesLeft > 0)
          if (!EdiAutoprocess.AutoProcessSettings(out AutoprocessSettings settings))
            FileProcessor.SetStatus(_currentCheckProgress, "No Autoprocess defined. Inbox done");
          else
            _cmd.Autoprocess();
        FinishProcess();
      }
      catch (Exception e)
      {
        LogExchange.Instance.ErrorMessage(e);
        FinishProcess();
      }
    }

    public void ScanFTP(InboxManagerProgress ftpProgress)
    {
      BeforeStartProcess(ProcessType.CheckFTP, ftpProgress);
      // The scanner gets the progress wrapper directly, because it is built before its thread
      // starts.
      _ftp = new FtpScanner(ftpProgress);
      StartThread(ScanFtpInternal);
    }

    private void BeforeStartProcess(ProcessType type, InboxManagerProgress progress)
    {
      _stopFlag = false;
      _currentProcess = type;
      _currentCheckProgress = progress;
    }

    private void StartThread(ThreadStart startMethod)
    {
      try
      {
        _thread = new Thread(startMethod);
        // Each call replaces _thread, which IsWorking and Abort read. Being a background thread,
        // it does not keep the process alive when the application exits.
        _thread.SetApartmentState(ApartmentState.STA);
        _thread.IsBackground = true;
        _thread.Start();
      }
      catch (ThreadAbortException)
      {
        //just silently stop a thread
      }
    }

    private void ScanFtpInternal()
    {
      try
      {
        _ftp.ScanFtpServers();
        FinishProcess();
      }
      catch (Exception e)
      {
        LogExchange.Instance.ErrorMessage(e);
        FinishProcess();
      }
    }

    private void InvokeProcessIsFinished()
    {
      // Raised on whichever thread ran the job, so GUI handlers must marshal for inbox and FTP
      // runs.
      ProcessIsFinished?.Invoke(this, EventArgs.Empty);
    }

    private void InvokeLogIsChanged()
    {
      LogIsChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}
