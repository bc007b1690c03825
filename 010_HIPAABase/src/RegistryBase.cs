/*
 * Stores application and license settings either in the Windows registry or, when a JSON settings
 * file exists, in a RegistryKeyJson object that then takes over every read and write. In registry
 * mode each named value is registered once through AddItem. AddItem creates its key under the
 * program's path, writes or reads the value, and caches it in a dictionary; the indexer then reads
 * from that cache and writes through to the registry. The hive comes from a 'source' value under
 * regSettings. Static helpers detect and migrate settings from an older top-level layout, and a
 * shared lock guards the cache.
 */
using System;
using Microsoft.Win32;
using System.Security.Principal;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;
using HIPAAsuiteSettingsManager;
using System.IO;
using HIPAABase.License;

namespace HIPAABase
{
    public class RegistryBase : ILicenseSettingsProvider
    {
        /// <summary>
        /// Single cached instance, replaced by GetInstance whenever a different product name is
        /// requested.
        /// </summary>
        protected static RegistryBase Instance { get; set; }
        /// <summary>
        /// True when settings live at SOFTWARE\&lt;product name without spaces&gt;\ in the chosen
        /// hive rather than under the HIPAAsuite folder. Any exception counts as false.
        /// </summary>
        public static bool IsUsingTopLevelRegistry()
        {
            try
            {
                using (var key = GetRootHive().OpenSubKey("SOFTWARE\\" + Application.ProductName.Replace(" ", "") + "\\", false))
                {
                    return key != null;
                }
            }
            catch { return false; }
        }

        /// <summary>
        /// Reads the 'attempted-migrating' flag that MigrateKeysFromTopLevel writes. CreateSubKey
        /// creates regSettings if it is missing, so this check can itself write to the registry.
        /// </summary>
        public static bool CheckIfUserAttemptedMigrationBefore()
        {
            try
            {
                var adminKey = GetRootHive().CreateSubKey("SOFTWARE\\HIPAAsuite\\regSettings\\", true);
                return adminKey != null && adminKey.GetValue("attempted-migrating")?.ToString() == "true";
            } 
            catch { return false; }
        }

        /// <summary>
        /// Copies every value and subkey from the top-level product key into the HIPAAsuite folder,
        /// deletes the old tree, records the attempt, then restarts the application. Any exception
        /// is swallowed, so a failure before the delete leaves the old tree in place and the
        /// process running.
        /// </summary>
        public static void MigrateKeysFromTopLevel()
        {
            try
            {
                string from = "Software\\" + Application.ProductName.Replace(" ", "") + "\\";
                string to = "Software\\HIPAAsuite\\" + Application.ProductName.Replace(" ", "") + "\\";
                using (var keyFrom = GetRootHive().OpenSubKey(from, true))
                {
                    using (var keyTo = GetRootHive().CreateSubKey(to, true))
                    {
                        // This loop copies the first level and CopySubKeys recurses below it, so
                        // the whole tree is copied before the source is deleted.
                        foreach (var val in keyFrom.GetValueNames())
                        {
                            keyTo.SetValue(val, keyFrom.GetValue(val));
                        }
                        foreach (var subKey in keyFrom.GetSubKeyNames())
                        {
                            using (var keyFromSub = keyFrom.OpenSubKey(subKey))
                            {
                                using (var keyToSub = keyTo.CreateSubKey(subKey))
                                {
                                    foreach (var val in keyFromSub.GetValueNames())
                                    {
                                        keyToSub.SetValue(val, keyFromSub.GetValue(val));
                                    }
                                    CopySubKeys(keyFromSub, keyToSub);
                                }
                            }
                        }
                    }
                }
                // Runs only if every copy step succeeded, since any earlier exception jumps to the
                // outer catch.
                GetRootHive().DeleteSubKeyTree(from);
                try
                {
                    var adminKey = GetRootHive().CreateSubKey("SOFTWARE\\HIPAAsuite\\regSettings\\", true);
                    // If CreateSubKey returns null in the chosen hive, the flag goes to
                    // HKEY_CURRENT_USER so the attempt is still recorded.
                    if (adminKey == null)
                    {
                        adminKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\HIPAAsuite\\regSettings\\", true);
                    }
                    adminKey.SetValue("attempted-migrating", "true");
                }
                catch { }

                // Restart launches a new instance and Exit ends this one. With the top-level key
                // gone, the new instance's constructor picks the HIPAAsuite path.
                Application.Restart();
                Environment.Exit(0);
            }
            catch { }
        }

