/*
 * Logs the application's progress and error messages to a dated text file, to a database real-time
 * log and, when a window is shown, to message boxes and a shared results buffer that a results
 * form can display. Most message methods route through WriteProcessingInLogFile or
 * WriteErrorInLogFile. Those two always pass the text to the database helper first and then decide
 * from the static mode flags whether the file gets it too. Each file write opens the log, appends
 * one line and closes it again, and closing flushes the database helper's bulk writes. A second
 * part counts processed records by year and month in an encrypted registry value and formats them
 * as a usage report.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Media;
using DynamicArrayNamespace;
using HIPAABase;
using HIPAABase.Messages;
using NLog;

namespace HIPAAUtilities
{
	public class LogUtil : ILogUtil
	{
	    /// <summary>
	    /// NLog logger, used only by ErrorMessage(Exception).
	    /// </summary>
	    private static Logger _logger = LogManager.GetCurrentClassLogger();
		public DBHelper dbHelper;
		/// <summary>
		/// LogEvent(string) writes only while this is true, and LogSummaryMessage writes only while
		/// it is false.
		/// </summary>
		public static bool DebugMode { get; set; } = true;
		public bool FileIsOpen { get; protected set; }
		public StreamWriter LogFile { get; protected set; }
		/// <summary>
		/// These flags are static, so a change made through one LogUtil instance affects every
		/// other instance too.
		/// </summary>
		public static bool WriteLog { get; set; }
		public static bool ErrorsHappened { get; set; }
		public bool FileProcessing { get; set; }
		public static bool FormIsVisible { get; set; }
		public static bool MultipleProcessing { get; set; }
		public bool ShowOnlyOnScreen { get; set; }
		/// <summary>
		/// When both this and FileProcessing are set, message boxes are suppressed and the text
		/// only goes to the logs.
		/// </summary>
		public bool WithoutMessage;
		/// <summary>
		/// Per instance: the first ErrorMessage or SuccessMessage call puts a blank line before its
		/// text, and later calls do not.
		/// </summary>
		private bool _firstError = true;
	    /// <summary>
	    /// PayloadId and WrittenAt are static and are passed with every database log row.
	    /// </summary>
	    public static string PayloadId = "";
	    public static string WrittenAt = "";
		/// <summary>
		/// Width limit used by WrapText to decide when a line is full.
		/// </summary>
		private const double pixels = 800;
		/// <summary>
		/// Serializes the open, write and close sequence in WriteToLogFile for this instance.
		/// </summary>
		private object lockObj = new object();
		protected string path;
		/// <summary>
		/// The log root is CommonApplicationData\HIPAASuite\ followed by appName, or the product
		/// name when appName is null. If the database helper cannot be built, dbHelper stays null
		/// and WriteLogToDb tries again later. The constructor also resets the static WriteLog and
		/// ErrorsHappened for all instances.
		/// </summary>
		public LogUtil(DatabaseSettings dbsettings = null, string appName = null)
		{
			path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\HIPAASuite\\" + (appName ?? Application.ProductName);
			try
			{
				dbHelper = dbsettings != null ? new DBHelper(dbsettings) : new DBHelper(DatabaseSettings.GetCommonDatabaseSettings());
			}
			catch
			{
				// not important here
			}
			FileIsOpen = false;
			LogFile = null;
			WriteLog = true;
			ErrorsHappened = false;
		}

		/// <summary>
		/// Splits on single spaces and adds up only the measured word widths, not the spaces. A
		/// line is closed once the running width goes past 800, so the word that crosses the limit
		/// stays on that line; for example, three words of 300 each all land on one line (900 &gt;
		/// 800).
		/// </summary>
		[Obsolete]
		public static List<string> WrapText(string text, string fontFamily = "Microsoft Sans Serif", float emSize = 14)
		{
			string[] words = text.Split(new[] {" "}, StringSplitOptions.None);
			List<string> lines = new List<string>();
			StringBuilder line = new StringBuilder();
			double lineLength = 0;
			foreach (string word in words)
			{

				FormattedText formattedText = new FormattedText(word, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(fontFamily), 
					emSize, System.Windows.Media.Brushes.Black);
				line.Append(word + " ");
				lineLength += formattedText.Width;
				if (lineLength > pixels)
				{
					lines.Add(line.ToString());
					line.Clear();
					lineLength = 0;
				}
			}
			if (line.Length > 0)
			{
				lines.Add(line.ToString());
			}
			return lines;
		}

		protected static void CheckDir(string path)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}

		// ReSharper disable once InconsistentNaming
		[DllImport("Kernel32.dll")]
		public static extern bool AttachConsole(int processId);
		private bool _connected;

		public static int Offset { get; set; }

		/// <summary>
		/// Prefixes every line of text with Offset tabs, e.g. Offset 2 turns "a\r\nb" into
		/// "\t\ta\r\n\t\tb". Zero or a negative Offset leaves the text as it is.
		/// </summary>
		private static string AddOffset(string text)
		{
			if (Offset == 0)
			{
				return text;
			}
			string offsetText = "";
			for (int offset = 1; offset <= Offset; offset++)
			{
				offsetText += "\t";
			}
			return offsetText + text.Replace(Environment.NewLine, Environment.NewLine + offsetText);
		}

		/// <summary>
		/// Reuses an existing writer. Otherwise it builds
		/// &lt;root&gt;\Logs\&lt;year&gt;\&lt;English month name&gt;\&lt;yyyyMMdd&gt;.log, creating
		/// each folder level first, and opens the file for appending. It falls back to the startup
		/// folder when the application folder is missing. Any failure returns false with FileIsOpen
		/// cleared.
		/// </summary>
		protected virtual bool OpenLogFile()
		{
			if (LogFile != null)
			{
				// leave it this way for first used created logFile instance
				return true;
			}

			try
			{
				string logpath = path + "\\Logs";
				if (!Directory.Exists(path))
				{
					logpath = Application.StartupPath + "\\Logs";
				}
				CheckDir(logpath);
				logpath = logpath + "\\" + DateTime.Now.Year;
				CheckDir(logpath);
				logpath = logpath + "\\" + DateTime.Now.ToString("MMMM", StringFunc.EngCulture);
				CheckDir(logpath);
				logpath = logpath + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".log";
				LogFile = new StreamWriter((logpath), true);
				FileIsOpen = true;
			}
			catch
			{
				FileIsOpen = false;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes nothing at all while MultipleProcessing is set. Otherwise each call opens the
		/// file, writes one offset-indented line and closes it, so the file is not held open
		/// between messages. The second check covers a failed OpenLogFile.
		/// </summary>
		private void WriteToLogFile(string text)
		{
			if (MultipleProcessing)
			{
				return;
			}
			lock (lockObj)
			{
				if (!FileIsOpen || LogFile == null)
				{
					OpenLogFile();
				}
				if (!FileIsOpen || LogFile == null)
				{
					return;
				}
				LogFile.WriteLine(AddOffset(text));
				CloseLogFile();
			}
		}

		/// <summary>
		/// Creates the helper lazily when the constructor could not. Creation errors are swallowed,
		/// and with no helper the database write is skipped.
		/// </summary>
		private void WriteLogToDb(string text)
		{
			if (dbHelper == null)
			{
				try
				{
					dbHelper = new DBHelper(DatabaseSettings.GetCommonDatabaseSettings());
				}
				catch
				{
				}
			}
			dbHelper?.SaveToRealTimeLog(PayloadId, WrittenAt, text);
		}
		/// <summary>
		/// The database always gets the text. The file is skipped when ShowOnlyOnScreen is set, or
		/// when WriteLog is off while a form is visible.
		/// </summary>
		protected void WriteProcessingInLogFile(string text)
		{
			WriteLogToDb(text);
			if (((!WriteLog && FormIsVisible) || ShowOnlyOnScreen))
			{
				return;
			}

			WriteToLogFile(text);
			CloseLogFile();
		}

		/// <summary>
		/// Without a visible form, errors always reach the file. With a form, they reach it only
		/// during file processing with WriteLog on and ShowOnlyOnScreen off.
		/// </summary>
		protected void WriteErrorInLogFile(string text)
		{
			WriteLogToDb(text);
			if ((FileProcessing && WriteLog && !ShowOnlyOnScreen) || !FormIsVisible)
			{
				WriteToLogFile(text);
				CloseLogFile();
			}
		}
		public bool UIMode => FormIsVisible;

	    /// <summary>
	    /// Runs FinishLogging before closing so the database bulk write happens on every close.
	    /// LogFile is nulled even if closing throws, so the next write reopens the file.
	    /// </summary>
	    public void CloseLogFile()
		{
			if (LogFile != null)
			{
				try
				{
					FinishLogging();
					LogFile.Close();
					LogFile.Dispose();
				}
				catch
				{
					// ignored
				}
				finally
				{
					LogFile = null;
				}
			}
			FileIsOpen = false;
		}

		/// <summary>
		/// Reports through LogEvent, so nothing appears unless DebugMode is on. For example, 10
		/// seconds for 4 records gives an average of "2.500" seconds per record; with zero records
		/// the average line is left out.
		/// </summary>
		public void ProcessingTimeResultInLog(long numOfRecords, DateTime startTime, bool workWithDB = false)
		{
			try
			{
				if (ShowOnlyOnScreen)
				{
					return;
				}
				DateTime end_time = DateTime.Now;
				TimeSpan timeSpan = end_time - startTime;
				double dsec = (end_time - startTime).TotalMilliseconds / 1000;
				LogEvent("\tIt took " + (int)timeSpan.TotalMinutes + " minutes, " + timeSpan.Seconds + "." + timeSpan.Milliseconds
								+ " seconds to process " + (workWithDB ? "all records" : "this file"));
				if (numOfRecords > 0)
				{
					LogEvent("\tThe average time was " + (dsec / numOfRecords).ToString("#####0.000").Trim() + " seconds per record");
				}
			}
			catch (Exception exc)
			{
				ErrorMessage("Log error: " + exc.Message, exc.GetType().ToString());
			}
		}
		/// <summary>
		/// Marks ErrorsHappened. A box is shown only when a form is visible and not both
		/// WithoutMessage and FileProcessing are set. The logged copy is tab-indented on every
		/// line, added to the item log during file processing, and sent through the error file
		/// path.
		/// </summary>
		public virtual DialogResult ErrorMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			ErrorsHappened = true;
			DialogResult dialogResult = DialogResult.None;
			if (FormIsVisible)
			{
				if (!WithoutMessage || !FileProcessing)
				{
					dialogResult = MessageBox.Show(text, caption, buttons, icon);
				}
			}

			string before = "";
			if (_firstError)
			{
				before = Environment.NewLine;
				_firstError = false;
			}
			text = before + "\t" + text.Replace(Environment.NewLine, Environment.NewLine + "\t");
			if (FileProcessing && _itemLog != null)
			{
				AddToLogItem(ref text);
			}
			WriteErrorInLogFile(text);
			return dialogResult;
		}
		/// <summary>
		/// Follows the same path as ErrorMessage, including the error file rules and the shared
		/// _firstError, but leaves ErrorsHappened alone.
		/// </summary>
		public virtual DialogResult SuccessMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			DialogResult dialogResult = DialogResult.None;
			if (FormIsVisible)
			{
				if (!WithoutMessage || !FileProcessing)
				{
					dialogResult = MessageBox.Show(text, caption, buttons, icon);
				}
			}
			string before = "";
			if (_firstError)
			{
				before = Environment.NewLine;
				_firstError = false;
			}
			text = before + "\t" + text.Replace(Environment.NewLine, Environment.NewLine + "\t");
			if (FileProcessing && _itemLog != null)
			{
				AddToLogItem(ref text);
			}
			WriteErrorInLogFile(text);
			return dialogResult;
		}

		public virtual void ErrorMessage(string text)
		{
			ErrorMessage(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		public virtual void ErrorMessage(string text, string caption)
		{
			ErrorMessage(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public virtual void SuccessMessage(string text)
		{
			SuccessMessage(text, "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		public virtual void SuccessMessage(string text, string caption)
		{
			SuccessMessage(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// NLog failures are ignored so they cannot stop the rest of the reporting. The box shows
		/// the text from ExceptionUtil, while the log gets the exception type, message and stack
		/// trace with each continuation line tab-indented.
		/// </summary>
		public virtual void ErrorMessage(Exception ex)
		{
		    ErrorsHappened = true;
		    try
		    {
		        _logger.Error(ex);
		    }
		    catch
		    {
		        
		    }
			string text = MessageFromException(ex);
			ShowMessageBox(text, ex.GetType().ToString());
			string before = "";
			if (_firstError)
			{
				before = Environment.NewLine;
				_firstError = false;
			}
			text = before + "\t" + ex.GetType() + Environment.NewLine + "\t" + ex.Message.Replace(Environment.NewLine, Environment.NewLine + "\t")
						 + ex.StackTrace.Replace(Environment.NewLine, Environment.NewLine + "\t");
			if (FileProcessing && _itemLog != null)
			{
				AddToLogItem(ref text);
			}
			WriteErrorInLogFile(text);
		}

		public static string MessageFromException(Exception ex)
		{
			return ExceptionUtil.MessageFromException(ex);
		}

		public static void MessageBoxWithException(Exception ex)
		{
			ExceptionUtil.MessageBoxWithException(ex);
		}

		/// <summary>
		/// Tabs added for log layout are stripped before the text is shown on screen.
		/// </summary>
		private void ShowMessageBox(string text, string caption)
		{
			if ((WithoutMessage && FileProcessing) || !FormIsVisible)
			{
				return;
			}
			// remove tab symbols from the message
			string str = text.Replace("\t", "");
			HIPAAMessageBox.ShowError(str, caption);
		}

		/// <summary>
		/// With WriteLog off during the call, the error reaches the file only when no form is
		/// visible; the previous WriteLog value is restored afterwards.
		/// </summary>
		protected void ErrorMessageInOpenLog(string text, string caption)
		{
			bool wl = WriteLog;
			WriteLog = false;
			ErrorMessage(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            WriteLog = wl;
		}

		/// <summary>
		/// Static buffer shared by all instances that collects messages for the results form.
		/// NewLogItem creates it only when a form is visible, so in console runs it stays null and
		/// AddToLogItem does nothing.
		/// </summary>
		protected static StringBuilder _itemLog;
		private static readonly object lockItemLog = new object();
		public static void NewLogItem()
		{
			lock (lockItemLog)
			{
				if (FormIsVisible)
					_itemLog = new StringBuilder();
			}
		}

		private static void AddToLogItem(ref string message)
		{
			lock (lockItemLog)
			{
				if (_itemLog != null)
				{
					_itemLog.AppendLine(AddOffset(message));
				}
			}
		}

		private static readonly object showProcessLock = new object();
		/// <summary>
		/// Adds the message to the item log, then to the database and file.
		/// </summary>
		public void LogEvent(string message)
		{
			if (!DebugMode)
			{
				return;
			}
			if (_itemLog == null)
			{
				NewLogItem();
			}
			AddToLogItem(ref message);
			WriteProcessingInLogFile(message);
			CloseLogFile();
		}
		/// <summary>
		/// Works like LogEvent but writes only when DebugMode is off.
		/// </summary>
		public void LogSummaryMessage(string message)
		{
			if (DebugMode)
			{
				return;
			}
			if (_itemLog == null)
			{
				NewLogItem();
			}
			AddToLogItem(ref message);
			WriteProcessingInLogFile(message);
			CloseLogFile();
		}

		/// <summary>
		/// Returns false when there is no database helper; otherwise it returns the result of the
		/// helper's bulk write.
		/// </summary>
		public bool FinishLogging()
		{
			return dbHelper != null && dbHelper.BulkWrite();
		}

		/// <summary>
		/// The message gets one tab for the item log and the box, and a second tab for the file.
		/// The box, captioned "Error", is shown even without a visible form unless WithoutMessage
		/// is set.
		/// </summary>
		public DialogResult LogEvent(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			if (_itemLog == null)
			{
				NewLogItem();
			}
			message = "\t" + message;
			AddToLogItem(ref message);
			DialogResult dr = WithoutMessage ? DialogResult.None : MessageBox.Show(message, "Error", buttons, icon);
			WriteProcessingInLogFile("\t" + message);
			CloseLogFile();
			return dr;
		}

		/// <summary>
		/// The message and the indented stack trace go to the log as two separate writes.
		/// </summary>
		public DialogResult LogEvent(Exception ex, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			if (_itemLog == null)
			{
				NewLogItem();
			}
			string message = "\t" + ex.Message;
			AddToLogItem(ref message);
			DialogResult dr = WithoutMessage ? DialogResult.None : MessageBox.Show(ex.Message, "Error", buttons, icon);
			WriteProcessingInLogFile("\t" + ex.Message);
			WriteProcessingInLogFile("\t" + ex.StackTrace.Replace(Environment.NewLine, Environment.NewLine + "\t"));
			CloseLogFile();
			return dr;
		}

		/// <summary>
		/// Returns an empty string when nothing has been collected.
		/// </summary>
		public string ItemLogStringValue()
		{
			string result = "";
			try
			{
				if (_itemLog != null)
				{
					result = _itemLog.ToString();
				}

			}
			catch (Exception ex)
			{
				ErrorMessage(ex);
			}
			return result;
		}
		/// <summary>
		/// Moves the collected text into the form, creating a new one when the given form is
		/// missing or disposed, and then starts a fresh buffer so the same text is not added twice.
		/// The form is passed by ref so the caller keeps the new one. It is shown only if it is
		/// hidden and has text.
		/// </summary>
		public void ShowProcessResults(ref FrmProcessResults frmProcessResults)
		{
			lock (showProcessLock)
			{
				string text = ItemLogStringValue();
				if (string.IsNullOrEmpty(text))
				{
					return;
				}
				if (frmProcessResults == null || frmProcessResults.IsDisposed)
				{
					frmProcessResults = new FrmProcessResults
					{
						txtProcessResults =
						{
							Text =
								text
						}
					};
					NewLogItem();
				}
				else
				{
					frmProcessResults.txtProcessResults.Text += text;
					NewLogItem();
				}
				if (!frmProcessResults.Visible && frmProcessResults.txtProcessResults.Text.Length > 0)
				{
					frmProcessResults.Show();
				}
			}
		}

		public void WriteToConsole(string message)
		{
			// AttachConsole(-1) attaches to the parent process's console. Once it succeeds it is
			// not called again; a failure is retried on the next call.
			_connected = _connected || AttachConsole(-1);
			if (_connected)
			{
				Console.WriteLine(message);
			}
		}

		public void Wipe()
		{
			_itemLog?.Clear();
		}

		/// <summary>
		/// Keeps running totals in the encrypted "CurrentStats" registry value. Field 1 holds a day
		/// count from a fixed start date, field 3 the overall record total, and fields 6, 7 and 8
		/// hold the years, the months of each year and the record counts of each month. Thread
		/// aborts are rethrown; other errors are reported through ErrorMessage.
		/// </summary>
		public void StatsInLog(long recordsNumber)
		{
			try
			{
				RegistryUtil registry = RegistryUtil.GetRegistryWrapper();
				DynamicArray statistics = new DynamicArray();
				if (registry["CurrentStats"] != null)
				{
					statistics.StringValue = registry.GetEncryptedValue("CurrentStats");
				}
				DateTime start = new DateTime(1967, 12, 31);
				DateTime now = DateTime.Now;
				if (string.IsNullOrEmpty(statistics.StringValue))
				{
					statistics.Field(1).StringValue = (now - start).Days.ToString();
				}
				else if (!StringFunc.IsNumeric(statistics.Field(1).StringValue) || statistics.Field(1).StringValue.Length != 5)
				{
					HIPAAMessageBox.ShowWarning("Something is wrong with the stats", "");
					statistics.Field(1).StringValue = (now - start).Days.ToString();
				}
				long recordsOverall = 0;
				if (StringFunc.IsNumeric(statistics.Field(3).StringValue))
				{
					recordsOverall = Convert.ToInt64(statistics.Field(3).StringValue);
				}
				recordsOverall += recordsNumber;
				// Keeps the current year and the two before it; for example, in year Y, entries
				// for years below Y-2 are removed together with their months and counts. The loop
				// walks from the last year to the first.
				int minYears = now.Year - 2;
				for (int year = statistics.Field(6).count; year > 0; year--)
				{
					if (int.TryParse(statistics.Value(6, year).StringValue, out var stYear) && stYear < minYears)
					{
						statistics.Value(6, year).Del();
						statistics.Value(7, year).Del();
						statistics.Value(8, year).Del();
					}
				}
				// When Locate reports the year or month as not found, it is written at the
				// position Locate returned, and that position is used for the count.
				if (!statistics.Field(6).Locate(now.Year.ToString(), out int numYear, "AL"))
				{
					statistics.Value(6, numYear).StringValue = now.Year.ToString();
				}
				if (!statistics.Value(7, numYear).Locate(now.Month.ToString(), out int numMonth, "AL"))
				{
					statistics.SubValue(7, numYear, numMonth).StringValue = now.Month.ToString();
				}
				string stMonthRecords = statistics.SubValue(8, numYear, numMonth).StringValue;
				long monthRecords = 0;
				if (StringFunc.IsNumeric(stMonthRecords))
				{
					monthRecords = Convert.ToInt64(stMonthRecords);
				}
				monthRecords += recordsNumber;
				statistics.Field(3).StringValue = recordsOverall.ToString();
				statistics.SubValue(8, numYear, numMonth).StringValue = monthRecords.ToString();
				registry.SetEncryptedValue("CurrentStats", statistics.StringValue);
			}
			catch (System.Threading.ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				ErrorMessage("Log error: " + ex.Message, ex.GetType().ToString());
			}
		}
		/// <summary>
		/// Lists each stored year and its months by name with their record counts. Month entries
		/// that are not numbers are skipped, and a number outside 1 to 12 prints with an empty
		/// name.
		/// </summary>
		public static string UsageReport()
		{
			RegistryUtil registry = RegistryUtil.GetRegistryWrapper();
			if (registry["CurrentStats"] == null)
			{
				return "Have no statistics yet";
			}
			DynamicArray statistics = new DynamicArray
			{
				StringValue = registry.GetEncryptedValue("CurrentStats")
			};
			string result = "Key created on, " + statistics.Oconv("D4/", 1) + Environment.NewLine;
			result += "Total Records Processed: " + statistics.Field(3).StringValue + Environment.NewLine + Environment.NewLine;
			for (int year = 1; year <= statistics.Field(6).count; year++)
			{
				result += "Year: " + statistics.Value(6, year).StringValue + Environment.NewLine;
				for (int month = 1; month <= statistics.Value(7, year).count; month++)
				{
					string smonth = "";
					if (int.TryParse(statistics.SubValue(7, year, month).StringValue, out int monthN))
					{
						switch (monthN)
						{
							case 1:
								smonth = "January";
								break;
							case 2:
								smonth = "February";
								break;
							case 3:
								smonth = "March";
								break;
							case 4:
								smonth = "April";
								break;
							case 5:
								smonth = "May";
								break;
							case 6:
								smonth = "June";
								break;
							case 7:
								smonth = "July";
								break;
							case 8:
								smonth = "August";
								break;
							case 9:
								smonth = "September";
								break;
							case 10:
								smonth = "October";
								break;
							case 11:
								smonth = "November";
								break;
							case 12:
								smonth = "December";
								break;
						}
						result += "\t" + smonth + "\t\tRecords processed: " + statistics.SubValue(8, year, month).StringValue
							+ Environment.NewLine;
					}
				}
				result += Environment.NewLine;
			}
			return result;
		}

		public static void SendUsageReport()
		{
		}
	}
}
