/*
 * Wraps a label, two status-strip labels and a progress bar so that worker threads can set their
 * text and value. Each setter moves the assignment onto the control's owning thread through Invoke
 * when that is required, and otherwise assigns directly. Getters read the control without
 * marshaling. Any control passed as null turns its property into a no-op that reads back as an
 * empty string or zero.
 */
using System.Windows.Forms;

namespace EDI_Exchange.Classes
{
  public class InboxManagerProgress
  {
    private readonly Label _lblProgress;
    private readonly ToolStripStatusLabel _statusProcessFile;
    private readonly ProgressBar _progressProcess;
    private readonly ToolStripStatusLabel _statusFileName;

    // update GUI controls
    private readonly LabelTextUpdateInvoke SetLabelText = (cntrl, text) => cntrl.Text = text;
    /// <summary>
    /// These lambdas only assign the value; the setters hand them to Invoke so that the assignment
    /// runs on the thread that owns the control.
    /// </summary>
    private readonly TextUpdateInvoke SetText = (cntrl, text) => cntrl.Text = text;
    private readonly ProgressInvoke SetProgress = (progressBar, val) => progressBar.Value = val;
    private delegate void LabelTextUpdateInvoke(Label cntrl, string text);
    private delegate void TextUpdateInvoke(ToolStripStatusLabel cntrl, string text);
    private delegate void ProgressInvoke(ProgressBar progressBar, int progress);

    public string LblProgress
    {
      get
      {
        if (_lblProgress != null)
          return _lblProgress.Text;
        return "";
      }
      set
      {
        // Control.Invoke blocks until the UI thread has applied the text, so the caller goes on
        // only after the label has changed.
        if (_lblProgress != null)
          if (_lblProgress.InvokeRequired)
            _lblProgress.Invoke(SetLabelText, new object[] { _lblProgress, value });
          else
            SetLabelText(_lblProgress, value);
      }
    }
    
    public string StatusFileName
    {
      get
      {
        if (_statusFileName != null)
          return _statusFileName.Text;
        return "";
      }
      set
      {
        // ToolStripStatusLabel is not a Control and has no InvokeRequired or Invoke, so the owning
        // ToolStrip returned by GetCurrentParent decides whether to marshal and performs the call.
        if (_statusFileName != null)
          if (_statusFileName.GetCurrentParent().InvokeRequired)
            _statusFileName.GetCurrentParent().Invoke(SetText, new object[] { _statusFileName, value });
          else
            SetText(_statusFileName, value);
      }
    }

    public string StatusProcessFile
    {
      get
      {
        if (_statusProcessFile != null)
          return _statusProcessFile.Text;
        return "";
      }
      set
      {
        if (_statusProcessFile != null)
          if (_statusProcessFile.GetCurrentParent().InvokeRequired)
            _statusProcessFile.GetCurrentParent().Invoke(SetText, new object[] { _statusProcessFile, value });
          else
            SetText(_statusProcessFile, value);
      }
    }

    public int ProgressProcess
    {
      get
      {
        if (_progressProcess != null)
          return _progressProcess.Value;
        return 0;
      }
      set
      {
        // WinForms throws if the value lies outside the bar's Minimum to Maximum range; no
        // clamping is done here.
        if (_progressProcess != null)
          if (_progressProcess.InvokeRequired)
            _progressProcess.Invoke(SetProgress, new object[] { _progressProcess, value });
          else
            SetProgress(_progressProcess, value);
      }
    }

    /// <summary>
    /// Any argument may be null, and the matching property then ignores writes.
    /// </summary>
    public InboxManagerProgress(Label lblProgress, ToolStripStatusLabel statusFileName, ToolStripStatusLabel statusProcessFile, ProgressBar progressProcess)
    {
      _lblProgress = lblProgress;
      _statusFileName = statusFileName;
      _statusProcessFile = statusProcessFile;
      _progressProcess = progressProcess;
    }

    /// <summary>
    /// Resets the bar to zero and clears the label and the process status, but leaves the file-name
    /// status as it is. InboxManagerWorker.FinishProcess calls this when a job ends.
    /// </summary>
    public void CleanUp()
    {
      ProgressProcess = 0;
      LblProgress = "";
      StatusProcessFile = "";
    }
  }
}
