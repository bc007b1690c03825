/*
 * Runs as an installer custom action after the base install. It prepares folders under the target
 * directory, opens a timestamped log, and, when an application directory is passed, refreshes an
 * extracted dashboard archive and runs a bundled runtime server setup if that server's library is
 * absent. Install drives everything. SetPermitionsOnFolder creates each folder and hands it to
 * AddDirectorySecurity, which relies on CanonicalizeDacl to reorder the folder's access list
 * before adding a rule. The log writer is the only state shared across steps and is disposed in
 * the finally block. Folders must be prepared before the log opens, because the log lives in one
 * of them.
 */
using System;
using System.IO.Compression;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace CustomActionLibrary
{
    [RunInstaller(true)]
    public partial class Installer1 : Installer
    {
        public Installer1()
        {
            // Creates the components container that the designer's Dispose override releases.
            InitializeComponent();
        }

        /// <summary>
        /// Works through up to three stages in order: folder permissions and log, dashboard
        /// refresh, then runtime server setup. The last two run only when the appDir parameter is
        /// present.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            StreamWriter customActionLog = null;
            try
            {
                base.Install(stateSaver);
                // Trailing backslashes are trimmed so that the later string concatenations with a
                // leading backslash produce a single separator, for example C:\App\ becomes C:\App
                // and then C:\App\Scripts.
                string strTargetDir = Context.Parameters["targetDir"].TrimEnd('\\');
                string logsDir = Path.Combine(strTargetDir, "Logs");
                string setupLogsDir = Path.Combine(logsDir, "Setup Logs");
                string scriptsDir = strTargetDir + "\\Scripts";

                // SetPermitionsOnFolder also creates each missing folder, so Setup Logs must be
                // handled here before the StreamWriter below opens a file inside it.
                SetPermitionsOnFolder(logsDir);
                SetPermitionsOnFolder(scriptsDir);
                SetPermitionsOnFolder(setupLogsDir);


                // One log file per run, named from the current local time. The second StreamWriter
                // argument opens it in append mode, so a name collision adds to the existing file
                // rather than replacing it.
                string setupLogsFullPath = Path.Combine(setupLogsDir, String.Format("{0:yyyy-dd-M--HH-mm-ss}.txt", DateTime.Now));
                customActionLog = new StreamWriter(setupLogsFullPath, true);
                customActionLog.WriteLine("strTargetDir "+strTargetDir);
                customActionLog.WriteLine("logsDir " + logsDir);
                customActionLog.WriteLine("scriptsDir " + scriptsDir);
                customActionLog.WriteLine("Starting the custom action library installer");
                customActionLog.WriteLine("Setted the persmission on folders");

                string configDir = strTargetDir + "\\Configuration";
                // Configuration is only granted permissions when it already exists; unlike Logs
                // and Scripts, it is never created here.
                if (Directory.Exists(configDir))
                {
                    SetPermitionsOnFolder(configDir);
                }
                customActionLog.WriteLine($"Context paramaters contains \"appDir\": {Context.Parameters.ContainsKey("appDir")}");

                if (Context.Parameters.ContainsKey("appDir"))
                {
                    customActionLog.WriteLine($"Finding the correct fredi path");
                    string strAppDir = Context.Parameters["appDir"].TrimEnd('\\');
                    customActionLog.WriteLine("strAppDir is " + strAppDir);
                    try
                    {
                        // This inner try keeps a dashboard failure from skipping the runtime
                        // server step that follows; errors are only written to the log.
                        string dashboardFolder = Path.Combine(strAppDir, "Dashboard");
                        if (Directory.Exists(dashboardFolder))
                        {
                            string dashboardLFSZip = Path.Combine(dashboardFolder, "Dashboard_LFS.zip");
                            string versionMarker = Path.Combine(dashboardFolder, "Dashboard_LFS_version.txt");
                            string oldDashboardZip = Path.Combine(dashboardFolder, "Dashboard.zip");

                            if (File.Exists(dashboardLFSZip))
                            {
                                // Calculate the SHA-256 checksum of the zip
                                string currentHash;
                                using (var stream = File.OpenRead(dashboardLFSZip))
                                using (var sha256 = System.Security.Cryptography.SHA256.Create())
                                {
                                    // ComputeHash gives 32 bytes, which BitConverter renders as
                                    // dash-separated hex pairs; removing the dashes and
                                    // lowercasing yields a 64-character string that can be
                                    // compared with the marker text.
                                    currentHash = BitConverter.ToString(sha256.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
                                }
                                
                                // Read the previous hash if it exists
                                string previousHash = null;
                                if (File.Exists(versionMarker))
                                {
                                    // Trim drops any trailing newline in the marker so that a
                                    // hand-edited file still matches. A missing marker leaves
                                    // null, which never equals a hash and forces extraction.
                                    previousHash = File.ReadAllText(versionMarker).Trim();
                                }

                                // Proceed with extraction only if the zip is new or different from the previous one
                                if (previousHash != currentHash)
                                {
                                    customActionLog.WriteLine("Dashboard_LFS.zip hash changed or not previously extracted. Proceeding with update.");

                                    // Delete all contents of the Dashboard folder except for the Dashboard_LFS.zip file
                                    foreach (string file in Directory.GetFiles(dashboardFolder))
                                    {
                                        // Every file except the archive itself is removed,
                                        // including the version marker and any earlier extracted
                                        // files, so that extraction does not collide with existing
                                        // files.
                                        if (!file.Equals(dashboardLFSZip, StringComparison.OrdinalIgnoreCase))
                                        {
                                            try { File.Delete(file); } 
                                            catch (Exception ex) 
                                            {
                                                customActionLog.WriteLine("Failed to delete file: " + file + ". Reason: " + ex.Message);
                                            }
                                        }
                                    }

                                    // Subfolders are deleted recursively. A failure on one is
                                    // logged and the loop moves on to the next.
                                    foreach (string dir in Directory.GetDirectories(dashboardFolder))
                                    {
                                        try { Directory.Delete(dir, true); } 
                                        catch (Exception ex) 
                                        {
                                            customActionLog.WriteLine("Failed to delete directory: " + dir + ". Reason: " + ex.Message);
                                        }
                                    }
                                    
                                    // Extract the Dashboard_LFS.zip to the Dashboard folder
                                    ZipFile.ExtractToDirectory(dashboardLFSZip, dashboardFolder);
                                    // The marker is written only after extraction returns. Because
                                    // the cleanup already deleted the old marker, an extraction
                                    // that throws leaves no marker, and the next run extracts
                                    // again.
                                    customActionLog.WriteLine("Dashboard_LFS.zip has been successfully extracted.");

                                    // Update the version marker with the current hash
                                    File.WriteAllText(versionMarker, currentHash);

                                    // If Dashboard.zip exists, delete it because it is not needed anymore
                                    if (File.Exists(oldDashboardZip))
                                    {
                                        // The cleanup loop above already deletes every file except
                                        // the archive, so this file is present at this point only
                                        // if the archive produced it or its earlier delete failed.
                                        File.Delete(oldDashboardZip);
                                        customActionLog.WriteLine("Old Dashboard.zip has been deleted.");
                                    }
                                }
                                else
                                {
                                    customActionLog.WriteLine("Dashboard_LFS.zip is already up-to-date. Skipping extraction.");
                                }
                            }
                            else
                            {
                                customActionLog.WriteLine("Couldn't find the Dashboard_LFS.zip file in the dashboard folder.");
                            }
                        }
                        else
                        {
                            customActionLog.WriteLine("Dashboard folder wasn't found in the installation directory, will skip it.");
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        customActionLog.WriteLine($"Exception encountered: {ex}");
                    }

                    string frediSetupPath = null;
                    // The setup is installed into a folder under the machine's Common Program
                    // Files. Its BIN subfolder is probed below to decide whether the setup has
                    // already run.
                    string sdkInstallationEnv = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\EdiDev";
                    string frediDll = string.Empty;

                    // The x64 setup wins when both are present. Each choice fixes the library name
                    // checked under BIN, fredi.x64.dll or fredi.dll.
                    if (File.Exists(strAppDir + @"\Edidev_FREDI_Runtime_Server.x64.exe"))
                    {
                        customActionLog.WriteLine($"Found the x64 fredi setup: {File.Exists(strAppDir + @"\Edidev_FREDI_Runtime_Server.x64.exe")}");
                        frediSetupPath = strAppDir + @"\Edidev_FREDI_Runtime_Server.x64.exe";
                        frediDll = "fredi.x64.dll";
                    }
                    else if (File.Exists(strAppDir + @"\Edidev_FREDI_Runtime_Server.exe"))
                    {
                        customActionLog.WriteLine($"Found the x86 fredi setup: {File.Exists(strAppDir + @"\Edidev_FREDI_Runtime_Server.exe")}");
                        frediSetupPath = strAppDir + @"\Edidev_FREDI_Runtime_Server.exe";
                        frediDll = "fredi.dll";
                    }
                    else
                    {
                        customActionLog.WriteLine("Could not find the Edidev_FREDI_Runtime_Server at " + strAppDir);
                    }

                    if (frediSetupPath != null)
                    {
                        // The setup runs only when the matching library is absent, so rerunning
                        // the installer does not reinstall the runtime server.
                        if (!File.Exists(sdkInstallationEnv + @"\BIN\" + frediDll))
                        {
                            string arguments = @"-s YOUR_FREDI_SERIAL_KEY -p " + sdkInstallationEnv;

                            customActionLog.WriteLine("Installing fredi setup from: " + frediSetupPath);
                            // The logged command masks the -s value, so the real argument never
                            // reaches the log file.
                            customActionLog.WriteLine("using the following cmd: -s *** -p " + sdkInstallationEnv);
                            var process = Process.Start(frediSetupPath, arguments);
                            customActionLog.WriteLine($"Waiting for the process ({process.ProcessName}:{process.Id}) to finish");
                            // Install blocks until the setup exits. The exit code is only logged,
                            // and a nonzero code does not stop the installer.
                            process.WaitForExit();
                            customActionLog.WriteLine($"Process exited with the code: {process.ExitCode}");
                        }
                        else
                        {
                            customActionLog.WriteLine("Fredi dll already exist in path " + sdkInstallationEnv + @"\BIN\" + frediDll);
                        }
                    }
                    else
                    {
                        customActionLog.WriteLine("Runtime Path for fredi is null!");
                    }

                }
            }
            catch (Exception ex)
            {
                // The outer catch records the failure and does not rethrow, so the installer
                // reports no error for exceptions raised in these steps.
                customActionLog.WriteLine(ex.Message);
                customActionLog.WriteLine(ex.StackTrace);
            }
            finally
            {
                if (customActionLog != null) customActionLog.Dispose();
            }
        }

        /// <summary>
        /// Ensures the directory exists and grants the WorldSid group full control. Problems are
        /// reported through message boxes rather than exceptions.
        /// </summary>
        static void SetPermitionsOnFolder(string strTargetDir)
        {
            if (string.IsNullOrEmpty(strTargetDir))
            {
                MessageBox.Show("Error while trying identify target directory " + strTargetDir);
                return;
            }

            // The second Exists check confirms that creation succeeded before permissions are
            // applied.
            if (!Directory.Exists(strTargetDir))
                Directory.CreateDirectory(strTargetDir);

            if (Directory.Exists(strTargetDir))
            {
                // WorldSid needs no domain SID, so null is passed as the second argument.
                var account = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                AddDirectorySecurity(strTargetDir, account, FileSystemRights.FullControl, AccessControlType.Allow);
            }
            else
            {
                MessageBox.Show("Error while trying set permissions on target directory " + strTargetDir);
            }
        }

        /// <summary>
        /// Reads the directory's access control, canonicalizes it, appends one rule and writes it
        /// back. Every failure path shows a message box and returns without throwing.
        /// </summary>
        private static void AddDirectorySecurity(string fileName, IdentityReference account, FileSystemRights rights, AccessControlType controlType)
        {
            var di = new DirectoryInfo(fileName);
            DirectorySecurity dSecurity = null;
            try
            {
                dSecurity = di.GetAccessControl();
            }
            catch (IOException)
            {
                MessageBox.Show("An I/O error occurred while opening the directory " + fileName + ".");
                return;
            }
            catch (UnauthorizedAccessException)
            {
                // This branch does not return, but dSecurity is still null, so the check below
                // returns.
                MessageBox.Show("You have not the required permissions to set access rules to directory " + fileName);
            }
            catch (SystemException)
            {
                MessageBox.Show("Directory " + fileName + " could not be found");
                return;
            }

            // The catch clauses run from specific to general; SystemException last catches any
            // other system error from reading the ACL.
            if (dSecurity == null) return;

            // ObjectSecurity refuses to add rules to a non-canonical access list, so the order is
            // repaired first.
            if (!CanonicalizeDacl(dSecurity))
            {
                MessageBox.Show("Error while trying set permissions on directory " + fileName);
                return;
            }

            try
            {
                // The two inheritance flags with PropagationFlags.None apply the rule to the
                // folder, its subfolders and its files.
                dSecurity.AddAccessRule(new FileSystemAccessRule(account,
                    rights,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    controlType));
                // Nothing reaches disk until this call; every earlier change, including the
                // canonical reordering, is only in memory.
                di.SetAccessControl(dSecurity);
            }
            catch (Exception)
            {
                MessageBox.Show("Error while trying set permissions on directory " + fileName);
            }
        }

        /// <summary>
        /// Rewrites the DACL into canonical order: explicit deny, explicit object deny, explicit
        /// allow, explicit object allow, then inherited entries in their original order. Returns
        /// false and leaves the object unchanged if any entry would be lost.
        /// </summary>
        internal static bool CanonicalizeDacl(NativeObjectSecurity objectSecurity)
        {
            if (objectSecurity == null)
                throw new ArgumentNullException("objectSecurity");
            // The fast path avoids an SDDL round trip when the order is already correct.
            if (objectSecurity.AreAccessRulesCanonical == true)
                return true;
            // Only the Access section is read, so owner, group and audit entries play no part and
            // are not rewritten.
            RawSecurityDescriptor securityDescriptor = new RawSecurityDescriptor(objectSecurity.GetSecurityDescriptorSddlForm(AccessControlSections.Access));
            List<CommonAce> aceList1 = new List<CommonAce>();
            List<CommonAce> aceList2 = new List<CommonAce>();
            List<CommonAce> aceList3 = new List<CommonAce>();
            List<CommonAce> aceList4 = new List<CommonAce>();
            List<CommonAce> aceList5 = new List<CommonAce>();
            var dacl = securityDescriptor.DiscretionaryAcl;
            AceEnumerator enumerator = dacl.GetEnumerator();
            while (enumerator.MoveNext())
            {
                CommonAce commonAce = (CommonAce)enumerator.Current;
                // Inherited entries are kept together whatever their type, because canonical order
                // places all of them after the explicit ones.
                if ((commonAce.AceFlags & AceFlags.Inherited) == AceFlags.Inherited)
                    aceList3.Add(commonAce);
                else
                    switch (commonAce.AceType)
                    {
                        case AceType.AccessAllowed:
                            aceList4.Add(commonAce);
                            continue;
                        case AceType.AccessDenied:
                            aceList1.Add(commonAce);
                            continue;
                        case AceType.AccessAllowedObject:
                            aceList5.Add(commonAce);
                            continue;
                        case AceType.AccessDeniedObject:
                            aceList2.Add(commonAce);
                            continue;
                        // Entries of other types are placed in no list, which makes the count
                        // check below fail.
                        default:
                            continue;
                    }
            }

            int[] aceIndex = { 0 }; // wrap in an array or object to keep it mutable across the lambdas
            // The new list starts with the old revision, and the old entry count is used as its
            // initial capacity.
            RawAcl newDacl = new RawAcl(securityDescriptor.DiscretionaryAcl.Revision, securityDescriptor.DiscretionaryAcl.Count);

            aceList1.ForEach(x => { newDacl.InsertAce(aceIndex[0]++, x); });
            aceList2.ForEach(x => { newDacl.InsertAce(aceIndex[0]++, x); });
            aceList4.ForEach(x => { newDacl.InsertAce(aceIndex[0]++, x); });
            aceList5.ForEach(x => { newDacl.InsertAce(aceIndex[0]++, x); });
            aceList3.ForEach(x => { newDacl.InsertAce(aceIndex[0]++, x); });


            // If any entry was skipped, the index falls short of the original count, for example 2
            // against 3, and the method gives up rather than drop a rule.
            if (aceIndex[0] != securityDescriptor.DiscretionaryAcl.Count)
                return false;
            securityDescriptor.DiscretionaryAcl = newDacl;
            // The reordered list goes back into the caller's security object through SDDL. Saving
            // it to disk is left to the caller.
            objectSecurity.SetSecurityDescriptorSddlForm(securityDescriptor.GetSddlForm(AccessControlSections.Access));
            return true;
        }
    }
}
