/*
 * Tests the trading partner transfer code against local FTP and SFTP servers. Each test rewrites a
 * partner or drops files into the servers' folders, then either connects with FtpRunner directly
 * or runs FtpScanner.ScanFtpServers and checks the inbox and the server folders afterwards. The
 * server folders sit under the environment's Tag, for example FtpRoot/Tag/out. Settings such as
 * CheckFTP are changed through the environment before a scan, so the scan reads the new value.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using EDI_Exchange.Classes;
using Xunit;

namespace Security.Tests.EdiExchange
{
    /// <summary>
    /// The partner's FTP and SFTP folders on the local servers: the trading partner form's Test Put / Test Get
    /// (connect as the form does, then change to the folder) and the Inbox Manager's Get Files.
    /// </summary>
    public class HostsTransferTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test case, so every test gets its own
        /// environment, and with it its own Tag folders on the servers.
        /// </summary>
        private readonly HostsEnv _env = new HostsEnv();

        public void Dispose() => _env.Dispose();

        /// <summary>
        /// The empty protocol runs plain FTP on port 2121, and "Explicit" passes true to
        /// ConnectToFTP for port 2122; either port string goes through GetCurrentPort first.
        /// </summary>
        [Theory]
        [InlineData("", "2121")]
        [InlineData("Explicit", "2122")]
        public void Ftp_test_put_and_get_reach_the_partner_folders(string protocol, string port)
        {
            // The connection values come from the saved FTP partner, so the stored partner
            // settings are what gets tested.
            var tp = _env.FtpPartner;
            var runner = new FtpRunner { Hostname = tp.RemoteFTP.FTP, Username = tp.RemoteFTP.RemoteUser, Password = tp.RemoteFTP.RemotePassword,
                Port = FtpScanner.GetCurrentPort(port, true, false) };
            var ftp = FtpRunner.GetFtpObject();

            // LastErrorText is the assert's message, so a failed connect shows the FTP library's
            // reason.
            Assert.True(runner.ConnectToFTP(ftp, protocol == "Explicit", false), ftp.LastErrorText);
            Assert.True(ftp.ChangeRemoteDir("/" + tp.RemoteFTP.Put));
            Assert.True(ftp.ChangeRemoteDir("/" + tp.RemoteFTP.Get));
            // A folder under the Tag that was never made must fail, which shows that
            // ChangeRemoteDir reports folders that are not there.
            Assert.False(ftp.ChangeRemoteDir("/" + _env.Tag + "/missing"));
            ftp.Disconnect();
        }

        /// <summary>
        /// The protocol name becomes the two connect flags: SFTP passes (false, false), SFTPPK
        /// passes (true, false) and SFTPUPPK passes (true, true).
        /// </summary>
        [Theory]
        [InlineData("SFTP")]
        [InlineData("SFTPPK")]
        [InlineData("SFTPUPPK")]
        public void Sftp_test_put_opens_the_partner_folder_with_password_or_key(string protocol)
        {
            var tp = _env.SftpPartner;
            var runner = new FtpRunner { Hostname = tp.RemoteFTP.FTP, Username = tp.RemoteFTP.RemoteUser, Password = tp.RemoteFTP.RemotePassword,
                Port = FtpScanner.GetCurrentPort(tp.RemoteFTP.Port, false, false) };
            var sftp = FtpRunner.GetSftpObject();

            Assert.True(runner.ConnectToSftp(sftp, protocol.Contains("PK"), protocol.Contains("UP")), sftp.LastErrorText);
            // The Put folder is joined to the path that RealPath(".") returns for the login, so a
            // relative partner folder opens under it; an empty handle means OpenDir failed.
            string handle = sftp.OpenDir(sftp.RealPath(".", "") + "/" + tp.RemoteFTP.Put);
            Assert.False(string.IsNullOrEmpty(handle), sftp.LastErrorText);
            sftp.CloseHandle(handle);
            sftp.Disconnect();
        }

        [Fact]
        public void Unreachable_ftp_host_gives_the_codes_message()
        {
            var runner = new FtpRunner { Hostname = "127.0.0.1", Username = "ediftp", Password = "ediftp", Port = 2129, TradingPartnerName = "Nobody" };
            bool connected = true;

            // Messages captures what the code logs while the action runs, so the error text can be
            // checked after it.
            string log = HostsEnv.Messages(() => connected = runner.ConnectToFTP(FtpRunner.GetFtpObject(), false, false));

            Assert.False(connected);
            Assert.Contains("Failed to connect to Trading Partner 'Nobody' FTP Server", log);
        }

        [Fact]
        public void Get_files_moves_the_partners_files_from_ftp_and_sftp_into_the_inbox()
        {
            // One file goes into each server's out folder: known text on FTP and a copy of req.270
            // on SFTP, so each inbox copy can be matched exactly.
            File.WriteAllText(Path.Combine(HostsEnv.FtpRoot, _env.Tag, "out", "ftp1.270"), "ISA*from ftp~");
            File.Copy(HostsEnv.Data("req.270"), Path.Combine(HostsEnv.SftpHome, _env.Tag, "out", "sftp1.270"));
            // Turns on the CheckFTP setting that the scan reads before the files are fetched.
            _env.Set("CheckFTP", "1");

            Assert.True(new FtpScanner().ScanFtpServers());

            Assert.Equal("ISA*from ftp~", File.ReadAllText(Path.Combine(_env.Folder("Inbox"), "ftp1.270")));
            Assert.Equal(File.ReadAllText(HostsEnv.Data("req.270")), File.ReadAllText(Path.Combine(_env.Folder("Inbox"), "sftp1.270")));
            // Both out folders must end empty, which shows that Get Files moves the files off the
            // servers rather than copying them.
            Assert.Empty(Directory.GetFiles(Path.Combine(HostsEnv.FtpRoot, _env.Tag, "out")));
            Assert.Empty(Directory.GetFiles(Path.Combine(HostsEnv.SftpHome, _env.Tag, "out")));
        }

        /// <summary>"Move to Folder": the file goes to the archive folder under the partner's root on the server, so the next Get Files finds nothing.</summary>
        [Fact]
        public void Get_files_with_an_archive_folder_moves_the_file_there_on_the_ftp_server()
        {
            // The FTP partner is read again, given an archive folder under the Tag and saved, so
            // the scanner reads the archive setting from the store.
            var tp = HostsEnv.ReadPartner(HostsEnv.FtpPartnerId);
            tp.RemoteFTP.Archive = _env.Tag + "/arc";
            using (var partners = new TradingPartner())
                Assert.True(partners.WriteTradingPartner(tp));
            // The archive folder is made beforehand in the FTP server's root.
            Directory.CreateDirectory(Path.Combine(HostsEnv.FtpRoot, tp.RemoteFTP.Archive));
            File.WriteAllText(Path.Combine(HostsEnv.FtpRoot, _env.Tag, "out", "ftp2.270"), "ISA*from ftp~");
            _env.Set("CheckFTP", "1");

            // Two scans run, and the inbox copy is deleted between them; had the second scan
            // fetched the file again, the last assert would find it in the inbox.
            Assert.True(new FtpScanner().ScanFtpServers());
            File.Delete(Path.Combine(_env.Folder("Inbox"), "ftp2.270"));
            Assert.True(new FtpScanner().ScanFtpServers());

            Assert.True(File.Exists(Path.Combine(HostsEnv.FtpRoot, tp.RemoteFTP.Archive, "ftp2.270")));
            Assert.False(File.Exists(Path.Combine(_env.Folder("Inbox"), "ftp2.270")));
        }

        /// <summary>A partner on explicit FTPS with no port set is reached on port 21, where explicit TLS begins.</summary>
        [Fact]
        public void Get_files_from_an_explicit_ftps_partner_without_a_port_connects_to_port_21()
        {
            // Switching the partner to Explicit with an empty port is the case that should fall
            // back to port 21.
            var tp = HostsEnv.ReadPartner(HostsEnv.FtpPartnerId);
            tp.RemoteFTP.FTPorSFTP = "Explicit";
            tp.RemoteFTP.Port = "";
            using (var partners = new TradingPartner())
                Assert.True(partners.WriteTradingPartner(tp));
            _env.Set("CheckFTP", "1");
            // A plain TCP listener on loopback port 21 records whether the scan opens a connection
            // there; it speaks no FTP, so the scan's result is not asserted.
            var listener = new TcpListener(IPAddress.Loopback, 21);
            listener.Start();
            try
            {
                // The accepted client is closed at once, so the scan's connection is dropped
                // instead of being left open.
                var accepted = listener.AcceptTcpClientAsync();
                accepted.ContinueWith(client => client.Result.Close(), TaskContinuationOptions.OnlyOnRanToCompletion);

                new FtpScanner().ScanFtpServers();

                // A completed accept after the scan returns shows that the scan connected to port
                // 21 during its run.
                Assert.True(accepted.IsCompleted);
            }
            finally
            {
                // Stopping the listener in finally frees port 21 even when the assert fails.
                listener.Stop();
            }
        }

        [Fact]
        public void Get_files_reads_the_get_folder_and_each_folder_of_the_partners_outbox_list()
        {
            var tp = HostsEnv.ReadPartner(HostsEnv.FtpPartnerId);
            // OutboxFolder is a semicolon list holding an empty entry and a trailing semicolon:
            // "Tag/in", "", "Tag/out", "". The blank entries must not stop either named folder
            // from being read.
            tp.RemoteFTP.OutboxFolder = _env.Tag + "/in;;" + _env.Tag + "/out;";
            using (var partners = new TradingPartner())
                Assert.True(partners.WriteTradingPartner(tp));
            // One file goes into each listed folder, and the inbox must receive both of them.
            File.WriteAllText(Path.Combine(HostsEnv.FtpRoot, _env.Tag, "in", "a.270"), "ISA*a~");
            File.WriteAllText(Path.Combine(HostsEnv.FtpRoot, _env.Tag, "out", "b.270"), "ISA*b~");
            _env.Set("CheckFTP", "1");

            Assert.True(new FtpScanner().ScanFtpServers());

            Assert.True(File.Exists(Path.Combine(_env.Folder("Inbox"), "a.270")));
            Assert.True(File.Exists(Path.Combine(_env.Folder("Inbox"), "b.270")));
        }
    }
}
