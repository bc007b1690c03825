// Stand-in for the Chilkat .NET library (not served): Ftp2, an FTP/FTPS client, over FluentFTP.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using FluentFTP;

namespace Chilkat
{
    public class Ftp2
    {
        private FtpClient _client;
        private FtpListItem[] _listing;
        private readonly LastError _error = new LastError();

        public string Hostname { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int Port { get; set; } = 21;
        public bool AuthTls { get; set; }
        public bool Ssl { get; set; }
        public bool AutoFeat { get; set; }
        public bool UseEpsv { get; set; }
        public bool AutoSetUseEpsv { get; set; }
        public bool Passive { get; set; }
        public bool EnableEvents { get; set; }
        public string LastErrorText => _error.Text;

        public event EventHandler<AbortCheckEventArgs> OnAbortCheck;

        public bool IsConnected => _client != null && _client.IsConnected;

        public int NumFilesAndDirs => _error.Run(() => Listing.Length, -1);

        public bool UnlockComponent(string unlockCode)
        {
            return true;
        }

        public bool Connect()
        {
            Disconnect();
            return _error.Run(() =>
            {
                _client = new FtpClient(Hostname, Username, Password, Port);
                _client.Config.EncryptionMode = Ssl ? FtpEncryptionMode.Implicit
                    : AuthTls ? FtpEncryptionMode.Explicit : FtpEncryptionMode.None;
                // The server's certificate is taken as it is, trusted or not.
                _client.Config.ValidateAnyCertificate = true;
                _client.Connect();
                return true;
            }, false);
        }

        public bool Disconnect()
        {
            _listing = null;
            if (_client == null)
                return true;
            var ok = _error.Run(() => { _client.Disconnect(); return true; }, false);
            _client.Dispose();
            _client = null;
            return ok;
        }

        public bool ChangeRemoteDir(string dir)
        {
            _listing = null;
            return _error.Run(() => { Client.SetWorkingDirectory(dir); return true; }, false);
        }

        /// <summary>Downloads the files of the current remote directory that match the pattern; returns their count, -1 on error.</summary>
        public int MGetFiles(string pattern, string localDir)
        {
            // "*.*" stands for every file, as on Windows.
            var regex = new Regex("^" + (pattern == "*.*" ? ".*" : Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".")) + "$",
                RegexOptions.IgnoreCase);
            return _error.Run(() =>
            {
                _listing = null;
                int count = 0;
                foreach (var item in Listing.Where(i => i.Type == FtpObjectType.File && regex.IsMatch(i.Name)))
                {
                    // The abort check is raised once before each file, not every HeartbeatMs
                    // during a transfer as in Chilkat, so one large download cannot be stopped
                    // midway.
                    if (_error.Aborted(this, OnAbortCheck, EnableEvents))
                        return -1;
                    if (Client.DownloadFile(Path.Combine(localDir, item.Name), item.Name) != FtpStatus.Success)
                        throw new IOException("Download of " + item.Name + " failed.");
                    count++;
                }
                return count;
            }, -1);
        }

        public string GetFilename(int index)
        {
            return _error.Run(() => Listing[index].Name, null);
        }

        public bool GetIsDirectory(int index)
        {
            return _error.Run(() => Listing[index].Type == FtpObjectType.Directory, false);
        }

        public bool DeleteRemoteFile(string fileName)
        {
            return _error.Run(() => { Client.DeleteFile(fileName); return true; }, false);
        }

        public bool RenameRemoteFile(string existingName, string newName)
        {
            return _error.Run(() => { Client.Rename(existingName, newName); return true; }, false);
        }

        public bool PutFile(string localPath, string remotePath)
        {
            return _error.Run(() =>
            {
                if (Client.UploadFile(localPath, remotePath) != FtpStatus.Success)
                    throw new IOException("Upload of " + localPath + " failed.");
                return true;
            }, false);
        }

        /// <summary>The connected client, its data connections set from Passive and UseEpsv.</summary>
        private FtpClient Client
        {
            get
            {
                if (!IsConnected)
                    throw new InvalidOperationException("Not connected to an FTP server.");
                _client.Config.DataConnectionType = !Passive ? FtpDataConnectionType.PORT
                    : UseEpsv || AutoSetUseEpsv ? FtpDataConnectionType.AutoPassive : FtpDataConnectionType.PASV;
                return _client;
            }
        }

        private FtpListItem[] Listing => _listing ?? (_listing = Client.GetListing());
    }
}
