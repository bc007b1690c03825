/*
 * Shows and edits one product's settings in three registry locations (current user, local machine,
 * and the .DEFAULT profile under HKEY_USERS) and in a JSON settings file handled by
 * RegistryKeyJson. The combo box picks the source the tree shows: indexes 0–2 map through RootKey
 * to a registry key, and index 3 maps to the file. Refresh, copy and delete actions all read from
 * that same RootKey. The radio buttons record which source the suite should read from, under
 * SOFTWARE\HIPAAsuite\regSettings. GetOrSetSourceFromRegSettings reads that choice back to set
 * both controls at start-up and after file changes.
 */
using HIPAAsuiteSettingsManager;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace HIPAAsuiteRegistryManager
{
    public partial class RegistryManagerForm : Form
    {
        /// <summary>
        /// Wrapper for the product's JSON settings file, created once in the constructor. It is the
        /// only source for combo index 3 and for the file copy and delete buttons.
        /// </summary>
        private readonly RegistryKeyJson _regKeyJson;
        /// <summary>
        /// Opens a fresh base key on each read, based on the combo selection. Index 2 opens the
        /// .DEFAULT profile as writable. Index 3 (file settings) and no selection (-1) throw
        /// NotSupportedException, so callers must handle index 3 before touching RootKey.
        /// </summary>
        public RegistryKey RootKey
        {
            get
            {
                switch (RegHiveChkbx.SelectedIndex)
                {
                    case 0:
                        return RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView);

                    case 1:
                        return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegView);

                    case 2:
                        return RegistryKey.OpenBaseKey(RegistryHive.Users, RegView).OpenSubKey(".DEFAULT", true);

                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Picks the registry view that matches the process bitness: Registry32 for a 32-bit
        /// process, Registry64 otherwise. All hive openings in this form pass it, so every read and
        /// write goes through the same view.
        /// </summary>
        public RegistryView RegView
        {
            get
            {
                if (!Environment.Is64BitProcess)
                    return RegistryView.Registry32;

                return RegistryView.Registry64;
            }
        }
        /// <summary>
        /// Set after the restart notice has been shown once, so later radio changes in the same
        /// form instance skip the message.
        /// </summary>
        private bool alerted;
        /// <summary>
        /// Shared context menu for the tree. Its Tag carries the right-clicked node's path ("ALL"
        /// or a full tree path) from TreeViewRegistryHives_MouseClick to
        /// DeleteRegistryNodeMenuItem_Click.
        /// </summary>
        private ContextMenu treeViewConextMenu = new ContextMenu();
        /// <summary>
        /// Candidate product subkeys, relative to a hive root. The constructor narrows this list to
        /// the entry matching the running product. Query, copy and delete then loop over the
        /// narrowed list.
        /// </summary>
        private List<string> HipaaDirs = new List<string>
        {
            @"Software\HIPAAsuite\HIPAAsuite",
            @"Software\HIPAAsuite\HIPAA999Master",
            @"Software\HIPAAsuite\HIPAAAuthorizer",
            @"Software\HIPAAsuite\HIPAAComplianceEditor",
            @"Software\HIPAAsuite\HIPAAClaimAttachmentMaster",
            @"Software\HIPAAsuite\HIPAAClaimMaster",
            @"Software\HIPAAsuite\HIPAAClaimPaymentMaster",
            @"Software\HIPAAsuite\HIPAAClaimStatusChecker",
            @"Software\HIPAAsuite\HIPAAClaimStatusResponder",
            @"Software\HIPAAsuite\HIPAAEDIEditor",
            @"Software\HIPAAsuite\HIPAAEligibilityChecker",
            @"Software\HIPAAsuite\HIPAAEligibilityResponder",
            @"Software\HIPAAsuite\HIPAAEnrollmentMaster",
            @"Software\HIPAAsuite\HIPAAPremiumPaymentMaster",
            @"Software\HIPAAsuite\HIPAAWorkflowManager"
        };

        /// <summary>
        /// The order matters. Controls must exist before the list filter and the radio setup. The
        /// JSON file is loaded before ConfigureRadioBtnsFromRegSource, because that method checks
        /// whether the file exists. initializing is cleared last, so radio events raised during
        /// setup do not write the registry.
        /// </summary>
        public RegistryManagerForm()
        {
            InitializeComponent();
            // Spaces are stripped so the product name can match a key name. For example, "HIPAA
            // EDI Editor" becomes "HIPAAEDIEditor", which keeps only
            // Software\HIPAAsuite\HIPAAEDIEditor. If no entry ends with the name, the list becomes
            // empty and the tree shows nothing.
            string applicationName = Application.ProductName.Replace(" ", "");
            HipaaDirs = HipaaDirs.Where(x => x.EndsWith(applicationName)).ToList();

            // Initialize our ContextMenu and add the Click handler
            var treeViewDeleteItem = new MenuItem("Delete");
            treeViewConextMenu.MenuItems.Add(treeViewDeleteItem);
            treeViewDeleteItem.Click += new EventHandler(DeleteRegistryNodeMenuItem_Click);

            _regKeyJson = new RegistryKeyJson(Application.ProductName);
            if (_regKeyJson.FileSettingsExists)
                _regKeyJson.LoadFromJsonFile();

            ConfigureRadioBtnsFromRegSource();
            initializing = false;
        }

        /// <summary>
        /// Maps the stored source string to a checked radio button and a combo index: "local"→0,
        /// "global"→1, "system"→2, "file"→3. Setting SelectedIndex raises SelectedIndexChanged,
        /// which fills the tree. Any other string leaves the controls as they are.
        /// </summary>
        private void ConfigureRadioBtnsFromRegSource()
        {
            try
            {
                string source = GetOrSetSourceFromRegSettings();

                if (source == "local")
                {
                    radioBtnFileSettings.Enabled = false;
                    radioBtnCurrentUserSettings.Checked = true;
                    // Only "file" disables the three registry radios. This branch and the next two
                    // do not re-enable them, so DeleteFileBtn_Click enables them itself before
                    // calling here.
                    RegHiveChkbx.SelectedIndex = 0;

                }
                else if (source == "global")
                {
                    radioBtnFileSettings.Enabled = false;
                    radioBtnLocalMachineSettings.Checked = true;
                    RegHiveChkbx.SelectedIndex = 1;
                }
                else if (source == "system")
                {
                    radioBtnFileSettings.Enabled = false;
                    radioBtnUsersSettings.Checked = true;
                    RegHiveChkbx.SelectedIndex = 2;
                }
                else if (source == "file")
                {
                    // While a settings file exists, it is the only selectable source. The registry
                    // radios are disabled so the user cannot pick a registry source the file would
                    // override.
                    radioBtnFileSettings.Enabled = true;
                    radioBtnCurrentUserSettings.Enabled = false;
                    radioBtnLocalMachineSettings.Enabled = false;
                    radioBtnUsersSettings.Enabled = false;

                    radioBtnFileSettings.Checked = true;

                    RegHiveChkbx.SelectedIndex = 3;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Deletes either every product key under RootKey ("ALL") or the subtree behind the clicked
        /// node. It then re-reads the registry, so the tree reflects the result even after an
        /// error.
        /// </summary>
        private void DeleteRegistryNodeMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string nodeDir = treeViewConextMenu.Tag.ToString();

                if (nodeDir == "ALL")
                {
                    if (MessageBox.Show($@"Are you sure you want to delete all {RootKey.Name} settings?", "Delete Confirmation",
                        MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }

                    // DeleteKey ignores per-key failures, so a partly missing tree does not stop
                    // the rest of the deletion.
                    DeleteKey(RootKey);
                }
                else
                {
                    // Only the last path segment is used, for the confirmation text.
                    string fullNodePath = nodeDir.Substring(nodeDir.LastIndexOf("\\") + 1);
                    if (MessageBox.Show($@"Are you sure you want to delete {fullNodePath} settings?", "Delete Confirmation",
                        MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }

                    // The tree path starts with the root key name, so the text before the first
                    // backslash is dropped. For example, "HKEY_USERS\.DEFAULT\HIPAAEDIEditor\Sub"
                    // becomes ".DEFAULT\HIPAAEDIEditor\Sub". The .DEFAULT prefix is then removed
                    // because RootKey already points at .DEFAULT. The result is
                    // Software\HIPAAsuite\HIPAAEDIEditor\Sub.
                    string subnodePath = nodeDir.Substring(nodeDir.IndexOf("\\") + 1);
                    if (subnodePath.StartsWith(@".DEFAULT\"))
                        subnodePath = subnodePath.Substring(subnodePath.IndexOf(@"\") + 1);
                    RootKey.DeleteSubKeyTree(Path.Combine(@"Software\HIPAAsuite", subnodePath));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error delete registry");
            }
            QueryRegistry();
        }

        /// <summary>
        /// Opens the delete menu on right-click. File view (index 3) is excluded because there is
        /// no registry key behind its nodes. Nodes starting with "[" are registry values rather
        /// than keys, so they are excluded too.
        /// </summary>
        private void TreeViewRegistryHives_MouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Is this the requested mouse button?

                if (e.Button == MouseButtons.Right)
                {
                    if (RegHiveChkbx.SelectedIndex == 3)
                        return;

                    if (e.Node.Text.StartsWith("["))
                        return;

                    string nodeDir = string.Empty;
                    // A parentless node is the tree root, labelled with the hive name.
                    // Right-clicking it means "delete everything under this root".
                    if (e.Node.Parent == null)
                        nodeDir = "ALL";
                    else
                        nodeDir = e.Node.FullPath;
                    // Pass the node through the ContextMenu's Tag property
                    treeViewConextMenu.Tag = nodeDir;

                    // Display the ContextMenu
                    treeViewConextMenu.Show(treeViewRegistryHives, e.Location);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Wraps the query so a RootKey failure, such as an unsupported index, is shown in a
        /// message box instead of propagating to the event handler.
        /// </summary>
        private void QueryRegistry()
        {
            try
            {
                QueryRegistryByRegistryKey(RootKey);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Query Registry");
            }
        }
        /// <summary>
        /// Clears the tree first. QueryHive adds the root node to the tree only once a product key
        /// is found, so the tree stays empty when no key exists.
        /// </summary>
        private void QueryRegistryByRegistryKey(RegistryKey regKey)
        {
            treeViewRegistryHives.Nodes.Clear();

            TreeNode rootNode = new TreeNode(regKey.Name);

            QueryHive(regKey, rootNode);
        }

        /// <summary>
        /// Builds one node per product key, one child per subkey, and one leaf per value, labelled
        /// "[Kind]:name = value". MultiString values get their own node with one child per string.
        /// Each product key is wrapped in its own try, so one unreadable key shows a message and
        /// the loop continues.
        /// </summary>
        private void QueryHive(RegistryKey RootKey, TreeNode rootNode)
        {
            foreach (string hipaaDir in HipaaDirs)
            {
                try
                {
                    TreeNode hipaaNode = new TreeNode(hipaaDir.Substring(hipaaDir.LastIndexOf('\\') + 1));
                    using (var key = RootKey.OpenSubKey(hipaaDir))
                    {
                        // A product key that is absent in this hive is skipped without adding a
                        // node.
                        if (key == null)
                            continue;

                        string[] subKeyNames = key.GetSubKeyNames();

                        foreach (string subKeyName in subKeyNames)
                        {
                            var subKeyHipaa = key.OpenSubKey(subKeyName);
                            TreeNode hipaaSubNode = new TreeNode(subKeyName);
                            foreach (string valueName in subKeyHipaa.GetValueNames())
                            {
                                var valueType = subKeyHipaa.GetValueKind(valueName);
                                if (valueType == RegistryValueKind.MultiString)
                                {
                                    TreeNode subNode = new TreeNode($"[{valueType}]:{valueName}");
                                    foreach (string lookupItem in (string[])subKeyHipaa.GetValue(valueName))
                                    {
                                        subNode.Nodes.Add(lookupItem);
                                    }
                                    hipaaSubNode.Nodes.Add(subNode);
                                }
                                else
                                    hipaaSubNode.Nodes.Add($"[{valueType}]:{valueName} = {subKeyHipaa.GetValue(valueName)}");
                            }
                            hipaaNode.Nodes.Add(hipaaSubNode);
                        }
                    }
                    rootNode.Nodes.Add(hipaaNode);
                    // This runs inside the loop, after each product node is added. It selects and
                    // expands the latest product node so its subkeys are visible.
                    treeViewRegistryHives.Nodes.Add(rootNode);
                    treeViewRegistryHives.SelectedNode = hipaaNode;
                    treeViewRegistryHives.SelectedNode.Expand();
                    treeViewRegistryHives.Focus();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error Query Registry");
                }
            }
        }

        /// <summary>
        /// Builds the file view. It starts from a fixed "File_Settings" node with a child named
        /// after the product, then groups the stored items by RegistryPath in sorted order. The two
        /// top nodes are added even when the file is missing or empty, so the view never comes up
        /// blank.
        /// </summary>
        private void PopulateTreeViewFromFileSettings()
        {
            try
            {
                treeViewRegistryHives.Nodes.Clear();
                TreeNode fileSettingsNode = new TreeNode("File_Settings");

                TreeNode rootNode = new TreeNode(Application.ProductName.Replace(" ", ""));
                fileSettingsNode.Nodes.Add(rootNode);

                if (_regKeyJson.FileSettingsExists && _regKeyJson.Values.Any())
                {
                    // Grouping by path rebuilds a key-like hierarchy from the flat item
                    // collection. Each distinct RegistryPath becomes one node.
                    var dirGroup = _regKeyJson.Values.Values.ToList().GroupBy(x => x.RegistryPath)
                        .OrderBy(x => x.Key);

                    foreach (var group in dirGroup.ToList())
                    {
                        TreeNode hipaaNode = new TreeNode(group.Key);
                        foreach (RegistryItem item in group.ToList())
                        {
                            // Multi-value items can arrive as a JArray when loaded from JSON, or
                            // as string[] when filled from the registry. Both forms are expanded
                            // into one child node per string.
                            if (item.ValueOfItem is JArray)
                            {
                                TreeNode hipaaSubNode = new TreeNode(item.ValueName);
                                var arr = item.ValueOfItem as JArray;
                                foreach (string valueArray in arr)
                                {
                                    hipaaSubNode.Nodes.Add(valueArray);
                                }
                                hipaaNode.Nodes.Add(hipaaSubNode);
                            }
                            else
                            {
                                if (item.ValueOfItem is string[])
                                {
                                    TreeNode hipaaSubNode = new TreeNode(item.ValueName);
                                    var arr = item.ValueOfItem as string[];
                                    foreach (string valueArray in arr)
                                    {
                                        hipaaSubNode.Nodes.Add(valueArray);
                                    }
                                    hipaaNode.Nodes.Add(hipaaSubNode);
                                }
                                else
                                    hipaaNode.Nodes.Add($"{item.ValueName} = {item.ValueOfItem}");
                            }
                        }
                        rootNode.Nodes.Add(hipaaNode);
                    }
                }

                treeViewRegistryHives.Nodes.Add(fileSettingsNode);
                treeViewRegistryHives.SelectedNode = rootNode;
                treeViewRegistryHives.SelectedNode.Expand();
                treeViewRegistryHives.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Query File Settings");
            }
        }

        /// <summary>
        /// Copies every product key from the hive currently shown (RootKey) into toRegKey, after a
        /// confirmation. The target's product trees are deleted first, so subkeys or values found
        /// only in the target do not survive the copy.
        /// </summary>
        private void CopyToRegistrySettings(RegistryKey toRegKey)
        {
            try
            {
                if (MessageBox.Show($@"Are you sure you want to copy all settings from {RootKey.Name} to {toRegKey.Name}?", "Copy Confirmation",
                        MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                foreach (string hipaaDir in HipaaDirs)
                {
                    try
                    {
                        // Failures here are ignored; a product key that does not exist in the
                        // target is one expected case.
                        toRegKey.DeleteSubKeyTree(hipaaDir);
                    }
                    catch (Exception)
                    {

                    }
                }

                int dirCount = HipaaDirs.Count;
                for (int i = 0; i < dirCount; i++)
                {
                    string hipaaDir = HipaaDirs[i];
                    // The key is opened only to test that it exists in the source. Missing product
                    // keys are skipped, so CopyKeys is called only for keys that are there.
                    using (var key = RootKey.OpenSubKey(hipaaDir))
                    {
                        if (key == null)
                            continue;

                        new RegistryUtilities().CopyKeys(RootKey, toRegKey, hipaaDir);
                    }
                }
                MessageBox.Show(@"Registry settings copied successfully!!");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on registry settings copy");
            }
        }

        /// <summary>
        /// Deletes each product tree under key. Each deletion is tried on its own, so one failure
        /// does not stop the others.
        /// </summary>
        private void DeleteKey(RegistryKey key)
        {
            foreach (string hipaaDir in HipaaDirs)
            {
                try
                {
                    key.DeleteSubKeyTree(hipaaDir);
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// The file view has no RootKey, so index 3 is routed to the file view before QueryRegistry
        /// is reached.
        /// </summary>
        private void RefreshBtn_Click(object sender, EventArgs e)
        {
            if (RegHiveChkbx.SelectedIndex == 3)
            {
                PopulateTreeViewFromFileSettings();
                return;
            }

            QueryRegistry();
        }

        /// <summary>
        /// Updates the copy buttons before drawing, so the button state matches the newly selected
        /// source even if loading the view fails.
        /// </summary>
        private void RegHiveChkbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCopyToButtonsEnabledByRegHive();
            if (RegHiveChkbx.SelectedIndex == 3)
            {
                PopulateTreeViewFromFileSettings();
                return;
            }
            QueryRegistry();
        }

        /// <summary>
        /// Opens the help file by a relative name. helpBtn_Click uses the same file.
        /// </summary>
        private void RegistryManagerForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            Help.ShowHelp(this, "HIPAAsuite.chm");
        }

        /// <summary>
        /// Target is HKEY_LOCAL_MACHINE. The source stays whatever the combo shows.
        /// </summary>
        private void CopyToLocalMachineSettingsBtn_Click(object sender, EventArgs e)
        {
            try
            {
                RegistryKey toRegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegView);
                CopyToRegistrySettings(toRegKey);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on registry settings copy");
            }
        }

        /// <summary>
        /// Despite the method name, the target opened here is HKEY_CURRENT_USER.
        /// </summary>
        private void CopyToDefaultUserSettingsBtn_Click(object sender, EventArgs e)
        {
            try
            {
                RegistryKey toRegKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView);
                CopyToRegistrySettings(toRegKey);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on registry settings copy");
            }
        }

        /// <summary>
        /// The target is the .DEFAULT profile under HKEY_USERS, opened writable so the copy can
        /// create keys there.
        /// </summary>
        private void CopyToUsersSettingsBtn_Click(object sender, EventArgs e)
        {
            try
            {
                RegistryKey toRegKey = RegistryKey.OpenBaseKey(RegistryHive.Users, RegView).OpenSubKey(".DEFAULT", true);
                CopyToRegistrySettings(toRegKey);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on registry settings copy");
            }
        }

        /// <summary>
        /// True from field initialization until the end of the constructor. It blocks registry
        /// writes from radio events raised while the form is being set up.
        /// </summary>
        bool initializing = true;
        /// <summary>
        /// Select the registry setting to read from: Current -> Local -> User -> File
        /// </summary>
        private void radioBtnRegSettings_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each switch raises CheckedChanged twice, once for the button being cleared and
                // once for the button being set. Only the newly checked button continues.
                RadioButton radiobtn = (RadioButton)sender;
                if (radiobtn.Checked == false)
                    return;

                if (!initializing)
                {
                    // The source setting is cleared from all three hives before one is written.
                    // GetOrSetSourceFromRegSettings checks current user first, so a leftover value
                    // there would override a new choice stored elsewhere.
                    RemoveAllDefaultRegSettings();

                    // Tag "1" writes to the current user, "2" to the local machine, and "3" to the
                    // .DEFAULT profile. Any other tag only clears the setting.
                    switch (radiobtn.Tag as string)
                    {
                        case "1":
                            RegistryKey defaultkey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView);
                            SetDefaultsRegSettings(defaultkey);
                            break;
                        case "2":
                            RegistryKey localkey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegView);
                            SetDefaultsRegSettings(localkey);
                            break;
                        case "3":
                            RegistryKey userkey = RegistryKey.OpenBaseKey(RegistryHive.Users, RegView).OpenSubKey(".DEFAULT", true);
                            SetDefaultsRegSettings(userkey);
                            break;
                        default:
                            break;
                    }

                    if (!alerted)
                    {
                        MessageBox.Show(@"Please restart the application for those settings to take place, "+
                            @"if going global, make sure you run as Administrator");
                        alerted = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Reg Settings");
            }
        }

        /// <summary>
        /// Each hive is opened in turn inside one try. An exception raised here stops the remaining
        /// hives and is silently dropped.
        /// </summary>
        private void RemoveAllDefaultRegSettings()
        {
            try
            {
                RegistryKey userkey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView);
                RemoveDefaultRegSettings(userkey);

                RegistryKey localkey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegView);
                RemoveDefaultRegSettings(localkey);

                RegistryKey defaultkey = RegistryKey.OpenBaseKey(RegistryHive.Users, RegView).OpenSubKey(".DEFAULT", true);
                RemoveDefaultRegSettings(defaultkey);
            }
            catch { }
        }

        /// <summary>
        /// Removes the stored source from one hive root and disposes that root key afterwards. A
        /// missing subtree or an access error is ignored.
        /// </summary>
        private void RemoveDefaultRegSettings(RegistryKey regKey)
        {
            try
            {
                if (regKey != null)
                    regKey.DeleteSubKeyTree(@"SOFTWARE\HIPAAsuite\regSettings");
            }
            catch { }
            finally { regKey.Dispose(); }
        }

        /// <summary>
        /// Writes the "source" string for whichever registry radio is checked: "local", "global" or
        /// "system". These are the same values ConfigureRadioBtnsFromRegSource reads back. If none
        /// is checked, the key is created with no value.
        /// </summary>
        private void SetDefaultsRegSettings(RegistryKey key)
        {
            string regKey = @"SOFTWARE\HIPAAsuite\regSettings";
            using (var saveKey = key.CreateSubKey(regKey, true))
            {
                if (radioBtnCurrentUserSettings.Checked)
                    saveKey.SetValue("source", "local");
                else 
                    if (radioBtnLocalMachineSettings.Checked)
                        saveKey.SetValue("source", "global");
                else
                    if (radioBtnUsersSettings.Checked)
                        saveKey.SetValue("source", "system");
            }
        }

        /// <summary>
        /// Resets all copy buttons, then disables the one that targets the hive already shown,
        /// since copying a hive onto itself would first delete its own keys. In file view all four
        /// are disabled because RootKey cannot open a file source.
        /// </summary>
        private void SetCopyToButtonsEnabledByRegHive()
        {
            copyToCurrentUserSettingsBtn.Enabled = true;
            copyToLocalMachineSettingsBtn.Enabled = true;
            copyToDefaultUsersSettingsBtn.Enabled = true;
            copyToFileSettingsBtn.Enabled = true;
            if (RegHiveChkbx.SelectedIndex == 0)
            {
                copyToCurrentUserSettingsBtn.Enabled = false;
            }
            else if (RegHiveChkbx.SelectedIndex == 1)
            {
                copyToLocalMachineSettingsBtn.Enabled = false;
            }
            else if (RegHiveChkbx.SelectedIndex == 2)
            {
                copyToDefaultUsersSettingsBtn.Enabled = false;
            }
            else if (RegHiveChkbx.SelectedIndex == 3)
            {
                copyToCurrentUserSettingsBtn.Enabled = false;
                copyToLocalMachineSettingsBtn.Enabled = false;
                copyToDefaultUsersSettingsBtn.Enabled = false;
                copyToFileSettingsBtn.Enabled = false;
            }
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void helpBtn_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "HIPAAsuite.chm");
        }

        /// <summary>
        /// Exports the product's key under the shown hive into the JSON file. It clears the old
        /// file contents first, saves, then reconfigures the controls. Because the file now exists,
        /// that switches the view to index 3.
        /// </summary>
        private void CopyToFileSettingsBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show($@"Are you sure you want to copy all settings from {RootKey.Name} to file?", "Copy Confirmation",
                        MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                string applicationName = Application.ProductName.Replace(" ", "");
                // HipaaDirs was already filtered by the same name in the constructor, so this
                // picks the entry that filter kept.
                string hipaaDir = HipaaDirs.FirstOrDefault(x => x.EndsWith(applicationName));
                var key = RootKey.OpenSubKey(hipaaDir);
                _regKeyJson.ClearSettings();
                _regKeyJson.FromRegistryKey(key);
                _regKeyJson.SaveToJsonFile();

                MessageBox.Show("Settings copied to file successfully! " +
                    "Please restart application to use file settings");
                ConfigureRadioBtnsFromRegSource();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Copy to file error");
            }
        }

        /// <summary>
        /// Deletes the JSON file after checking it exists and asking for confirmation, then hands
        /// control back to the registry source.
        /// </summary>
        private void DeleteFileBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (_regKeyJson.FileSettingsExists == false)
                {
                    MessageBox.Show("File settings doesn't exists!");
                    return;
                }

                if (MessageBox.Show($@"Are you sure you want to delete file settings?", "Delete Confirmation",
                        MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                _regKeyJson.DeleteFileSettings();

                MessageBox.Show("File settings deleted successfully! " +
                        "Please restart application to use registry settings");

                // These radios were disabled while the file existed, and
                // ConfigureRadioBtnsFromRegSource does not re-enable them. With initializing
                // false, checking one of them here also runs radioBtnRegSettings_CheckedChanged.
                radioBtnCurrentUserSettings.Enabled = true;
                radioBtnLocalMachineSettings.Enabled = true;
                radioBtnUsersSettings.Enabled = true;

                ConfigureRadioBtnsFromRegSource();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Delete file error");
            }
        }

        /// <summary>
        /// Resolves the source in priority order: file, then current user, then local machine, then
        /// .DEFAULT. The first regSettings key found decides, even if it has no "source" value.
        /// </summary>
        private string GetOrSetSourceFromRegSettings()
        {
            if (_regKeyJson.FileSettingsExists)
                return "file"; 

            string regKey = @"SOFTWARE\HIPAAsuite\regSettings\";
            var regKeyUser = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView).OpenSubKey(regKey, true);
            if (regKeyUser == null)
                regKeyUser = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegView).OpenSubKey(regKey, false);
            if (regKeyUser == null)
                regKeyUser = RegistryKey.OpenBaseKey(RegistryHive.Users, RegView).OpenSubKey(Path.Combine(".DEFAULT", regKey), false);

            if (regKeyUser != null)
            {
                var source = regKeyUser.GetValue("source");
                if (source != null)
                    return source.ToString();
            }

            // If nothing is stored, "local" is written to the current user, so the next start
            // finds an explicit value.
            regKeyUser = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView).CreateSubKey(@"SOFTWARE\HIPAAsuite\regSettings\", true);
            regKeyUser.SetValue("source", "local");
            return "local";
        }
    }
}
