/*
 * Each test gets its own HostsEnv, whose folders, remote directories under the env's Tag and send
 * log rows the assertions read. Outgoing puts a copy of the sample file into the Outbox, and Send
 * passes that path with the sample's text to the sender. A test adjusts the TradingPartnerUtility
 * it read before sending, so only that object carries the changed method, encryption or folder.
 * The last test then feeds a 999 to the parser, so the send log row the first send made can be
 * checked for the acknowledgement.
 */
using System;
using System.IO;
using EDI_Exchange.Classes;
using EDI_Exchange.Classes.BouncyCastlePGP;
using HIPAAUtilities;
using Xunit;

namespace Security.Tests.EdiExchange
{
    /// <summary>
    /// Sending a file to a partner as 002 sends its responses (SendFile.SendFileResponse with the partner): by
    /// Outbox, FTP and SFTP, encrypted when the partner asks for PGP, archived and written to the send log; and a
    /// received 999 for it updating the send log through the 999 Master's AckMaster.
    /// </summary>
    public class HostsSendTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test has a fresh environment, ended
        /// by Dispose.
        /// </summary>
        private readonly HostsEnv _env = new HostsEnv();

        public void Dispose() => _env.Dispose();

        /// <summary>
        /// File.Copy throws if the target exists, so each test passes a name of its own.
        /// </summary>
        private string Outgoing(string name)
        {
            string path = Path.Combine(_env.Folder("Outbox"), name);
            File.Copy(HostsEnv.Data("sent.270"), path);
            return path;
        }

        /// <summary>
        /// The text passed by ref is the sample's content, the same content as the file at path.
        /// </summary>
        private static bool Send(TradingPartnerUtility tp, string path)
        {
            string text = File.ReadAllText(HostsEnv.Data("sent.270"));
            return SendFile.SendFileResponse(tp, "270", path, ref text);
        }

        [Fact]
        public void Send_by_ftp_with_pgp_puts_the_encrypted_file_archives_it_and_logs_it()
        {
            var tp = HostsEnv.ReadPartner(HostsEnv.FtpPartnerId);
            // Set on the object only, so PGP applies to this send without changing the partner
            // read by other tests.
            tp.Encryption.PGPorEncryption = "PGP";
            string path = Outgoing("sent.270");

            Assert.True(Send(tp, path));

            // Encryption adds ".pgp" to the name, and the FTP partner's folder for 270 is Tag/in
            // under the FTP root.
            string put = Path.Combine(HostsEnv.FtpRoot, _env.Tag, "in", "sent.270.pgp");
            string plain = Path.Combine(_env.Root, "partner.270");
            // The file was encrypted for the partner, so its secret keyring and passphrase read it
            // back.
            PgpDecrypt.DecryptFile(put, Path.Combine(HostsEnv.GnuPGHome, "sec-tp.gpg"), Path.Combine(HostsEnv.GnuPGHome, "pub.gpg"), "edi-tp", plain);
            Assert.Equal(File.ReadAllText(HostsEnv.Data("sent.270")), File.ReadAllText(plain));
            // After the send the Outbox copy is gone, the encrypted file is archived and the plain
            // file is kept under Outbox/UnEnCrypted.
            Assert.False(File.Exists(path));
            Assert.True(File.Exists(Path.Combine(_env.Folder("OutboxArchive"), "sent.270.pgp")));
            Assert.True(File.Exists(Path.Combine(_env.Folder("Outbox"), "UnEnCrypted", "sent.270")));
            var row = HostsEnv.SendLogRow("sent.270");
            Assert.NotNull(row);
            Assert.Equal(HostsEnv.FtpPartnerId, row["TRADING_PARTNER"]);
            Assert.Equal("913131", row["GROUP_CTRL_NO"]);
        }

