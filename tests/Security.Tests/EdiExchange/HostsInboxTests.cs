using System;
using System.Data;
using System.IO;
using System.Linq;
using EDI_Exchange.Classes;
using EDI_Exchange.Classes.BouncyCastlePGP;
using Xunit;
using Exchange = EDI_Exchange.Classes.EdiExchange;

namespace Security.Tests.EdiExchange
{
    /// <summary>
    /// The PGP settings both ways (GnuPG through gpg, BouncyCastle over the exported keyrings), the Inbox Manager's
    /// Process Inbox with an encrypted file, mail to the staff, and the list of trading partners.
    /// </summary>
    public class HostsInboxTests : IDisposable
    {
        private readonly HostsEnv _env = new HostsEnv();

        public void Dispose() => _env.Dispose();

        /// <summary>Encrypts for ourselves with one PGP setting and decrypts with the other.</summary>
        [Theory]
        [InlineData("Yes", "No")]
        [InlineData("No", "Yes")]
        public void A_file_encrypted_by_one_pgp_setting_is_decrypted_by_the_other(string encryptWithGnuPG, string decryptWithGnuPG)
        {
            string file = Path.Combine(_env.Folder("Outbox"), "round.270");
            File.Copy(HostsEnv.Data("req.270"), file);
            _env.Set("UseGnuPG", encryptWithGnuPG);

            Assert.True(Encryption.EncryptAndSign("us@edi.test", file, out string encrypted));

            _env.Set("UseGnuPG", decryptWithGnuPG);
            Assert.True(Encryption.Decrypt(encrypted, _env.Folder("Inbox"), out string decrypted));
            Assert.Equal(File.ReadAllText(HostsEnv.Data("req.270")), File.ReadAllText(decrypted));
        }

        [Fact]
        public void A_wrong_passphrase_gives_the_codes_message()
        {
            string encrypted = Path.Combine(_env.Folder("Inbox"), "wrong.270.pgp");
            PgpEncrypt.EncryptAndSign(Path.Combine(HostsEnv.GnuPGHome, "pub.gpg"), Path.Combine(HostsEnv.GnuPGHome, "sec-tp.gpg"), "tp@edi.test", "edi-tp",
                "us@edi.test", encrypted, HostsEnv.Data("req.270"));
            _env.Reg.SetEncryptedValue("PassPhrase", "not-edi-us");
            bool decrypted = true;

            string log = HostsEnv.Messages(() => decrypted = Encryption.Decrypt(encrypted, _env.Folder("Inbox"), out _));

            Assert.False(decrypted);
            Assert.Contains("Please enter a valid passphrase.", log);
            Assert.False(File.Exists(Path.Combine(_env.Folder("Inbox"), "wrong.270")));
        }

        [Fact]
        public void Process_inbox_decrypts_sorts_and_mails_the_staff()
        {
            PgpEncrypt.EncryptAndSign(Path.Combine(HostsEnv.GnuPGHome, "pub.gpg"), Path.Combine(HostsEnv.GnuPGHome, "sec-tp.gpg"), "tp@edi.test", "edi-tp",
                "us@edi.test", Path.Combine(_env.Folder("Inbox"), "req.270.pgp"), HostsEnv.Data("req.270"));

            new FileProcessor().ScanInbox();

            // the partner lookup is behind the licence gate, so the sender counts as unknown and the file is suspended
            Assert.Equal(File.ReadAllText(HostsEnv.Data("req.270")), File.ReadAllText(Path.Combine(_env.Folder("Suspense"), "270", "req.270")));
            Assert.True(File.Exists(Path.Combine(_env.Folder("Crypt"), "req.270.pgp")));
            Assert.Empty(Directory.GetFiles(_env.Folder("Inbox")));
            Assert.Contains(_env.Mails(), m => m.Contains("Rejected File req.270"));
        }

        /// <summary>
        /// The mail of the exchange setup's test (FrmTestMail sends it through the same mail settings; its
        /// background worker's end reaches the form only while the test thread made the first control, so the
        /// form is tried by hand) and of the inbox runs.
        /// </summary>
        [Fact]
        public void Test_mail_reaches_the_smtp_host()
        {
            Assert.True(MailExchange.SendMail("Testing Email Notification " + _env.Tag, "EDI Exchange test", null));

            string mail = _env.Mails().Single();
            Assert.Contains("From: exchange@edi.test", mail);
            Assert.Contains("Testing Email Notification " + _env.Tag, mail);
        }

        [Fact]
        public void The_jobs_read_the_exchange_setup_and_stay_behind_the_licence()
        {
            bool licensed = true;

            string log = HostsEnv.Messages(() => licensed = Exchange.CheckEdiExchange(true));

            Assert.Equal(_env.Folder("Inbox"), Exchange.GetInboxDir());
            Assert.Equal(_env.Folder("Processed"), Exchange.GetProcessedFileDir());
            Assert.True(Exchange.EdiExchangeInitialized());
            Assert.False(Exchange.EdiExchangeIsUsed);
            Assert.False(licensed);
            Assert.Contains("License for EDI Exchange is not valid!", log);
        }

        /// <summary>The readers of columns without the table's key: a partner's name and the errors of a payload.</summary>
        [Fact]
        public void A_partners_name_and_a_payloads_errors_are_read_by_their_columns()
        {
            Exchange.WriteProcessingInTransLogWithErrors(_env.Tag, "Sender", "Unknown sender", HostsEnv.FtpPartnerId, "err.270");
            var sql = new SqlToArrayExchange();
            try
            {
                Assert.Equal(_env.FtpPartner.Name, sql.ReadTradingPartnerNameNormalCaseSQL(HostsEnv.FtpPartnerId));
                Assert.True(sql.ReadTransLogErrors(_env.Tag, out string code, out string message));
                Assert.Equal("Sender|Unknown sender", code + "|" + message);
            }
            finally
            {
                sql.CloseConnection();
            }
        }

        [Fact]
        public void The_partner_form_lists_the_saved_partners()
        {
            var sql = new SqlToArrayExchange();
            var ids = sql.ListTradingPartner().Rows.Cast<DataRow>().Select(row => row["TradingPartnerID"].ToString()).ToList();
            sql.CloseConnection();

            Assert.Contains(HostsEnv.FtpPartnerId, ids);
            Assert.Contains(HostsEnv.SftpPartnerId, ids);
        }
    }
}