        /// <summary>
        /// Depth-first recursive copy of every subkey and its values below source. Target subkeys
        /// are created as needed, and existing values are overwritten by SetValue.
        /// </summary>
        private static void CopySubKeys(RegistryKey source, RegistryKey target)
        {
            foreach (var name in source.GetSubKeyNames())
            {
                using (var sourceSub = source.OpenSubKey(name))
                {
                    using (var targetSub = target.CreateSubKey(name))
                    {
                        foreach (var val in sourceSub.GetValueNames())
                        {
                            targetSub.SetValue(val, sourceSub.GetValue(val));
                        }
                        CopySubKeys(sourceSub, targetSub);
                    }
                }
            }
        }

        /// <summary>
        /// Cache of registered items keyed by value name. The registry-mode indexer only accepts
        /// names present here, so every setting must go through AddItem first.
        /// </summary>
        private readonly Dictionary<string, RegistryItem> _dictRegistryPathes = new Dictionary<string, RegistryItem>();
        /// <summary>
        /// Hive chosen once at construction; changing regSettings later does not affect an existing
        /// instance.
        /// </summary>
        protected RegistryKey _currentRootHive;
        /// <summary>
        /// Relative path of the product's key. It ends in a backslash so AddItem can append a
        /// subkey name.
        /// </summary>
        protected string _hiveOfProgram;
        /// <summary>
        /// Static, so one lock is shared by all instances.
        /// </summary>
        private static readonly object _syncObject = new object();
        /// <summary>
        /// When its settings file exists, every indexer, AddItem, UpdateItems and Exists call is
        /// served by this object or skipped, and the registry is not touched.
        /// </summary>
        private readonly RegistryKeyJson _regKeyJson;

        protected RegistryBase()
        {
            // Uses the old top-level layout only while that key still exists. For example, product
            // 'My App' gives Software\MyApp\ or Software\HIPAAsuite\MyApp\.
            _hiveOfProgram = IsUsingTopLevelRegistry()
                ? "Software\\" + Application.ProductName.Replace(" ", "") + "\\"
                : "Software\\HIPAAsuite\\" + Application.ProductName.Replace(" ", "") + "\\";
            _currentRootHive = GetRootHive();
            _regKeyJson = new RegistryKeyJson(Application.ProductName);
            // LicenseKeys and SettingKeys run after this, and with the file present their AddItem
            // calls go to RegistryKeyJson.
            if (_regKeyJson.FileSettingsExists)
                _regKeyJson.LoadFromJsonFile(null);
            LicenseKeys();
            SettingKeys();
        }
        /// <summary>
        /// Same as the parameterless constructor but with an explicit name, which also sets
        /// ProductName. The parameterless constructor leaves ProductName null.
        /// </summary>
        protected RegistryBase(string appName)
        {
            _hiveOfProgram = IsUsingTopLevelRegistry()
                ? "Software\\" + appName.Replace(" ", "") + "\\"
                : "Software\\HIPAAsuite\\" + appName.Replace(" ", "") + "\\";
            _currentRootHive = GetRootHive();
            ProductName = appName;
            _regKeyJson = new RegistryKeyJson(appName);
            if (_regKeyJson.FileSettingsExists)
                _regKeyJson.LoadFromJsonFile(null);
            LicenseKeys();
            SettingKeys();
        }

        /// <summary>
        /// Uses the view native to the process bitness: 64-bit processes see the 64-bit keys and
        /// 32-bit processes the 32-bit ones.
        /// </summary>
        private static RegistryView RegView => Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Registry32;
        public string ProductName { get; private set; }

