/*
 * Starts the 999 program either as a window or as a command-line run. Main migrates settings only
 * when there are no arguments and checks that the registry wrapper can initialize. It then takes a
 * named mutex to detect another instance and sets up the license and its checker. After that it
 * either runs the main form or turns the arguments into a Commands999 run, which the license
 * checker can stop through StopProcess. The exit code is -1 when a startup check fails or an error
 * was logged, and 0 otherwise.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using HIPAABase.Messages;
using HIPAABase.License;

using HIPAAUtilities;

using HIPAA999Master.Classes;
namespace HIPAA999Master
{
    static class Program
    {
        public static ProgramLicense License; 
        /// <summary>
        /// Set before anything else, so that Commands999.Initialize applies the license limits.
        /// </summary>
        public static bool IsStandAloneApp;

        /// <summary>
        /// Held statically so that StopProcess can reach the run started by WorkWithCommandLine.
        /// </summary>
        private static Commands999 cmd;

        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                // don't migrate if we are just processing command line
                if (args.Length == 0)
                {
                    RegistryMigrationWrapper.CheckIfRegistryUsingTopLevel();

                    HandlingPBKDF2.MigrateIfNecessary();
                }

                IsStandAloneApp = true;
                bool ok;
                try
                {
                    // Called for its type initialization. A failure there arrives as a
                    // TypeInitializationException, whose inner message is shown before exiting
                    // with -1.
                    Registry999.GetRegistryWrapper999();
                }
                catch (TypeInitializationException ex)
                {
                    HIPAAMessageBox.ShowError(ex.InnerException.Message, ex.GetType().ToString());
                    return -1;
                }

                // ok is true only when this process created the mutex, so a second copy sees
                // false.
                Mutex mutex = new Mutex(true, "HIPAA999Master", out ok);
                // No arguments means the window will be shown, and Commands999 reads this flag.
                LogUtil.FormIsVisible = args.Length == 0;

                ProgramUtil.SetDefaultAppSettings(Log999.GetLog());

                License = ProgramLicenseCreator.License999(Log999.GetLog(), Registry999.GetRegistryWrapper());

                ProgramLicenseChecker licChecker = new ProgramLicenseChecker(License, !LogUtil.FormIsVisible, Log999.GetLog(), StopProcess);

                DatabaseSettings.Db2IsSupported = true;
                DatabaseSettings.OracleIsSupported = true;

                if (args.Length == 0)//show MainForm
                {
                    // Window mode refuses a second instance here, and command-line mode logs the
                    // same case inside WorkWithCommandLine.
                    if (!ok)
                    {
                        HIPAAMessageBox.ShowWarning("Another instance of HIPAA 999 Master is already running.", "");
                        return -1;
                    }

                    Frm999Main form = new Frm999Main();
                    licChecker.MainForm = form;

                    if (licChecker.ShowLicenseOnStartIfNeeded())
                        return -1;

                    if (CheckForUpdate.CheckMissingUpdates(null))
                        return -1;

                    HDPIWrapper.SetHDPI();
                    Application.Run(form);
                }
                else// processing command line
                {
                    Log999 log = Log999.GetLog();
                    log.WithoutMessage = true;

                    bool missingLicense = License.CheckIncorrectLicenseInCmd(log);
                    if (!missingLicense)
                    {
                        WorkWithCommandLine(args, ok, log);

                        licChecker.CheckLicenseValidationResultsForCommandLine();
                    }
                }
                // Keeps the mutex reachable up to this point, so it is not collected and closed
                // while the program runs.
                GC.KeepAlive(mutex);
            }
            catch (Exception e)
            {
                HIPAAMessageBox.ShowError(e.StackTrace, e.GetType().ToString());
            }

            // Only logged errors set the exit code. An exception caught above shows a box but does
            // not by itself return -1.
            if (LogUtil.ErrorsHappened)
                return -1;
            return 0;
        }

        private static void StopProcess()
        {
            // auto = true logs the abort without "by user", and nothing happens if no command-line
            // run has begun.
            cmd?.Stop(true);
        }

        /// <summary>
        /// Prosessing command line.
        /// </summary>
        /// <param name="argsMain">Arguments from command line.</param>
        /// <param name="ok">True if this instance of program is first - i.e. not any another instance is running.</param>
        /// <param name="log">Log to process command line.</param>
        static void WorkWithCommandLine(string[] argsMain, bool ok, Log999 log)
        {
            log.LogEvent("Start to work with command line at " + DateTime.Now.ToString());

            if (!ok)
            {
                log.ErrorMessage("Another instance of the program is running. Aborting at " + DateTime.Now.ToString());
                return;
            }

            // 0 - path, 1 - options
            string[] arg = CmdUtil.TransformArguments(argsMain);

            if (arg.Length < 1)
            {
                log.ErrorMessage("Error while read command line arguments. Aborting at " + DateTime.Now.ToString());
                log.CloseLogFile();
                return;
            }
          
            try
            {             
                // A revoked key ends the run silently, checked both before and after the options
                // are read.
                if (License.MainKeyIsRevoked)
                    return;

                cmd = new Commands999();
                log.LogEvent(Environment.NewLine + "Processing of '" + arg[0] + "' started at " + DateTime.Now.ToString());

                // Both a path and an option string are required.
                if (arg.Length < 2)
                {
                    log.ErrorMessage("Not enough parameters in command. Aborting at " + DateTime.Now.ToString());
                    log.CloseLogFile();
                    return;
                }

                cmd.Path = arg[0];
              
                if (arg.Length > 1)
                {
                    // Options are letters in any order and case. For example, "xp" becomes "XP"
                    // and turns on export and printing. Other letters are ignored, and screen
                    // preview is never set from here.
                    string parameters = arg[1].ToUpper();

                    if (parameters.Contains("X"))
                        cmd.NeedToExportToDb = true;
                    if (parameters.Contains("P"))
                        cmd.NeedToPrintForm = true;
                    if (parameters.Contains("I"))
                        cmd.NeedToCreateImage = true;
                }

                if (License.MainKeyIsRevoked)
                    return;

                // Execute runs only if Initialize accepts the selected actions, the path and the
                // settings.
                if (cmd.Initialize())
                    cmd.Execute();

                log.LogEvent("Processing ended at " + DateTime.Now.ToString() + Environment.NewLine);
            }
            catch (Exception exc)
            {
                log.ErrorMessage(exc); 
                log.ErrorMessage("Processing stopped at " + DateTime.Now.ToString() + Environment.NewLine);
                log.CloseLogFile();
            }           
        }        
    }
}
