/*
 * Runs the Inbox Manager window. Each button hands its job to one shared worker, together with a
 * progress object built from this form's labels and bars. The worker's log-changed and finished
 * events append the current log item to the read-only message box, switching onto the UI thread
 * when needed. A run starts with PrepareFormForProcessing, which locks the buttons, clears the box
 * and opens a new log item. It ends with ClearFormAfterProcess, which unlocks them again. Closing
 * the form is refused while the worker reports that it is still working.
 */
using HIPAABase;
using HIPAAUtilities;
using System;
using System.IO;
using System.Windows.Forms;

namespace EDI_Exchange
{
	public partial class FrmInboxManager : Form
	{
		/// <summary>
		/// Created in the constructor, and its events are subscribed before InitializeComponent, so
		/// every handler on this form can rely on it.
		/// </summary>
		private readonly Classes.InboxManagerWorker _worker;
		/// <summary>
		/// Picks the help topic; it becomes true once a Check EDI run is started by the
		/// NeedToCheckEDI flag.
		/// </summary>
		private bool _showHelpForCheckEDI = false;
		private Button selectButton;
		private ContextMenuStrip contextMenuStrip;
		private OpenFileDialog openFileDialog;
		private FolderBrowserDialog folderBrowserDialog;

		/// <summary>
		/// Set by the caller before the form is shown; the Activated handler reads and clears them.
		/// </summary>
		public bool NeedToGetFTPFiles { get; set; }
		public bool NeedToProcessInbox { get; set; }

		public bool NeedToCheckEDI { get; set; }

		public FrmInboxManager(EdiCommands cmd)
		{
			_worker = new Classes.InboxManagerWorker(cmd);
			_worker.ProcessIsFinished += _worker_ProcessIsFinished;
			_worker.LogIsChanged += LogIsUpdated;
			InitializeComponent();
			contextMenuStrip = new ContextMenuStrip();

			// The Check EDI button opens this menu, so the user chooses between checking a single
			// file and checking a whole folder.
			contextMenuStrip.Items.Add("Select File").Click += SelectFileItem_Click;
			contextMenuStrip.Items.Add("Select Folder").Click += SelectFolderItem_Click;

			openFileDialog = new OpenFileDialog();
			folderBrowserDialog = new FolderBrowserDialog();

			Controls.Add(selectButton);

		}
		/// <summary>
		/// Called through the finished event, and also called directly by the folder handler when
		/// listing fails or the folder is empty, so the buttons are always restored.
		/// </summary>
		private void ProcessIsFinished()
		{
			txtProcessMessage.Text += Classes.LogExchange.Instance.ItemLogStringValue();
			ClearFormAfterProcess();
		}

		private void _worker_ProcessIsFinished(object sender, EventArgs e)
		{
			// Invoke runs ProcessIsFinished on the UI thread and waits for it, because the worker
			// may raise the event from another thread.
			if (txtProcessMessage.InvokeRequired)
			{
				txtProcessMessage.Invoke(new MethodInvoker(ProcessIsFinished));
			}
			else
			{
				ProcessIsFinished();
			}
		}

		private void ProcessUpdate()
		{
			var content = Classes.LogExchange.Instance.ItemLogStringValue();
			txtProcessMessage.Text += content;
			LogUtil.NewLogItem();

			// Lets the message box repaint between updates while the UI thread is kept busy.
			Application.DoEvents();
		}

		private void LogIsUpdated(object sender, EventArgs e)
		{
			if (txtProcessMessage.InvokeRequired)
			{
				txtProcessMessage.Invoke(new MethodInvoker(ProcessUpdate));
			}
			else
			{
				ProcessUpdate();
			}
		}
		private void FrmInboxManager_Activated(object sender, EventArgs e)
		{
			SetVisibleControls();
			Application.DoEvents();
			// The else-if chain acts on at most one flag per activation. Each flag is cleared
			// before PerformClick, so a later activation, such as returning from a dialog, does
			// not start the same run again.
			if (NeedToGetFTPFiles)
			{
				btnFtp.Focus();
				NeedToGetFTPFiles = false;
				btnFtp.PerformClick();
			}
			else
			if (NeedToProcessInbox)
			{
				btnProcessInbox.Focus();
				NeedToProcessInbox = false;
				btnProcessInbox.PerformClick();
			}
			else
				if (NeedToCheckEDI)
			{
				btnCheckEDI.Focus();
				_showHelpForCheckEDI = true;
				NeedToCheckEDI = false;
				btnCheckEDI.PerformClick();
			}
		}