        /// <summary>
        /// Maps the 'source' setting to a base key: local is HKEY_CURRENT_USER, global is
        /// HKEY_LOCAL_MACHINE, and system is the .DEFAULT user profile. Unknown values or
        /// exceptions fall back to HKEY_CURRENT_USER.
        /// </summary>
        private static RegistryKey GetRootHive()
        {
            try
            {
                var selectedHive = GetSourceFromRegSettings();
                if (selectedHive == "local")
                    return RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView);
                if (selectedHive == "global")
                    return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegView);
                if (selectedHive == "system")
                    return RegistryKey.OpenBaseKey(RegistryHive.Users, RegView).OpenSubKey(".DEFAULT", true);
            }
            catch { }
            return RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView);
        }

        /// <summary>
        /// Looks for regSettings in HKEY_CURRENT_USER, then HKEY_LOCAL_MACHINE, then the .DEFAULT
        /// profile, and returns the 'source' value of the first key found. If no key is found, the
        /// found key has no value, or an exception occurs, it returns 'local'.
        /// </summary>
        private static string GetSourceFromRegSettings()
        {
            try
            {
                var regSettingsPath = "SOFTWARE\\HIPAAsuite\\regSettings\\";
                var key = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegView).OpenSubKey(regSettingsPath, true);
                if (key == null)
                    key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegView).OpenSubKey(regSettingsPath, false);
                if (key == null)
                    key = RegistryKey.OpenBaseKey(RegistryHive.Users, RegView).OpenSubKey(Path.Combine(".DEFAULT",regSettingsPath), false);
                if (key != null)
                { 
                    var value = key.GetValue("source");
                    if (value != null)
                        return value.ToString();
                }
            }
            catch { }
            return "local";

        }

        /// <summary>
        /// True only when the current Windows identity is in the built-in Administrators role;
        /// under UAC a non-elevated process usually gets false. Exceptions give false.
        /// </summary>
        public static bool IsUserAdministrator()
        {


            try
            {

                WindowsIdentity user = WindowsIdentity.GetCurrent();

                WindowsPrincipal principal = new WindowsPrincipal(user);

                return principal.IsInRole(WindowsBuiltInRole.Administrator);

            }

            catch
            {

            }
            return false;

        }
        /// <summary>
        /// Registers the one general setting, CanLoadDataInitially, under the Settings subkey.
        /// </summary>
        private void SettingKeys()
        {
            AddItem(CanLoadDataInitiallyKey, SettingsKey);
        }

        /// <summary>
        /// Builds a new instance on first use or when the name differs, which discards the old
        /// instance and its cache.
        /// </summary>
        public static RegistryBase GetInstance(string productName)
        {
            if(Instance == null || Instance.ProductName != productName)
            {
                Instance = new RegistryBase(productName);
            }
            return Instance;
        }

        public const string CanLoadDataInitiallyKey = "CanLoadDataInitially";
        public const string SettingsKey = "Settings";
        /// <summary>
        /// Registers the fixed set of QLM and Features settings. In registry mode, adding any of
        /// these names again later throws.
        /// </summary>
        private void LicenseKeys()
        {
            AddItem("UseProxyServer", "QLM");
            AddItem("ProxyUser", "QLM");
            AddItem("ProxyDomain", "QLM");
            AddItem("ProxyPass", "QLM");
            AddItem("ProxyHost", "QLM");
            AddItem("ProxyPort", "QLM");
            AddItem("LicenseModel", "QLM");
            AddItem("DaysWV", "QLM");
            AddItem("LastV", "QLM");
            AddItem("LastDTV", "QLM");
            AddItem("Rev", "QLM");
            AddItem("Maintenance", "QLM");
            AddItem("ExchangeLicenseModel", "QLM");
            AddItem("ExchangeDaysWV", "QLM");
            AddItem("ExchangeLastV", "QLM");
            AddItem("ExchangeMaintenance", "QLM");
            AddItem("ExchangeRev", "QLM");
            AddItem("ExchangeLastDTV", "QLM");
            AddItem("CreateImagesFeature", "Features");
            AddItem("CreateFilesFeature", "Features");
            AddItem("DatabaseFeature", "Features");
            AddItem("EdiExchangeFeature", "Features");
            AddItem("ClaimEntryFeature", "Features");
            AddItem("Feature1_001", "Features");
            AddItem("Feature1_002", "Features");
            AddItem("Feature1_004", "Features");
            AddItem("Feature1_008", "Features");
        }
        /// <summary>
        /// Reads come from the cache filled by AddItem or UpdateItems, not from the registry, so
        /// changes made by other processes appear only after UpdateItems. Names that were never
        /// registered throw.
        /// </summary>
        public object this[string key]
        {
            get
            {
                lock (_syncObject)
                {
                    if (_regKeyJson.FileSettingsExists)
                        return _regKeyJson[key];

                    if (_dictRegistryPathes.ContainsKey(key))
                    {
                        return _dictRegistryPathes[key].ValueOfItem;
                    }
                    else throw new Exception("There is no registry value for item " + key);
                }
            }
            set
            {
                lock (_syncObject)
                {
                    if (_regKeyJson.FileSettingsExists)
                    {
                        _regKeyJson[key] = value;
                        return;
                    }

                    if (_dictRegistryPathes.ContainsKey(key))
                    {
                        var tempItem = _dictRegistryPathes[key];
                        tempItem.ValueOfItem = value;
                        _dictRegistryPathes[key] = tempItem;

                        // The stored path already includes the product prefix and is relative to
                        // the chosen hive. CreateSubKey opens it for writing and recreates it if
                        // it was deleted.
                        using (RegistryKey eventSource = _currentRootHive.CreateSubKey(_dictRegistryPathes[key].RegistryPath))
                        {
                            if (eventSource == null)
                                throw new Exception("Can't create key " + key + " in registry");
                            // Setting null deletes the registry value, with no error if it is
                            // already absent, while the cache keeps null.
                            if (value != null)
                                eventSource.SetValue(_dictRegistryPathes[key].ValueName, _dictRegistryPathes[key].ValueOfItem);
                            else
                                eventSource.DeleteValue(_dictRegistryPathes[key].ValueName, false);
                        }
                    }
                    else throw new Exception("There is no registry value for this item " + key);
                }
            }
        }

        /// <summary>
        /// Null becomes an empty string, but through the indexer an unregistered name throws rather
        /// than returning empty.
        /// </summary>
        public string StringValue(string regKey)
        {
            var value = this[regKey];
            if (value != null)
            {
                return value.ToString();
            }
            else return "";
        }
        /// <summary>
        /// Uses bool.TryParse, so only 'true' or 'false' in any letter case count, with surrounding
        /// spaces allowed. Anything else, including '1', gives false.
        /// </summary>
        public bool BooleanValue(string regKey)
        {
            bool output;
            if (bool.TryParse(StringValue(regKey), out output))
                return output;
            else return false;
        }
        /// <summary>
        /// Non-numeric, empty or out-of-range text gives 0; for example, '12abc' gives 0.
        /// </summary>
        public int IntegerValue(string regKey)
        {
            int output;
            if (int.TryParse(StringValue(regKey), out output))
                return output;
            else return 0;
        }

        /// <summary>
        /// Empty or missing values are returned unchanged. Others go through
        /// EncryptionUtil.GetEncryptedString, which returns the decrypted text.
        /// </summary>
        public string GetEncryptedValue(string regName)
        {
            var strText = StringValue(regName);
            return string.IsNullOrEmpty(strText) ? strText : EncryptionUtil.GetEncryptedString(strText);
        }

        /// <summary>
        /// Always stores the PBKDF2 form, so the value reads back through the suffix branch of
        /// GetEncryptedValue.
        /// </summary>
        public void SetEncryptedValue(string regName, string value)
        {
            this[regName] = EncryptionUtil.SetEncryptedString(value);
        }

        /// <summary>
        /// Registers a setting. When valueIn is given it writes that value to the registry;
        /// otherwise it loads the current value, or null if absent, into the cache. The name is
        /// both the dictionary key and the registry value name, so two paths cannot share a name.
        /// </summary>
        public void AddItem(string name, string registryPath, object valueIn = null)
        {
            try
            {
                object value = valueIn;
                lock (_syncObject)
                {
                    if (_regKeyJson.FileSettingsExists)
                    {
                        _regKeyJson.AddItem(name, registryPath, value);
                        return;
                    }


                    // A repeated name throws; in JSON mode duplicates are handled by
                    // RegistryKeyJson instead.
                    if (_dictRegistryPathes.ContainsKey(name))
                        throw new Exception("Registry item with " + name + " name/key and " + registryPath +
                                            " path already exist in collection");

                    var registryPathToCreate = _hiveOfProgram + registryPath;
                    // Opens the key for writing and creates any missing parts of the path.
                    var eventSource = _currentRootHive.CreateSubKey(registryPathToCreate, true);
                    if (eventSource == null)
                        throw new Exception("Can't create key " + registryPathToCreate + " in registry");
                    if (value != null)
                    {
                        eventSource.SetValue(name, value);
                    }
                    else
                    {
                        value = eventSource.GetValue(name);
                    }
                    _dictRegistryPathes.Add(name, new RegistryItem(value, name, registryPathToCreate));
                }
            }
            catch (SecurityException)
            {
                // Registry permission errors become a plain Exception naming the product path.
                throw new Exception("You have no rights on the registry hive " + _hiveOfProgram);
            }
            catch (UnauthorizedAccessException)
            {
                throw new Exception("You have no rights on the registry hive " + _hiveOfProgram);
            }
        }

        /// <summary>
        /// Like AddItem, but valueIn is written only when the registry has no value yet, so it acts
        /// as a default and an existing setting wins. For example, a stored 5 with valueIn 10
        /// caches 5.
        /// </summary>
        public void AddItemWithDefaultValueOnCreation(string name, string registryPath, object valueIn = null)
        {
            try
            {
                object value = valueIn;
                lock (_syncObject)
                {
                    if (_regKeyJson.FileSettingsExists)
                    {
                        _regKeyJson.AddItem(name, registryPath, value);
                        return;
                    }


                    if (_dictRegistryPathes.ContainsKey(name))
                        throw new Exception("Registry item with " + name + " name/key and " + registryPath +
                                            " path already exist in collection");

                    var registryPathToCreate = _hiveOfProgram + registryPath;
                    var eventSource = _currentRootHive.CreateSubKey(registryPathToCreate, true);
                    if (eventSource == null)
                        throw new Exception("Can't create key " + registryPathToCreate + " in registry");
                    if (eventSource.GetValue(name) == null && value != null)
                    {
                        eventSource.SetValue(name, value);
                    }
                    else
                    {
                        value = eventSource.GetValue(name);
                    }
                    _dictRegistryPathes.Add(name, new RegistryItem(value, name, registryPathToCreate));
                }
            }
            catch (SecurityException)
            {
                throw new Exception("You have no rights on the registry hive " + _hiveOfProgram);
            }
            catch (UnauthorizedAccessException)
            {
                throw new Exception("You have no rights on the registry hive " + _hiveOfProgram);
            }
        }

        /// <summary>
        /// Registers each entry with no initial value, using the dictionary key as the name and the
        /// dictionary value as the subkey path. The first duplicate throws and stops the loop,
        /// leaving earlier entries registered.
        /// </summary>
        public void AddItems(Dictionary<string, string> items)
        {
            foreach (var item in items)
            {
                AddItem(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Re-reads every cached value from the registry and does nothing in JSON mode. New values
        /// are gathered in a separate dictionary first, because changing a dictionary while
        /// enumerating it can invalidate the enumerator.
        /// </summary>
        public void UpdateItems()
        {
            try
            {
                if (_regKeyJson.FileSettingsExists)
                    return;

                lock (_syncObject)
                {
                    Dictionary<string, RegistryItem> tempRegstryItems = new Dictionary<string, RegistryItem>();
                    foreach (var item in _dictRegistryPathes)
                    {
                        // CreateSubKey also recreates keys deleted elsewhere, and values that no
                        // longer exist become null in the cache.
                        RegistryKey eventSource = _currentRootHive.CreateSubKey(item.Value.RegistryPath);
                        if (eventSource == null)
                            throw new Exception("Can't create key " + item.Value.RegistryPath + " in registry");
                        var tempItem = item.Value;
                        tempItem.ValueOfItem = eventSource.GetValue(item.Key);
                        tempRegstryItems.Add(item.Key, tempItem);
                    }

                    foreach (var item in tempRegstryItems)
                    {
                        _dictRegistryPathes[item.Key] = item.Value;
                    }
                }
            }
            catch (SecurityException)
            {
                throw new Exception("You have no rights on the registry hive " + _hiveOfProgram);
            }
            catch (UnauthorizedAccessException)
            {
                throw new Exception("You have no rights on the registry hive " + _hiveOfProgram);
            }
        }

        /// <summary>
        /// Checks registration, not whether the registry holds a value; in JSON mode it checks
        /// RegistryKeyJson's Values.
        /// </summary>
        public bool Exists(string regKey)
        {
            if (_regKeyJson.FileSettingsExists)
                return _regKeyJson.Values.ContainsKey(regKey);
            return _dictRegistryPathes.ContainsKey(regKey);
        }
    }
}
