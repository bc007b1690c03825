using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using EDI_Exchange.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using Security.Tests.Database;
using Registry = EDI_Exchange.Classes.Registry;

namespace Security.Tests.EdiExchange
{
    /// <summary>
    /// What the tests against the local hosts share (README, EDI Exchange hosts): the start just behind the
    /// licence gate, the exchange folders and settings written through the code's Registry, the exchange tables,
    /// two trading partners saved through the code (one on the FTP server, one on the SFTP server), each with its
    /// own folders on its server; Dispose removes all of it and puts the settings back.
    /// </summary>
    public sealed class HostsEnv : IDisposable
    {
        public const string FtpRoot = "/srv/edi/ftp";
        public const string SftpHome = "/home/edisftp";
        public const string MailDir = "/srv/edi/mail/new";
        public const string GnuPGHome = "/srv/edi/gnupg";
        public const string FtpPartnerId = "HOSTINGFTP";
        public const string SftpPartnerId = "HOSTINGSFTP";
        private static readonly string[][] Tables = { new[] { "TradingPartner", "TradingPartner" }, new[] { "TRANS_LOG", "TransLog" },
            new[] { "TRANS_LOG_ERRORS", "TransLogErrors" }, new[] { "SEND_LOG", "SendLog" } };
        private readonly ExchangeSettings _settings = new ExchangeSettings();
        private readonly MariaDbSettings _db;
        private readonly string _gnupgHome;

        public HostsEnv()
        {
            LogUtil.FormIsVisible = false;
            Reg = Registry.GetRegistryWrapper();
            // the tables may be other runs' too: only those made here are dropped, only this run's rows removed
            string[][] missing = ExchangeSettings.MissingTables(Tables);
            _db = new MariaDbSettings(missing.Select(table => table[0]).ToArray());
            _db.CreateTables(missing.Select(table => table[1]).ToArray()).CloseConnection();
            _settings.License();
            Tag = "hosting-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            foreach (string folder in new[] { "Inbox", "Outbox", "Processed", "Crypt", "Suspense" })
                _settings.Folder(folder);
            Set("EdiExchangeChecked", "True");
            Set("RootDir", Root);
            Set("SearchForAnotherProgram", "False");
            Set("MailSMTP", "127.0.0.1");
            Set("MailPort", "2525");
            Set("MailSender", "exchange@edi.test");
            Set("UseSSL", "False");
            Set("SMTPLogon", "False");
            Set("SendMessage", "yes");
            Set("EmailRecipients", new[] { Staff });
            Set("UseGnuPG", "Yes");
            Set("GnuPGExe", "/usr/bin/gpg");
            Set("PubKey", "us@edi.test");
            Set("PubRing", Path.Combine(GnuPGHome, "pub.gpg"));
            Set("PriRing", Path.Combine(GnuPGHome, "sec-us.gpg"));
            Set("KeepCopy", "Yes");
            Set("PrivatKeyFile", "/srv/edi/sftp_key");
            Set("SFTP_PassPhrase", "edikey");
            Set("PassPhrase", null);
            Reg.SetEncryptedValue("PassPhrase", "edi-us");
            _gnupgHome = Environment.GetEnvironmentVariable("GNUPGHOME");
            Environment.SetEnvironmentVariable("GNUPGHOME", GnuPGHome);
            DeleteRows();

            FtpPartner = Partner(FtpPartnerId, "127.0.0.1", "2121", "ediftp", "ediftp", "");
            SftpPartner = Partner(SftpPartnerId, "127.0.0.1", "2222", "edisftp", "edisftp", "SFTP");
            Directory.CreateDirectory(Path.Combine(FtpRoot, Tag, "in"));
            Directory.CreateDirectory(Path.Combine(FtpRoot, Tag, "out"));
            Directory.CreateDirectory(Path.Combine(SftpHome, Tag, "in"));
            Directory.CreateDirectory(Path.Combine(SftpHome, Tag, "out"));
            Process.Start("chown", "-R edisftp " + Path.Combine(SftpHome, Tag)).WaitForExit();
        }

        public Registry Reg { get; }
        public string Tag { get; }
        public string Root => _settings.Root;
        public string Staff => Tag + "@edi.test";
        public TradingPartnerUtility FtpPartner { get; }
        public TradingPartnerUtility SftpPartner { get; }

        public string Folder(string name) => Path.Combine(Root, name);

        public static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EdiExchange", "Data", name);

