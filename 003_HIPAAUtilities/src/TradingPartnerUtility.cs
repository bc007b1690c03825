/*
 * Holds one trading partner's settings as plain properties with no validation or conversion:
 * ports, status and type stay text, and passwords are held as given. Top-level columns are direct
 * properties; the rest are split into nested group objects. Each group except EdiIdentification is
 * created with the object and has no setter, so callers fill its members but cannot replace it.
 * EdiIdentification also starts as a new instance but can be reassigned.
 */
namespace HIPAAUtilities
{
    /// <summary>
    /// A trading partner as the TradingPartner table holds it, in groups.
    /// </summary>
    public class TradingPartnerUtility
    {
        public string TradingPartnerId { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Address1 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string Email { get; set; }
        public string SendMethod { get; set; }
        public string SoapVersion { get; set; }
        public string Fake { get; set; }

        /// <summary>
        /// The only group with a setter. It is never null unless a caller assigns null.
        /// </summary>
        public EDIIdentification EdiIdentification { get; set; } = new EDIIdentification();
        /// <summary>
        /// The get-only groups below are created once per instance, so reading them never gives
        /// null.
        /// </summary>
        public ContactGroup Contact { get; } = new ContactGroup();
        public RemoteFTPGroup RemoteFTP { get; } = new RemoteFTPGroup();
        public FoldersGroup Folders { get; } = new FoldersGroup();
        public EncryptionGroup Encryption { get; } = new EncryptionGroup();
        public OptionsGroup Options { get; } = new OptionsGroup();
        public CoreGroup Core { get; } = new CoreGroup();
        public ClaimsLimitationGroup ClaimsLimitationOption { get; } = new ClaimsLimitationGroup();

        /// <summary>
        /// Each nested group is a plain property bag with no behaviour of its own.
        /// </summary>
        public class ContactGroup
        {
            public string ContactName { get; set; }
            public string Phone { get; set; }
            public string Extension { get; set; }
            public string Fax { get; set; }
            public string eMail { get; set; }
            public string UserName { get; set; }
            /// <summary>
            /// Held as plain text; nothing in this class encrypts or decrypts it.
            /// </summary>
            public string Password { get; set; }
        }

        public class RemoteFTPGroup
        {
            public string FTP { get; set; }
            public string Put { get; set; }
            public string Get { get; set; }
            public string Archive { get; set; }
            public string RemoteUser { get; set; }
            /// <summary>
            /// Held as plain text; nothing here encrypts or decrypts it.
            /// </summary>
            public string RemotePassword { get; set; }
            public string FTPorSFTP { get; set; }
            /// <summary>
            /// Kept as text, so parsing and range checks are left to whoever reads it.
            /// </summary>
            public string Port { get; set; }
            public string InboxFolder { get; set; }
            public string OutboxFolder { get; set; }
        }

        public class FoldersGroup
        {
            public string OutFolder { get; set; }
            public string ProcessedFolder { get; set; }
            public string EncryptFolder { get; set; }
            public string FilenamingScheme { get; set; }
            public string CustomFileNames { get; set; }
        }

        public class EncryptionGroup
        {
            public string Certificate { get; set; }
            public string PGPorEncryption { get; set; }
        }

        /// <summary>
        /// All flags default to false when a partner is newly created.
        /// </summary>
        public class OptionsGroup
        {
            public bool Send997 { get; set; }
            public bool SendResults { get; set; }
            public bool NotifyReceive { get; set; }
            public bool NotifySend { get; set; }
            public bool Create277U { get; set; }
            public bool CopyST02IntoBGN { get; set; }
            public bool ReceiveDateInBHT04 { get; set; }
            public bool ZipPayload { get; set; }
            public bool RejectBadFiles { get; set; }
            public bool SeparateClaims { get; set; }
            public bool AddCRLFAfterST { get; set; }
        }

        public class CoreGroup
        {
            public string Username { get; set; }
            public string Password { get; set; }
            public string RTMimeAddr { get; set; }
            public string RTSoapAddr { get; set; }
            public string BatchMimeSub { get; set; }
            public string BatchMimeRe { get; set; }
            public string BatchSoapSub { get; set; }
            public string BatchSoapRe { get; set; }
            public string SSLCertificate { get; set; }
        }

        public class ClaimsLimitationGroup
        {
            public bool LimitClaimsPerInterchange { get; set; }
            /// <summary>
            /// Defaults to 0 alongside a false LimitClaimsPerInterchange; nothing here ties the two
            /// together.
            /// </summary>
            public int ClaimsPerInterchange { get; set; }
            public bool LimitClaimsPerTransactionSet { get; set; }
            /// <summary>
            /// Defaults to 0 alongside a false LimitClaimsPerTransactionSet.
            /// </summary>
            public int ClaimsPerTransactionSet { get; set; }
        }
    }
}
