// Stand-in for the Chilkat .NET library (not served): SshKey, a private key for SSH authentication, over SSH.NET.
using System;
using System.IO;
using System.Text;
using Renci.SshNet;

namespace Chilkat
{
    public class SshKey : IDisposable
    {
        private readonly LastError _error = new LastError();

        public string Password { get; set; }

        public string LastErrorText => _error.Text;

        internal PrivateKeyFile Key { get; private set; }

        /// <summary>The text of the file, or null when it cannot be read.</summary>
        public string LoadText(string path)
        {
            return _error.Run(() => File.ReadAllText(path), null);
        }

        /// <summary>Reads an OpenSSH/PEM private key text, decrypting it with Password.</summary>
        public bool FromOpenSshPrivateKey(string keyText)
        {
            return _error.Run(() =>
            {
                Dispose();
                Key = new PrivateKeyFile(new MemoryStream(Encoding.ASCII.GetBytes(keyText)), string.IsNullOrEmpty(Password) ? null : Password);
                return true;
            }, false);
        }

        public void Dispose()
        {
            Key?.Dispose();
            Key = null;
        }
    }
}