        /// <summary>A partner of the given server, saved through the code as the trading partner form saves it.</summary>
        private TradingPartnerUtility Partner(string id, string host, string port, string user, string password, string protocol)
        {
            var tp = new TradingPartnerUtility
            {
                TradingPartnerId = id,
                Name = id + " " + Tag,
                SendMethod = "FTP",
                Status = "Test only",
                Email = ""
            };
            tp.EdiIdentification.ReceiverID = id;
            tp.EdiIdentification.ReceiverIDQualifier = "ZZ";
            tp.EdiIdentification.ReceiverAppCode = id;
            tp.RemoteFTP.FTP = host;
            tp.RemoteFTP.Port = port;
            tp.RemoteFTP.RemoteUser = user;
            tp.RemoteFTP.RemotePassword = password;
            tp.RemoteFTP.FTPorSFTP = protocol;
            tp.RemoteFTP.Put = Tag + "/in";
            tp.RemoteFTP.Get = Tag + "/out";
            tp.Encryption.PGPorEncryption = "";
            tp.Encryption.Certificate = "tp@edi.test";
            using (var partners = new TradingPartner())
            {
                if (!partners.WriteTradingPartner(tp))
                    throw new InvalidOperationException("Trading partner " + id + " was not saved");
            }
            return tp;
        }

        /// <summary>The partners as the Get Files scan reads them (the lookup by id is behind the licence gate).</summary>
        public static TradingPartnerUtility ReadPartner(string id)
        {
            var sql = new SqlToArrayExchange();
            try
            {
                return sql.ReadTradingPartnerFromQuery("SELECT * FROM TradingPartner WHERE TradingPartnerID = '" + id + "'")[id];
            }
            finally
            {
                sql.CloseConnection();
            }
        }

        /// <summary>
        /// What a job writes to the log, as the Inbox Manager's results window collects it (the code keeps the
        /// collected lines only while a window is up); no message box comes up meanwhile.
        /// </summary>
        public static string Messages(Action job)
        {
            LogUtil.FormIsVisible = true;
            LogExchange.Instance.WithoutMessage = true;
            LogUtil.NewLogItem();
            try
            {
                job();
                return LogExchange.Instance.ItemLogStringValue();
            }
            finally
            {
                LogUtil.FormIsVisible = false;
                LogExchange.Instance.WithoutMessage = false;
            }
        }

        public void Set(string key, object value) => _settings[key] = value;

        /// <summary>The mails the SMTP host got for this run's staff address or for the given address.</summary>
        public List<string> Mails(string to = null)
        {
            return Directory.GetFiles(MailDir).Select(File.ReadAllText).Where(m => m.Contains(to ?? Staff)).ToList();
        }

        public static DataRow SendLogRow(string fileName)
        {
            var sql = new SqlToArrayExchange();
            try
            {
                var table = sql.ExecuteQuery("SELECT * FROM SEND_LOG WHERE FILENAME = '" + fileName + "'");
                return table == null || table.Rows.Count == 0 ? null : table.Rows[0];
            }
            finally
            {
                sql.CloseConnection();
            }
        }

        private static void DeleteRows()
        {
            var db = new DatabaseUtil(true, true, true);
            db.OpenSQLConnection(DatabaseSettings.GetCommonDatabaseSettings(""));
            foreach (string id in new[] { FtpPartnerId, SftpPartnerId })
            {
                db.ExecuteCommand("DELETE FROM TradingPartner WHERE TradingPartnerID = '" + id + "'");
                db.ExecuteCommand("DELETE FROM SEND_LOG WHERE TRADING_PARTNER = '" + id + "'");
                db.ExecuteCommand("DELETE FROM TRANS_LOG WHERE ID LIKE '" + id + "*%'");
            }
            db.CloseConnection();
        }

        public void Dispose()
        {
            try
            {
                DeleteRows();
            }
            finally
            {
                _settings.Dispose();
                Environment.SetEnvironmentVariable("GNUPGHOME", _gnupgHome);
                foreach (string mail in Directory.GetFiles(MailDir).Where(m => File.ReadAllText(m).Contains(Tag)))
                    File.Delete(mail);
                foreach (string dir in new[] { Path.Combine(FtpRoot, Tag), Path.Combine(SftpHome, Tag) })
                    if (Directory.Exists(dir))
                        Directory.Delete(dir, true);
                _db.Dispose();
            }
        }
    }
}
