// Stand-in for the Chilkat .NET library (not served): SFtp, an SFTP client, over SSH.NET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Renci.SshNet;

namespace Chilkat
{
    public class SFtp
    {
        private readonly LastError _error = new LastError();
        private readonly Dictionary<string, object> _handles = new Dictionary<string, object>();
        private string _host;
        private int _port;
        private SftpClient _client;
        private int _lastHandle;

        public bool EnableEvents { get; set; }
        public bool VerboseLogging { get; set; }
        public int ConnectTimeoutMs { get; set; } = 30000;
        public int IdleTimeoutMs { get; set; }

        public string LastErrorText => _error.Text;

        public event EventHandler<AbortCheckEventArgs> OnAbortCheck;

        public bool IsConnected => _client != null ? _client.IsConnected : _host != null;

        public bool UnlockComponent(string unlockCode)
        {
            return true;
        }

        /// <summary>Reaches the SSH server; the session itself opens on authentication.</summary>
        public bool Connect(string hostname, int port)
        {
            Disconnect();
            return _error.Run(() =>
            {
                // Only opens and closes a TCP socket to test that the host can be reached.
                // Chilkat's Connect already performs the SSH handshake, which this stub leaves to
                // the Authenticate methods.
                using (var tcp = new TcpClient())
                {
                    if (!tcp.ConnectAsync(hostname, port).Wait(ConnectTimeoutMs))
                        throw new TimeoutException("Connecting to " + hostname + ":" + port + " timed out.");
                }
                _host = hostname;
                _port = port;
                return true;
            }, false);
        }

        public bool AuthenticatePw(string username, string password)
        {
            return Authenticate(username, new PasswordAuthenticationMethod(username, password));
        }

        public bool AuthenticatePk(string username, SshKey key)
        {
            return Authenticate(username, new PrivateKeyAuthenticationMethod(username, key.Key));
        }

        public bool AuthenticatePwPk(string username, string password, SshKey key)
        {
            return Authenticate(username, new PasswordAuthenticationMethod(username, password),
                new PrivateKeyAuthenticationMethod(username, key.Key));
        }

        /// <summary>The SFTP subsystem starts with the authenticated session.</summary>
        public bool InitializeSftp()
        {
            return _error.Run(() => Client != null, false);
        }

        public string RealPath(string originalPath, string composeWith)
        {
            // composeWith is ignored here, while Chilkat composes it with originalPath before
            // resolving.
            return _error.Run(() => Client.Get(originalPath).FullName, null);
        }

        /// <summary>Reads the directory's entries (without "." and "..") and returns a handle to them.</summary>
        public string OpenDir(string path)
        {
            return _error.Run(() => AddHandle(new SFtpDir(Client.ListDirectory(path)
                .Where(f => f.Name != "." && f.Name != "..")
                .Select(f => new SFtpFile(f.Name, f.IsRegularFile)).ToList())), null);
        }

        public SFtpDir ReadDir(string handle)
        {
            return _error.Run(() => (SFtpDir)_handles[handle], null);
        }

        public string OpenFile(string path, string access, string createDisposition)
        {
            // Every createDisposition other than "createNew" opens or creates without truncating,
            // whereas Chilkat also takes values such as "createTruncate", "openExisting" and
            // "appendOrCreate", each with its own meaning. Any access other than writeOnly or
            // readOnly gives read-write.
            return _error.Run(() => AddHandle(Client.Open(path,
                createDisposition == "createNew" ? FileMode.CreateNew : FileMode.OpenOrCreate,
                access == "writeOnly" ? FileAccess.Write : access == "readOnly" ? FileAccess.Read : FileAccess.ReadWrite)), null);
        }

        public bool UploadFile(string handle, string localPath)
        {
            return _error.Run(() =>
            {
                if (_error.Aborted(this, OnAbortCheck, EnableEvents))
                    return false;
                using (var local = File.OpenRead(localPath))
                    local.CopyTo((Stream)_handles[handle]);
                return true;
            }, false);
        }

        public bool DownloadFileByName(string remotePath, string localPath)
        {
            return _error.Run(() =>
            {
                if (_error.Aborted(this, OnAbortCheck, EnableEvents))
                    return false;
                using (var local = File.Create(localPath))
                    Client.DownloadFile(remotePath, local);
                return true;
            }, false);
        }

        public bool RenameFileOrDir(string oldPath, string newPath)
        {
            return _error.Run(() => { Client.RenameFile(oldPath, newPath); return true; }, false);
        }

        public bool RemoveFile(string path)
        {
            return _error.Run(() => { Client.DeleteFile(path); return true; }, false);
        }

        public bool CloseHandle(string handle)
        {
            return _error.Run(() =>
            {
                (_handles[handle] as IDisposable)?.Dispose();
                return _handles.Remove(handle);
            }, false);
        }

        public void Disconnect()
        {
            // The open handles end with the session.
            _handles.Clear();
            _client?.Dispose();
            _client = null;
            _host = null;
        }

        private SftpClient Client => _client ?? throw new InvalidOperationException("Not authenticated to an SSH server.");

        private bool Authenticate(string username, params AuthenticationMethod[] methods)
        {
            return _error.Run(() =>
            {
                if (_host == null)
                    throw new InvalidOperationException("Not connected to an SSH server.");
                var info = new ConnectionInfo(_host, _port, username, methods);
                if (ConnectTimeoutMs > 0)
                    info.Timeout = TimeSpan.FromMilliseconds(ConnectTimeoutMs);
                var client = new SftpClient(info);
                if (IdleTimeoutMs > 0)
                    client.OperationTimeout = TimeSpan.FromMilliseconds(IdleTimeoutMs);
                try
                {
                    client.Connect();
                }
                catch
                {
                    client.Dispose();
                    throw;
                }
                _client = client;
                return true;
            }, false);
        }

        private string AddHandle(object target)
        {
            var handle = (++_lastHandle).ToString();
            _handles[handle] = target;
            return handle;
        }
    }
}