		private void SetVisibleControls()
		{
			// Only the FTP and inbox groups depend on initialization; the Check EDI group stays
			// enabled.
			var initialized = Classes.EdiExchange.EdiExchangeInitialized();

			grpFTP.Enabled = initialized;
			grpInbox.Enabled = initialized;
		}

		private void EnableProcessButtons(bool enable)
		{
			// Abort is shown only while the process buttons are disabled, which means during a
			// run.
			btnAbort.Visible = !enable;
			if (btnAbort.Enabled)
			{
				btnAbort.Focus();
			}

			// Save Report appears only after a run, and only if the log box holds text.
			btnSaveReport.Visible = enable && txtProcessMessage.TextLength > 0;
			btnCheckEDI.Enabled = enable;
			btnFtp.Enabled = enable;
			btnProcessInbox.Enabled = enable;
			Application.DoEvents();
		}

		private void PrepareFormForProcessing()
		{
			EnableProcessButtons(false);
			Cursor.Current = Cursors.WaitCursor;
			txtProcessMessage.Text = "";

			LogUtil.NewLogItem();
		}

		private void ClearFormAfterProcess()
		{
			Cursor.Current = Cursors.Default;
			statusProcessFile.Text = "";
			statusFile.Text = "";
			LogUtil.NewLogItem();

			EnableProcessButtons(true);
		}
		private void BtnProcessInbox_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				PrepareFormForProcessing();
				// Not awaited; the run ends through the worker's finished event rather than by
				// returning here.
				_worker.CheckInbox(GetProgressForInbox());
			}
			catch (Exception ex)
			{
				Classes.LogExchange.Instance.ErrorMessage(ex);
			}
		}

		private void BtnFtp_Click(object sender, EventArgs e)
		{
			try
			{
				PrepareFormForProcessing();
				_worker.ScanFTP(GetProgressForFtpScan());
			}
			catch (Exception ex)
			{
				Classes.LogExchange.Instance.ErrorMessage(ex);
			}
		}

		private async void BtnCheckEDI_Click(object sender, EventArgs e)
		{
			contextMenuStrip.Show(btnCheckEDI, 0, btnCheckEDI.Height);
		}

		private async void SelectFileItem_Click(object sender, EventArgs e)
		{
			try
			{
				// If the user cancels the dialog, the method returns before the form is locked.
				if (!SelectFile(out var pathToFile))
				{
					return;
				}
				statusFile.Text = pathToFile;
				PrepareFormForProcessing();
				Classes.LogExchange.Instance.ShowOnlyOnScreen = true;
				ShowResultsInForm();
				// The two checkbox states are read at the moment of the call and passed to the
				// worker.
				await _worker.CheckEDIFile(pathToFile, GetProgressForCheckEDI(), Create999Chbx.Checked, SendToTPChbx.Checked);
			}
			catch (Exception exception)
			{
				Classes.LogExchange.Instance.ErrorMessage(exception);
			}
		}

		private async void SelectFolderItem_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				PrepareFormForProcessing();
				Classes.LogExchange.Instance.ShowOnlyOnScreen = true;
				string[] files;
				try
				{
					// This overload lists only the files at the top of the folder, not those in
					// subfolders.
					files = Directory.GetFiles(folderBrowserDialog.SelectedPath);
				}
				catch (Exception exception)
				{
					Classes.LogExchange.Instance.ErrorMessage(exception);
					ProcessIsFinished();
					return;
				}
				if (files.Length == 0)
				{
					ProcessIsFinished();
					return;
				}
				// Files are checked one after another, each awaited before the next. An exception
				// from one file is logged and the loop moves on to the next file.
				foreach (var file in files)
				{
					try
					{
						statusFile.Text = file;
						ShowResultsInForm();
						await _worker.CheckEDIFile(file, GetProgressForCheckEDI(), Create999Chbx.Checked, SendToTPChbx.Checked);
					}
					catch (Exception exception)
					{
						Classes.LogExchange.Instance.ErrorMessage(exception);
					}
				}
			}
		}

		private void ShowResultsInForm()
		{
			txtProcessMessage.Text += Classes.LogExchange.Instance.ItemLogStringValue();
			LogUtil.NewLogItem();
		}

		/// <summary>
		/// The dialog opens in the folder stored in the registry value LastDirectory, or in the
		/// current directory when that value is empty or the folder no longer exists. On OK, the
		/// chosen file's folder is stored back. Cancel or any exception returns false, and an
		/// exception is logged as well.
		/// </summary>
		private bool SelectFile(out string pathToFile)
		{
			pathToFile = "";
			try
			{
				var reg = RegistryUtil.GetRegistryWrapper();
				pathToFile = reg.RegistryValue("LastDirectory");
				if (string.IsNullOrEmpty(pathToFile))
				{
					pathToFile = Environment.CurrentDirectory;
				}

				if (!Directory.Exists(pathToFile))
				{
					pathToFile = Environment.CurrentDirectory;
				}

				// This local dialog hides the field of the same name.
				OpenFileDialog openFileDialog = new OpenFileDialog
				{
					InitialDirectory = pathToFile,
					Filter = @"All files (*.*)|*.*|EDI files (*.edi)|*.edi|Text files (*.txt)|*.txt|X12 files (*.x12)|*.x12",
					FilterIndex = 1,
				};

				if (openFileDialog.ShowDialog(this) != DialogResult.OK) return false;

				pathToFile = openFileDialog.FileName;
				reg["LastDirectory"] = Path.GetDirectoryName(pathToFile);
				return true;
			}
			catch (Exception ex)
			{
				Classes.LogExchange.Instance.ErrorMessage(ex);
				return false;
			}
		}

		/// <summary>
		/// Each progress object pairs a label, the two status labels and a bar; the FTP version
		/// passes null for the label.
		/// </summary>
		internal Classes.InboxManagerProgress GetProgressForInbox()
		{
			return new Classes.InboxManagerProgress(lblProgress, statusFile, statusProcessFile, progressProcessInbox);
		}

		private Classes.InboxManagerProgress GetProgressForCheckEDI()
		{
			return new Classes.InboxManagerProgress(lblCheckEDIProgress, statusFile, statusProcessFile,
				progressCheckEDI);
		}

		private Classes.InboxManagerProgress GetProgressForFtpScan()
		{
			return new Classes.InboxManagerProgress(null,
				statusFile, statusLabelFtp, progressFtp);
		}

		private void FrmInboxManager_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			string chmFileName = _showHelpForCheckEDI ? @"selecting_and_checking_edi_fil.htm" : @"new_topic.htm";
			HelpBase.ShowHelp(this, chmFileName);
		}

		private void FrmInboxManager_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Setting Cancel keeps the window open while a run is in progress.
			if (_worker == null) return;

			if (_worker.IsWorking())
			{
				HIPAABase.Messages.HIPAAMessageBox.ShowWarning("Process is not finished", "Process is running...");
				e.Cancel = true;
			}
		}

		private void BtnAbort_Click(object sender, EventArgs e)
		{
			if (_worker == null) return;
			if (_worker.IsWorking())
			{
				_worker.Abort();
			}
		}

		private void BtnSaveReport_Click(object sender, EventArgs e)
		{
			var saveFileDialog = new System.Windows.Forms.SaveFileDialog
			{
				AddExtension = true,
				Filter = @"Text File|*.txt|Rich Text File|*.rtf|PDF file|*.pdf",
				Title = @"Save Report",
				FileName = @"Report",
				DefaultExt = "txt"
			};

			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			if (!string.IsNullOrEmpty(saveFileDialog.FileName))
			{

				// FilterIndex counts from 1, following the Filter string: 1 saves plain text, 2
				// saves RTF, and 3 writes a PDF from the box's lines.
				switch (saveFileDialog.FilterIndex)
				{
					case 1:
						txtProcessMessage.SaveFile(saveFileDialog.FileName, RichTextBoxStreamType.PlainText);
						break;
					case 2:
						txtProcessMessage.SaveFile(saveFileDialog.FileName, RichTextBoxStreamType.RichText);
						break;
					case 3:
						var printDocument = new Classes.PrintReportInPdf();
						printDocument.Print(saveFileDialog.FileName, txtProcessMessage.Lines);
						break;
				}
			}
		}
	}
}
