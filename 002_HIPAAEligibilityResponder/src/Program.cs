/*
 * Starts the eligibility responder in one of two ways and returns a process exit code. With no
 * arguments it runs the Windows Forms window under a single-instance mutex. With arguments it runs
 * in batch mode. Main first reads the comma-separated arguments only to set logging flags: debug
 * mode, multi-processing and the payload id. It then loads registry settings and the license. In
 * batch mode WorkWithCommandLine reads the same arguments again and dispatches on the first token.
 * Logs and the database connection are closed both in Main's finally block and in a ProcessExit
 * handler.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using HIPAABase.Messages;
using HIPAAUtilities;
using System.Linq;
using System.Collections.Generic;
using EDI_Exchange.Classes;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder.Classes;
using HIPAABase.License;
using HIPAAUtilities.Database;
using OfficeOpenXml;

namespace HIPAAEligibilityResponder
{
	internal static class Program
	{
		public static ProgramLicense License;
		public static string PayloadId = "";
		/// <summary>
		/// Assigned only in WorkWithCommandLine, so if the license checker's stop callback runs
		/// before that, it passes null to EdiExchange.StopProcess.
		/// </summary>
		static Commands270 cmd;
		/// <summary>
		/// Set when the process starts and set again at the start of batch mode.
		/// </summary>
		public static DateTime ProcessStartDt = DateTime.Now;

		[STAThread]
		static int Main(string[] args)
		{
			// Repeats the cleanup from the finally block so that logs are flushed and the
			// connection is closed on exits that skip that block; errors are ignored because the
			// process is already ending.
			AppDomain.CurrentDomain.ProcessExit += (s, e) =>
			{
				try
				{
					LogEligibility.Instance?.FinishLogging();
					LogExchange.Instance?.FinishLogging();
					DbConnectionDisposeManager.GetInstance().CloseAndDisposeConnection();
                    Application.ExitThread();
				}
				catch
				{}
			};
			ExcelPackage.LicenseContext = LicenseContext.NonCommercial;
			Stopwatch Timer = null;
			try
			{
				Timer = new Stopwatch();
				Timer.Start();
				try
				{
					// Registry and password-hash migration run only when the window will be shown,
					// never in batch runs.
					if (args != null && args.Length == 0)
					{
                        RegistryMigrationWrapper.CheckIfRegistryUsingTopLevel();
						HandlingPBKDF2.MigrateIfNecessary();
					}

					LogUtil.FormIsVisible = (args.Length == 0);
					if (!LogUtil.FormIsVisible)
					{
						// Each argument is trimmed and joined with spaces, then the text is split
						// on commas. For example, the single argument soap,in.x12,P1 gives the
						// tokens soap, in.x12 and P1.
						string argsString = "";
						try
						{
							foreach (string arg in args)
								argsString = argsString + arg.Trim() + " ";
							var argsMain = argsString.Trim(',', ' ').Split(',');
							string fileType = argsMain.Last().Trim();

                            // A trailing token such as DebugMode:True sets debug mode, matching
                            // True without regard to case. The token is then removed so that the
                            // positional indexes below still line up.
                            if (fileType.StartsWith("DebugMode:"))
                            {
	                            LogUtil.DebugMode = fileType.EndsWith("True", StringComparison.CurrentCultureIgnoreCase) ? true : false;
								var list2008 = argsMain.ToList();
								list2008.Remove(fileType);
								argsMain = list2008.ToArray();
							}

							try
							{
								// If DebugMode was the only token, the array is now empty, so
								// argsMain[0] throws and the catch turns multi-processing off.
								var fileTypeForMultiProcessing = argsMain[0].ToLower().Trim();
								if (fileTypeForMultiProcessing == "soap" || fileTypeForMultiProcessing == "mime")
								{
									//it turns on mult-processing for soap\mime modes to separate log files for it 
									LogUtil.MultipleProcessing = true;
								}
							}
							catch
							{
								LogUtil.MultipleProcessing = false;
							}
							if (LogUtil.MultipleProcessing)
							{
								LogUtil.WrittenAt = "ER";
								try
								{
									// With exactly three tokens, or a fourth token of 270, the
									// payload id is the third token. With a fourth token of 999 it
									// is the second token, which is the file path. Otherwise it is
									// NoPayloadId.
									if (argsMain.Length >= 3 && (argsMain.Length < 4 || argsMain[3] == "270"))
									{
										LogUtil.PayloadId = argsMain[2];
									}
									else
									{
										LogUtil.PayloadId = argsMain.Length >= 3 && argsMain[3] == "999" ? argsMain[1] : "NoPayloadId";
									}
								}
								catch
								{
									LogUtil.PayloadId = "NoPayloadId";
								}
							}
						}
						catch
						{}
					}


					try
					{
						// If the registry wrapper's type initializer fails, the process ends with
						// exit code 1 before any license work is done.
						RegistryEligResponder.GetRegistryWrapper();
					}
					catch (TypeInitializationException e)
					{
						LogEligibility.Instance.ErrorMessage(e.InnerException.Message, e.GetType().ToString());

						return 1;
					}
					ProgramUtil.SetDefaultAppSettings(LogEligibility.Instance);
					License = ProgramLicenseCreator.License270(LogEligibility.Instance, RegistryUtil.GetRegistryWrapper());
					// The second argument tells the checker it is a batch run; the callback stops
					// the running command through the shared cmd field.
					var checker = new ProgramLicenseChecker(License, !LogUtil.FormIsVisible, LogEligibility.Instance,
						() => EdiExchange.StopProcess(cmd));

					DatabaseSettings.Db2IsSupported = true;
					DatabaseSettings.OracleIsSupported = true;

					Mutex mutex = null;
					bool firstCall = true;

					// Soap and mime runs take no mutex, so several of them can run at once.
					// firstCall then stays true, so only the window path can refuse to start.
					if (!LogUtil.MultipleProcessing)
					{
						mutex = new Mutex(true, "HIPAAEligibilityResponder", out firstCall);
					}


					if (args.Length == 0)
					{

						//Starting GUI part
						if (!firstCall)
						{
							HIPAAMessageBox.ShowWarning("Another instance of HIPAA Eligibility Responder  is already running.", "");
							return -1;
						}

						var mainForm = new frm270();

						checker.MainForm = mainForm;

						// A license dialog or a missing update ends the start with -1 before the
						// form is created.
						if (checker.ShowLicenseOnStartIfNeeded())
							return -1;
						if (EdiExchange.CheckMissingUpdates())
						{
							return -1;
						}

						HDPIWrapper.SetHDPI();


						Application.Run(mainForm);
					}
					else //Starting Responder in Batch mode
					{
						ProcessStartDt = DateTime.Now;
						LogEligibility.Instance.WithoutMessage = true;

						// The batch work runs only when the license is not flagged as incorrect;
						// the validation results are checked after the work is done.
						if (!License.CheckIncorrectLicenseInCmd(LogEligibility.Instance))
						{
							WorkWithCommandLine(args);
							checker.CheckLicenseValidationResultsForCommandLine();
						}
					}

					if (mutex != null)
					{
						// Keeps the mutex reachable until the form closes, so garbage collection
						// cannot release it while the window is open.
						GC.KeepAlive(mutex);
					}
				}
				catch (Exception ex)
				{
					LogEligibility.Instance.ErrorMessage(ex);
					LogEligibility.Instance.ErrorMessage(ex.StackTrace, ex.GetType().ToString());
				}



				// In batch mode this depends on whether any error was logged during the run, not
				// on which branch ran.
				return LogUtil.ErrorsHappened ? 1 : 0;
			}
			finally
			{
				Timer.Stop();
				var exeTime = Timer.Elapsed.TotalSeconds;
				// The elapsed time is logged only for batch runs, using the stopwatch started at
				// the top of Main.
				if (!LogUtil.FormIsVisible)
				{
					LogEligibility.Instance?.LogEvent($"Finished work with command line at {DateTime.Now} and it took {exeTime} seconds" + Environment.NewLine);
					LogEligibility.Instance?.LogSummaryMessage($"Finished work with command line at {DateTime.Now} and it took {exeTime} seconds" + Environment.NewLine);
				}

				LogEligibility.Instance?.FinishLogging();
				LogExchange.Instance?.FinishLogging();
				DbConnectionDisposeManager.GetInstance().CloseAndDisposeConnection();
			}
		}

		/// <summary>
		/// Rebuilds the comma-split tokens from the raw arguments and runs the action named by the
		/// first token. When no token matches, it logs an error and closes the log file.
		/// </summary>
		static void WorkWithCommandLine(String[] argsMain)
		{
			LogEligibility.Instance.LogEvent("Start to work with command line at " + DateTime.Now);
			LogEligibility.Instance.LogSummaryMessage("Start to work with command line at " + DateTime.Now);

			string argsString = "";
			foreach (string arg in argsMain)
				argsString = argsString + arg.Trim() + " ";
			LogEligibility.Instance.LogEvent("\tCommand line arguments: " + argsString);

			var args = argsString.Trim(',', ' ').Split(',');
			string fileType = args.Last().Trim();

            if (fileType.StartsWith("DebugMode:"))
            {
				LogUtil.DebugMode = fileType.EndsWith("True", StringComparison.CurrentCultureIgnoreCase) ? true : false;
				var list2008 = args.ToList();
				list2008.Remove(fileType);
				args = list2008.ToArray();
			}

			// This can only be true when DebugMode was the only token.
			if (args.Length < 1)
			{
				LogEligibility.Instance.ErrorMessage("No arguments given. Aborting at " + DateTime.Now);
				LogEligibility.Instance.CloseLogFile();
				return;
			}
			try
			{
				cmd = new Commands270();
				var typeOfWork = args[0].ToLower().Trim();

				if (typeOfWork == "auto")
				{
					// With only the token auto, the inbox is processed using the common database
					// settings. With a second token, only that file is processed.
					DatabaseSettings databaseSettings = DatabaseSettings.GetCommonDatabaseSettings("");
					if (License.MainKeyIsRevoked) return;
					if (args.Length == 1)
					{
						EdiExchange.AutoprocessInbox(databaseSettings, cmd);
						return;
					}

					EdiExchange.AutoprocessFile(cmd, args[1], "", false);
				}
				else if (args[0].ToLower().Contains("setcompany"))
				{
					args = args[0].Split(' ');
					if (args.Length < 2)
					{
						LogEligibility.Instance.ErrorMessage("Not enough parameters in command. Aborting at " + DateTime.Now);
						return;
					}

					LogEligibility.Instance.LogEvent("Set default company with ID " + args[1]);
					CompanySetup.SetID(RegistryEligResponder.GetRegistryWrapper(), LogEligibility.Instance, args[1]);
					LogEligibility.Instance.LogEvent("");
				}
				else if (typeOfWork == "soap")
				{
					// A path and a payload id are both required. A missing fourth token or 270
					// processes the file as an inquiry and creates a response. A fourth token of
					// 999 only scans the file as an acknowledgment. Any other fourth token does
					// nothing.
					if (args.Length < 3)
					{
						LogEligibility.Instance.ErrorMessage("Not enough parameters in command. Aborting at " + DateTime.Now);
						return;
					}

					if (args.Length < 4)
					{
						if (License.MainKeyIsRevoked) return;

						LogEligibility.Instance.LogEvent("\tFile identified as Eligibility Benefit Inquiry and Response");
						cmd.Path = args[1];
						cmd.PayloadID = args[2];
						cmd.NeedToCreateResponse = true;
						Program.PayloadId = args[2];
						EdiExchange.AutoprocessFile(cmd, args[1], args[2], true);
					}
					else if (args[3] == "270")
					{
						if (License.MainKeyIsRevoked) return;

						LogEligibility.Instance.LogEvent("\tFile identified as Eligibility Benefit Inquiry and Response");
						cmd.Path = args[1];
						cmd.PayloadID = args[2];
						cmd.NeedToCreateResponse = true;
						Program.PayloadId = args[2];
						EdiExchange.AutoprocessFile(cmd, args[1], args[2], true);
					}
					else if (args[3] == "999")
					{
						if (License.MainKeyIsRevoked) return;

						LogEligibility.Instance.LogEvent("\tFile identified as Functional Acknowledgment.");

						string scanResult;
						FileProcessor.ScanFile(args[1], out scanResult, "", false);
						return;
					}

				}
				else if (typeOfWork == "dbarchiving")
				{
					if (args.Length < 3)
					{
						LogEligibility.Instance.ErrorMessage("Not enough parameters in command. Aborting at " + DateTime.Now);
						return;
					}

					// The value all archives requests, then responses, then transaction logs.
					string logType = args[1].ToLower().Trim();
					if (logType != "logs" && logType != "requests" && logType != "responses" && logType != "all")
					{
						LogEligibility.Instance.ErrorMessage("parameter args[1] in command should be one of this values (logs, requests, responses). Aborting at " + DateTime.Now);
						return;
					}

					int days;
					if (!int.TryParse(args[2].Trim(), out days))
					{
						LogEligibility.Instance.ErrorMessage("parameter args[2] in command should be numeric value. Aborting at " + DateTime.Now);
						return;
					}

					DateTime startDate = DateTime.Now;
					startDate = startDate.AddDays(-days);
					// The cutoff is midnight of the day that is the given number of days ago. For
					// example, 30 run on any day gives 00:00 thirty days before that day.
					DateTime archiveDate = startDate.Date;

					var archiveService = new ArchiveService();

					switch (logType)
					{
						case "logs":
							archiveService.ArchiveTransLogsForCmd(archiveDate);
							break;
						case "requests":
							archiveService.ArchiveRequestsForCmd(archiveDate);
							break;
						case "responses":
							archiveService.ArchiveResponsesForCmd(archiveDate);
							break;
						case "all":
							archiveService.ArchiveRequestsForCmd(archiveDate);
							archiveService.ArchiveResponsesForCmd(archiveDate);
							archiveService.ArchiveTransLogsForCmd(archiveDate);
							break;
					}

					return;
				}
				else if (System.IO.File.Exists(args[0]))
				{
					cmd.Path = args[0];
					if (args.Length == 1)
						cmd.NeedToShowOnScreen = true;
					else if (args.Length > 1 && args[1].ToUpper().Contains("X"))
					{
						cmd._StartDateTime = DateTime.Now;
						cmd.NeedToExportToDb = true;
					}

					if (License.MainKeyIsRevoked) return;

					// Execute runs only if Initialize reports success.
					if (cmd.Initialize())
						cmd.Execute();
				}
				else
				{
					// Reached when the first token is not a known command and not an existing
					// file.
					LogEligibility.Instance.LogEvent(Environment.NewLine + "Error while processing command arguments at " + DateTime.Now);
					LogEligibility.Instance.CloseLogFile();
				}
			}
			catch (Exception ex)
			{
				LogEligibility.Instance.ErrorMessage(ex);
				LogEligibility.Instance.ErrorMessage("Processing stopped at " + DateTime.Now + Environment.NewLine);
				LogEligibility.Instance.CloseLogFile();
			}
		}

	}
}
