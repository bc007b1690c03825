using System;
using System.Collections.Generic;
using System.IO;
using EDI_Exchange.Classes;

namespace Security.Tests.EdiExchange
{
    /// <summary>
    /// The EDI Exchange settings written through the code's own Registry wrapper, with its folders under one temporary
    /// root; Dispose puts every value back and removes the folders.
    /// </summary>
    public sealed class ExchangeSettings : IDisposable
    {
        private readonly Dictionary<string, object> _saved = new Dictionary<string, object>();

        public ExchangeSettings()
        {
            Root = Path.Combine(Path.GetTempPath(), "issue12-exchange-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
        }

        public string Root { get; }

        public object this[string key]
        {
            set
            {
                if (!_saved.ContainsKey(key))
                    _saved[key] = Registry.GetRegistryWrapper()[key];
                Registry.GetRegistryWrapper()[key] = value;
            }
        }

        /// <summary>Makes a folder under the root and stores it as the setting of that name.</summary>
        public string Folder(string key)
        {
            string folder = Path.Combine(Root, key);
            Directory.CreateDirectory(folder);
            this[key] = folder;
            return folder;
        }

        public void Dispose()
        {
            foreach (var saved in _saved)
                Registry.GetRegistryWrapper()[saved.Key] = saved.Value;
            Directory.Delete(Root, true);
        }
    }
}
