/*
 * Keeps settings as RegistryItem entries in Values, keyed by value name. Entries come from the
 * JSON file, from a registry key, or from AddItem and the indexer. They are written back as one
 * JSON object holding a nested object per registry path. Setting through the indexer, or calling
 * AddItem with a non-null value, rewrites the whole file. LoadFromJsonFile, ClearSettings and
 * FromRegistryKey change memory only, and DeleteFileSettings clears both memory and file. Entries
 * are keyed by name alone, so the same value name under two paths shares one entry and the last
 * one read wins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HIPAAsuiteSettingsManager
{
    /// <summary>
    /// The settings of one product kept in a JSON file beside the program instead of the
    /// registry. While the file exists every read and write goes to it.
    /// </summary>
    public class RegistryKeyJson
    {
        private readonly string _filePath;

        public RegistryKeyJson(string productName)
        {
            // Spaces are removed from the product name, so "My Product" gives
            // MyProduct.settings.json in the program's base directory.
            _filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, productName.Replace(" ", "") + ".settings.json");
        }

        public Dictionary<string, RegistryItem> Values { get; } = new Dictionary<string, RegistryItem>();

        public bool FileSettingsExists => File.Exists(_filePath);

        public object this[string key]
        {
            get { return Values.TryGetValue(key, out var item) ? item.ValueOfItem : null; }
            set
            {
                // An existing key keeps its path; a new key gets path "", so it is saved in the
                // section with an empty name.
                var path = Values.TryGetValue(key, out var item) ? item.RegistryPath : "";
                Values[key] = new RegistryItem(value, key, path);
                SaveToJsonFile();
            }
        }

        public void AddItem(string name, string registryPath, object value)
        {
            // A null value never replaces an existing entry; for a new name it adds an entry whose
            // value is null and does not write the file.
            if (Values.TryGetValue(name, out var item) && value == null)
                return;
            Values[name] = new RegistryItem(value ?? item.ValueOfItem, name, registryPath);
            if (value != null)
                SaveToJsonFile();
        }

        public void LoadFromJsonFile(string path = null)
        {
            Values.Clear();
            var file = JObject.Parse(File.ReadAllText(path ?? _filePath));
            foreach (var section in file.Properties())
            {
                foreach (var setting in ((JObject)section.Value).Properties())
                {
                    // Plain JSON values are unwrapped to their .NET value, while arrays and nested
                    // objects stay as JToken.
                    var value = setting.Value is JValue jValue ? jValue.Value : setting.Value;
                    Values[setting.Name] = new RegistryItem(value, setting.Name, section.Name);
                }
            }
        }

        public void SaveToJsonFile()
        {
            var file = new JObject();
            // A null path falls into the same "" section as an empty one.
            foreach (var section in Values.Values.GroupBy(x => x.RegistryPath ?? ""))
            {
                file[section.Key] = new JObject(section.Select(x =>
                    new JProperty(x.ValueName, x.ValueOfItem == null ? JValue.CreateNull() : JToken.FromObject(x.ValueOfItem))));
            }
            File.WriteAllText(_filePath, file.ToString(Formatting.Indented));
        }

        public void ClearSettings()
        {
            Values.Clear();
        }

        /// <summary>
        /// Reads every value under the key and its sub-keys; the path of each is kept relative to
        /// the key.
        /// </summary>
        public void FromRegistryKey(RegistryKey key, string path = "")
        {
            foreach (var name in key.GetValueNames())
                Values[name] = new RegistryItem(key.GetValue(name), name, path);
            foreach (var subKeyName in key.GetSubKeyNames())
            {
                // Each sub-key extends the path with a backslash: sub-key Inner under sub-key Sub
                // is stored with path Sub\Inner.
                using (var subKey = key.OpenSubKey(subKeyName))
                    FromRegistryKey(subKey, path == "" ? subKeyName : path + "\\" + subKeyName);
            }
        }

        public void DeleteFileSettings()
        {
            File.Delete(_filePath);
            Values.Clear();
        }
    }
}
