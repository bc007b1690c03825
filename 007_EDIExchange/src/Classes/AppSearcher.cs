/*
 * Hands an EDI file to a separate companion program chosen by the file's transaction type.
 * FindAnotherApp maps the type to a program name with FindAppName, looks up that program's folder
 * in the registry with FindAppPath, then launches it with ExecuteApp and waits for it to finish.
 * The returned boolean is false for an unmapped type or a launch that throws. It is true both
 * after a run and when the program is not installed.
 */
using System;
using System.Diagnostics;
using System.Security;

namespace EDI_Exchange.Classes
{
    public static class AppSearcher
    {
        /// <summary>
        /// After a failed path lookup the two messages below go to addToMessage and the result is
        /// still true, so the caller leaves the file where it is instead of handling it.
        /// </summary>
        public static bool FindAnotherApp(string ediType, string fileName, Action<string> addToMessage)
        {
            if (!FindAppName(ediType, out var appName))
                return false;

            //Find path to the processing program's executable
            if (!FindAppPath(appName, out var path))
            {
                addToMessage("\tProgram for processing " + ediType + " EDI file is not found.");
                addToMessage("\tFile will be left in its place.");
                return true;
            }

            return ExecuteApp(appName, path, fileName);
        }

        private static bool ExecuteApp(string appName, string exePath, string fileName)
        {
            try
            {
                // The companion takes one argument, "auto," followed by the file name, and runs
                // with no window. The whole argument is quoted so a path with spaces stays whole.
                var startInfo = new ProcessStartInfo
                {
                    Arguments = "\"auto," + fileName + "\"",
                    FileName = exePath,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                };

                // WaitForExit blocks this thread until the companion ends, so the file is fully
                // processed before control returns. A nonzero exit code is only logged and the
                // method still returns true. An exception while starting or waiting is logged
                // through the catch and turns into false.
                using (var process = Process.Start(startInfo))
                {
                    LogExchange.Instance.LogEvent("\tFile is sent to be processed in other program");
                    process.WaitForExit();
                    if (process.ExitCode == 0)
                    {
                        LogExchange.Instance.LogEvent("\tFile processed successfully in " + appName);
                    }
                    else
                    {
                        LogExchange.Instance.LogEvent("\tFile processed in other program with errors. For more details please check the log of " + appName);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogExchange.Instance.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// The current user's key is tried first, and the machine-wide key only when the current
        /// user has no such subkey at all. A subkey that exists there without this value does not
        /// fall back. The stored value is used as a folder prefix and needs a trailing separator:
        /// "C:\Apps\" with "HIPAAClaimMaster" gives "C:\Apps\HIPAAClaimMaster.exe".
        /// </summary>
        public static bool FindAppPath(string appName, out string path)
        {
            path = "";
            var keyName = @"Software\IxreNix\EDI Exchange\";

            try
            {
                var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName) ??
                          Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName);
                //if HKEY_CURENT_USER and HKEY_LOCALMACHINE don't contain the subkey or the value, return false
                if (key == null)
                    return false;

                var pathValue = key.GetValue(appName);
                if (pathValue == null)
                    return false;

                path = pathValue.ToString();
                if (string.IsNullOrEmpty(path))
                    return false;

                path = path + appName + ".exe";

                return true;
            }
            catch (SecurityException)
            {
                LogExchange.Instance.ErrorMessage("You don't have  the permissions required to read from registry hive CURRENT_USER\\" + keyName);
            }
            catch (UnauthorizedAccessException)
            {
                LogExchange.Instance.ErrorMessage("You don't have the necessary registry rights to read from registry hive CURRENT_USER\\" + keyName);
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Nine transaction codes are mapped. Any other value, including null, goes to default and
        /// returns false with appName left empty.
        /// </summary>
        public static bool FindAppName(string ediType, out string appName)
        {
            appName = "";
            switch (ediType)
            {
                case "270":
                    appName = "HIPAAEligibilityResponder";
                    break;
                case "271":
                    appName = "HIPAAEligibilityChecker";
                    break;
                case "276":
                    appName = "HIPAAClaimStatusResponder";
                    break;
                case "277":
                    appName = "HIPAAClaimStatusChecker";
                    break;
                case "278":
                    appName = "HIPAAAuthorizer";
                    break;
                case "820":
                    appName = "HIPAAPremiumPaymentMaster";
                    break;
                case "834":
                    appName = "HIPAAEnrollmentMaster";
                    break;
                case "835":
                    appName = "HIPAAClaimPaymentMaster";
                    break;
                case "837":
                    appName = "HIPAAClaimMaster";
                    break;
                default:
                    return false;
            }

            return true;
        }
    }
}
