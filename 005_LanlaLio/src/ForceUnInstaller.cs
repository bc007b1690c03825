/*
 * Lists installed products from the local machine's Uninstall registry key that carry one fixed
 * Publisher value, shows the registry values behind a selected entry, and deletes those keys plus
 * an install folder on request. The load handler fills listView2 with "DisplayName-DisplayVersion"
 * items; selecting an item recovers the name from that text and rescans two registry locations to
 * build treeView1; the Uninstall button rescans the same locations with write access and deletes
 * matches. All three handlers share the static base keys and path strings, and they link to each
 * other only through the item text in listView2.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows.Forms;

namespace LanlaLio
{
    public partial class ForceUninstaller : Form
    {
        /// <summary>
        /// On a 64-bit system the 64-bit view is forced, so even a 32-bit build of this process
        /// reads the native hive rather than the redirected WOW6432Node branch.
        /// </summary>
        static RegistryView RegView = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
        /// <summary>
        /// Both base keys are opened once, when the class is first used, and are shared by every
        /// instance and handler.
        /// </summary>
        private static RegistryKey RootKeyCurrentUser = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView);
        private static RegistryKey RootKeyLocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegView);
        /// <summary>
        /// The trailing backslash is harmless because OpenSubKey takes this as a relative path
        /// under the LocalMachine base key.
        /// </summary>
        static string uninstallerDir = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        static string installerDir = @"SOFTWARE\Classes\Installer\Products\";

        public ForceUninstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Also serves as the refresh routine: button1_Click calls it with null arguments after a
        /// deletion, which works because neither argument is read.
        /// </summary>
        private void ForceUninstaller_Load(object sender, EventArgs e)
        {
            // Clearing both views first means a reload never leaves duplicate items or a tree for
            // an entry that is no longer listed.
            listView2.Clear();
            treeView1.Nodes.Clear();
            // Opened read-only; OpenSubKey returns null rather than throwing when the path does
            // not exist.
            using (RegistryKey uninstallerKey = RootKeyLocalMachine.OpenSubKey(uninstallerDir))
            {
                if (uninstallerKey == null)
                {
                    MessageBox.Show("Could not access registry!!");
                    return;
                }

                // Each subkey is one installed product; subkeys that vanish or cannot be opened
                // come back as null and are skipped.
                foreach (var subKey in uninstallerKey.GetSubKeyNames())
                {
                    using (RegistryKey productKey = uninstallerKey.OpenSubKey(subKey))
                    {
                        if (productKey == null)
                        {
                            continue;
                        }

                        // Checking the value names first skips entries with no Publisher value at
                        // all before any comparison is made.
                        if (!productKey.GetValueNames().Contains("Publisher"))
                        {
                            continue;
                        }
                        string publisher = productKey.GetValue("Publisher")?.ToString()??string.Empty;
                        // The comparison is exact and case-sensitive, so only entries whose
                        // Publisher is exactly this string are listed.
                        if (publisher != "IxreNix")
                        {
                            continue;
                        }
                        // The name chosen here only selects the icon index into imageList1, whose
                        // keys 0 to 13 are set in the designer; the item text is the same
                        // "name-version" format in every branch, and index 12 is shared by several
                        // names and by the default.
                        switch (productKey.GetValue("DisplayName").ToString())
                        {
                            case "EDI Editor Compliance Edition":
                                // Example: DisplayName "Sample" with DisplayVersion "2.1" becomes
                                // the item text "Sample-2.1"; a missing DisplayVersion formats as
                                // an empty string, giving "Sample-".
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 12);
                                // Inside this switch, continue moves straight to the next registry
                                // subkey, while break in the default case leaves the switch and
                                // reaches the same loop end.
                                continue;
                            case "HIPAA 999 Master":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 10);
                                continue;
                            case "HIPAA Authorizer":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 5);
                                continue;
                            case "HIPAA Claim Attachment Master":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 4);
                                continue;
                            case "HIPAA Claim Master":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 9);
                                continue;
                            case "HIPAA Claim Payment Master":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 8);
                                continue;
                            case "HIPAA Claim Status Checker":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 3);
                                continue;
                            case "HIPAA Claim Status Responder":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 4);
                                continue;
                            case "HIPAA Compliance Editor":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 12);
                                continue;
                            case "EDI Editor":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 11);
                                continue;
                            case "HIPAA EDI Editor":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 11);
                                continue;
                            case "HIPAA Eligibility Checker":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 0);
                                continue;
                            case "HIPAA Eligibility Responder":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 1);
                                continue;
                            case "HIPAA Enrollment Master":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 7);
                                continue;
                            case "HIPAA Premium Payment Master":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 6);
                                continue;
                            case "HIPAA RealTime Server":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 13);
                                continue;
                            case "LanlaLio Set":
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 12);
                                continue;
                            default:
                                listView2.Items.Add(string.Format("{0}-{1}", productKey.GetValue("DisplayName"), productKey.GetValue("DisplayVersion")), 12);
                                break;
                        }
                    }
                }
            }
        }

        private void listView2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared, so an empty selection
            // leaves the current tree untouched.
            if (listView2.SelectedItems.Count == 0)
            {
                return;
            }
            else
            {
                string seleted = listView2.SelectedItems[0].Text.ToString();
                // Recovers the display name by keeping everything before the first hyphen:
                // "Sample-2.1" gives "Sample".
                string seletedName = seleted.Split('-')[0];
                // The root node carries the full item text, and child nodes are attached to it for
                // each matching key found below.
                TreeNode selectedProduct = new TreeNode(seleted);
                using (RegistryKey uninstallerKey = RootKeyLocalMachine.OpenSubKey(uninstallerDir))
                {
                    if (uninstallerKey == null)
                    {
                        MessageBox.Show("Could not access registry!!");
                        return;
                    }

                    // Same filtering as the load handler, so only entries already eligible for the
                    // list can match here.
                    foreach (var subKey in uninstallerKey.GetSubKeyNames())
                    {
                        using (RegistryKey productKey = uninstallerKey.OpenSubKey(subKey))
                        {
                            if (productKey == null)
                            {
                                continue;
                            }

                            if (!productKey.GetValueNames().Contains("Publisher"))
                            {
                                continue;
                            }
                            string publisher = productKey.GetValue("Publisher")?.ToString()??string.Empty;
                            if (publisher != "IxreNix")
                            {
                                continue;
                            }

                            if (productKey.GetValue("DisplayName").ToString() == seletedName)
                            {
                                // More than one Uninstall entry with the same name gives more than
                                // one "Uninstall/" child under the root.
                                TreeNode subNode = selectedProduct.Nodes.Add("Uninstall/" + seletedName);
                                foreach (var value in productKey.GetValueNames())
                                {
                                    // Each value becomes a leaf written as "name:value";
                                    // multi-string or binary values show only their type name,
                                    // because GetValue returns an array and string.Format uses its
                                    // ToString.
                                    subNode.Nodes.Add(new TreeNode(string.Format("{0}:{1}", value, productKey.GetValue(value))));
                                }
                            }
                        }
                    }
                }
                // The second location is matched only on ProductName, with no Publisher filter, so
                // any product of that exact name is shown.
                using (RegistryKey installerKey = RootKeyLocalMachine.OpenSubKey(installerDir))
                {
                    if (installerKey == null)
                    {
                        MessageBox.Show("Could not access registry!!");
                        // Returning here skips the final tree swap, so a missing Installer key
                        // leaves the previously shown tree in place.
                        return;
                    }

                    foreach (var subKey in installerKey.GetSubKeyNames())
                    {
                        using (RegistryKey productKey = installerKey.OpenSubKey(subKey))
                        {
                            if (productKey == null)
                            {
                                continue;
                            }

                            if (!productKey.GetValueNames().Contains("ProductName"))
                            {
                                continue;
                            }

                            if (productKey.GetValue("ProductName").ToString() == seletedName)
                            {
                                TreeNode subNode = selectedProduct.Nodes.Add("Installer/" + seletedName);
                                foreach (var value in productKey.GetValueNames())
                                {
                                    subNode.Nodes.Add(new TreeNode(string.Format("{0}:{1}", value, productKey.GetValue(value))));
                                }
                            }
                        }
                    }
                }

                // The tree is replaced only after both scans finish, so it shows the combined
                // result for the current selection.
                treeView1.Nodes.Clear();
                treeView1.Nodes.Add(selectedProduct);
                treeView1.ExpandAll();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (listView2.SelectedItems.Count == 0)
            {
                return;
            }
            // Derives the name the same way as the selection handler, so deletion targets exactly
            // the keys that were shown in the tree.
            string seletedName = listView2.SelectedItems[0].Text.ToString().Split('-')[0];
            // Answering No stops before any registry key or folder is touched.
            if (MessageBox.Show("You're about to delete the registry keys for " + seletedName,"Are you sure?", MessageBoxButtons.YesNo)==DialogResult.No)
            {
                return;
            }
            // The parent key is opened writable because DeleteSubKeyTree runs on the parent; each
            // child can stay read-only since it is only read for matching.
            using (RegistryKey uninstallerKey = RootKeyLocalMachine.OpenSubKey(uninstallerDir,true))
            {
                if (uninstallerKey == null)
                {
                    MessageBox.Show("Could not access registry!!");
                    return;
                }

                // GetSubKeyNames returns an array, so deleting subkeys inside the loop does not
                // change the set being iterated.
                foreach (var subKey in uninstallerKey.GetSubKeyNames())
                {
                    using (RegistryKey productKey = uninstallerKey.OpenSubKey(subKey))
                    {
                        if (productKey == null)
                        {
                            continue;
                        }

                        if (!productKey.GetValueNames().Contains("Publisher"))
                        {
                            continue;
                        }
                        string publisher = productKey.GetValue("Publisher")?.ToString() ?? string.Empty;
                        if (publisher != "IxreNix")
                        {
                            continue;
                        }

                        if (productKey.GetValue("DisplayName").ToString() == seletedName)
                        {
                            // productKey.Name is the full registry path, and its last segment is
                            // the same relative subkey name passed to DeleteSubKeyTree; every
                            // entry with a matching name and publisher is removed along with its
                            // subkeys.
                            uninstallerKey.DeleteSubKeyTree(productKey.Name.Split('\\').Last());
                        }
                    }
                }
            }
            // Runs even when nothing matched above, so Installer entries with the chosen
            // ProductName are removed regardless of the first pass.
            using (RegistryKey installerKey = RootKeyLocalMachine.OpenSubKey(installerDir, true))
            {
                if (installerKey == null)
                {
                    MessageBox.Show("Could not access registry!!");
                    return;
                }

                foreach (var subKey in installerKey.GetSubKeyNames())
                {
                    using (RegistryKey productKey = installerKey.OpenSubKey(subKey))
                    {
                        if (productKey == null)
                        {
                            continue;
                        }

                        if (!productKey.GetValueNames().Contains("ProductName"))
                        {
                            continue;
                        }

                        if (productKey.GetValue("ProductName").ToString() == seletedName)
                        {
                            installerKey.DeleteSubKeyTree(productKey.Name.Split('\\').Last());
                        }
                    }
                }
            }
            // The folder is looked for at a fixed Program Files path joined with the display name,
            // e.g. "Sample" gives C:\Program Files\IxreNix\Sample.
            if (System.IO.Directory.Exists(@"C:\Program Files\IxreNix\" + seletedName))
            {
                if (MessageBox.Show("We've found the installation directory for " + seletedName+" You sure you want to delete it?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    // Declining returns before the closing message and the list reload, although
                    // the registry keys have already been deleted by then.
                    return;
                }
                // The second argument makes the delete recursive, so files and subfolders go too.
                System.IO.Directory.Delete(@"C:\Program Files\IxreNix\" + seletedName,true);
            }
            else
            {
                MessageBox.Show("We couldn't find the installation directory Please select it");
                // Fallback when the fixed path is absent: the user picks a folder, and cancelling
                // the dialog skips deletion but still reaches the closing message and reload.
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    if (MessageBox.Show("Are you sure you want to delte this directory "+ folderBrowserDialog.SelectedPath+"?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                    // The chosen folder is deleted recursively after the confirmation, whatever
                    // folder was picked.
                    System.IO.Directory.Delete(folderBrowserDialog.SelectedPath, true);
                }
            }
            MessageBox.Show("ALL Done! Kindly Reinstall the latest version.");
            // Rebuilds the list and clears the tree, so removed products disappear from listView2.
            ForceUninstaller_Load(null, null);
        }
    }
}
