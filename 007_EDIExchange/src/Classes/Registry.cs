/*
 * Provides one shared settings object whose constructor declares the setting keys used by the
 * exchange, each under a section name: PGP, ExchangeSetup, Email, Options 835 and Options 837.
 * Callers obtain it through GetRegistryWrapper and read values by key, as SendFile does for the
 * SFTP key file and passphrase.
 */
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
	public class Registry : RegistryUtil
	{
		/// <summary>
		/// Created once when the class is initialized; the private constructor keeps this the only
		/// instance.
		/// </summary>
		private static readonly Registry m_instance = new Registry();
		private Registry() :
			base()
		{
			// Each key is registered with its section name and a null third argument; SplitFile
			// and AllowPatientIDAndQualifier sit under Options 835 and Options 837 rather than
			// ExchangeSetup.
			AddItem("PubKey","PGP", null);
			AddItem("PassPhrase", "PGP", null);
			AddItem("KeepCopy", "PGP", null);
			AddItem("UseGnuPG", "PGP", null);
			AddItem("GnuPGExe", "PGP", null);
			AddItem("PubRing", "PGP", null);
			AddItem("PriRing", "PGP", null);
			AddItem("PrivatKeyFile", "PGP", null);
			AddItem("SFTP_PassPhrase", "PGP", null);

			AddItem("EdiExchangeChecked", "ExchangeSetup", null);
			AddItem("RootDir", "ExchangeSetup", null);
			AddItem("Inbox", "ExchangeSetup", null);
			AddItem("Outbox", "ExchangeSetup", null);
			AddItem("Processed", "ExchangeSetup", null);
			AddItem("Crypt", "ExchangeSetup", null);
			AddItem("Suspense", "ExchangeSetup", null);
			AddItem("CheckOutgoing", "ExchangeSetup", null);
			AddItem("HaultOutgoing", "ExchangeSetup", null);
			AddItem("Reject", "ExchangeSetup", null);
			AddItem("RejectCount", "ExchangeSetup", null);
			AddItem("DoNotHashFilesAccrossFolders", "ExchangeSetup", null);
			AddItem("SplitFile", "Options 835", null);
			AddItem("IgnoredCodesList", "ExchangeSetup", null);
			AddItem("IgnoredCodesEnabled", "ExchangeSetup", null);
			AddItem("ExchangeUpdate", "ExchangeSetup", null);
			AddItem("Autoprocess", "ExchangeSetup", null);
			AddItem("CheckFTP", "ExchangeSetup", null);
			AddItem("CheckCrypt", "ExchangeSetup", null);
			AddItem("SearchForAnotherProgram", "ExchangeSetup", null);

			AddItem("MailSMTP", "Email", null);
			AddItem("MailUsername", "Email", null);
			AddItem("MailPassword", "Email", null);
			AddItem("MailSender", "Email", null);
			AddItem("MailPort", "Email", null);
			AddItem("SendMessage", "Email", null);
			AddItem("SMTPLogon", "Email", null);
			AddItem("UseSSL", "Email", null);
			AddItem("EmailRecipients", "Email", null);

			AddItem("AllowPatientIDAndQualifier", "Options 837", null); 
		}
		public static Registry GetRegistryWrapper() { return m_instance; }
	}
}