        [Fact]
        public void Send_by_sftp_puts_the_file_into_the_partners_folder_for_its_type()
        {
            var tp = HostsEnv.ReadPartner(HostsEnv.SftpPartnerId);
            // Entries are split by ';' and each maps types to a folder by '|': 835 and 837 go to
            // Tag/out, 270 to Tag/in, so a 270 must land in Tag/in.
            tp.RemoteFTP.InboxFolder = "835;837|" + _env.Tag + "/out;270|" + _env.Tag + "/in;";
            string path = Outgoing("sftp.270");

            Assert.True(Send(tp, path));

            // Without PGP the file arrives under its own name and unchanged.
            Assert.Equal(File.ReadAllText(HostsEnv.Data("sent.270")), File.ReadAllText(Path.Combine(HostsEnv.SftpHome, _env.Tag, "in", "sftp.270")));
            Assert.True(File.Exists(Path.Combine(_env.Folder("OutboxArchive"), "sftp.270")));
            Assert.NotNull(HostsEnv.SendLogRow("sftp.270"));
        }

        [Fact]
        public void Send_by_outbox_leaves_the_file_there_and_logs_it()
        {
            var tp = HostsEnv.ReadPartner(HostsEnv.FtpPartnerId);
            // With Outbox nothing is put on the FTP host and the file stays where it is.
            tp.SendMethod = "Outbox";
            string path = Outgoing("outbox.270");

            Assert.True(Send(tp, path));

            Assert.True(File.Exists(path));
            Assert.Empty(Directory.GetFiles(Path.Combine(HostsEnv.FtpRoot, _env.Tag, "in")));
            Assert.NotNull(HostsEnv.SendLogRow("outbox.270"));
        }

        [Theory]
        [InlineData("Outbox", "", true)]
        [InlineData("FTP", "", false)]
        [InlineData("MIME", "127.0.0.1", false)]
        [InlineData("SOAP", "127.0.0.1", false)]
        public void The_partners_send_method_decides_whether_the_file_goes_out(string sendMethod, string host, bool sent)
        {
            // Send_File alone decides by the method: Outbox reports success, and FTP with no host
            // or MIME and SOAP to the local address report failure, while the file stays put and
            // the FTP folder stays empty in every case.
            var tp = HostsEnv.ReadPartner(HostsEnv.FtpPartnerId);
            tp.SendMethod = sendMethod;
            tp.RemoteFTP.FTP = host;
            string path = Outgoing("method.270");

            Assert.Equal(sent, SendFile.Send_File(tp, path, "270"));

            Assert.True(File.Exists(path));
            Assert.Empty(Directory.GetFiles(Path.Combine(HostsEnv.FtpRoot, _env.Tag, "in")));
        }

        [Fact]
        public void A_received_999_updates_the_send_log_of_the_file_it_acknowledges()
        {
            // This send makes the send log row that the 999 below acknowledges.
            Assert.True(Send(HostsEnv.ReadPartner(HostsEnv.FtpPartnerId), Outgoing("acked.270")));
            string ack = Path.Combine(_env.Folder("Inbox"), "ack.999");
            File.Copy(HostsEnv.Data("ack.999"), ack);
            var sql = new SqlToArrayExchange();
            var parser = new FileParser();
            // The exchange runs in the Responder, where the 999 Master's classes are not stand-alone (a 999 Master test may have set it).
            HIPAA999Master.Program.IsStandAloneApp = false;

            // The partner lookup of the inbox run is behind the licence gate; what follows it once it passes:
            Assert.True(parser.AnalyzeFile(sql, ack, "ack.999", false, () => false, _ => { }));
            Assert.True(parser.Is999File);
            // AckFinish writes the acknowledgement into the send log row of the acknowledged file.
            Assert.True(parser.AckFinish(sql));
            sql.CloseConnection();

            var row = HostsEnv.SendLogRow("acked.270");
            Assert.Equal("ack.999", row["ACK_Filename"]);
            // "A" is the group code the sample 999 carries for the sent file.
            Assert.Equal("A", row["ACK_GroupCodes"]);
        }
    }
}
