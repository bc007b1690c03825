/*
 * Bundles a product's identity, version, keys and ProgramFeatures with an
 * ILicenseSettingsProvider, and derives the setting names under which license state is stored;
 * LicenseValidator reads all of these. When ProductID is 11, every setting name gets an "Exchange"
 * prefix, so that product's stored state stays apart from other products sharing the same settings
 * store.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace HIPAABase.License
{
    public class LicenseDetails
    {
        internal readonly ILicenseSettingsProvider SettingsProvider;

        public LicenseDetails(int productID, string productName,
            string productCode, int majorVersion, int minorVersion,
            string encriptionKey, string persistenceKey, string publicKey, string trialKey,
            ProgramFeatures features, ILicenseSettingsProvider settingsProvider)
        {
            // SettingsProvider and ProductID must be assigned before the LicenseModel read at the
            // end, because RegHiveLicenseModel depends on IsEDIExchange, which reads ProductID.
            SettingsProvider = settingsProvider;
            ProductID = productID;
            ProductName = productName;
            ProductCode = productCode;
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            EncriptionKey = encriptionKey;
            PersistenceKey = persistenceKey;
            PublicKey = publicKey;
            TrialKey = trialKey;
            Features = features;
            LicenseModel = SettingsProvider.GetEncryptedValue(RegHiveLicenseModel);
        }

        /// <summary>
        /// Clears only the stored setting; the LicenseModel property keeps its in-memory value
        /// until it is set again.
        /// </summary>
        public void ReleaseLicenseModel()
        {
            SettingsProvider[RegHiveLicenseModel] = "";
        }

        public string GetLinkToBuy()
        {
            if (ProductName == "EDI Exchange")
                return @"http://www.vendor.example/EDI_Exchange";
            else
            {
                // With no "linkToBuy" app setting, the URL is built from Application.ProductName
                // with its spaces removed, so "My App" yields ".../MyApp/BuyNow".
                var url = ConfigurationManager.AppSettings["linkToBuy"];
                return string.IsNullOrEmpty(url) 
                    ? @"http://www.vendor.example/" + Application.ProductName.Replace(" ", "") + @"/BuyNow"
                    : url;
            }
        }

        /// <summary>
        /// Each RegHive name selects one stored setting; for ProductID 11 the name gains the
        /// prefix, e.g. "LicenseModel" becomes "ExchangeLicenseModel".
        /// </summary>
        public string RegHiveLicenseModel
        {
            get { return IsEDIExchange ? @"ExchangeLicenseModel" : @"LicenseModel"; }
        }

        public string RegHiveDaysWV
        {
            get { return IsEDIExchange ? @"ExchangeDaysWV" : @"DaysWV"; }
        }

        public string RegHiveLastV
        {
            get { return IsEDIExchange ? @"ExchangeLastV" : @"LastV"; }
        }

        public string RegHiveLastDTV
        {
            get { return IsEDIExchange ? @"ExchangeLastDTV" : @"LastDTV"; }
        }

        public string RegHiveMaintenance
        {
            get { return IsEDIExchange ? @"ExchangeMaintenance" : @"Maintenance"; }
        }

        public string RegHiveRev
        {
            get { return IsEDIExchange ? @"ExchangeRev" : @"Rev"; }
        }

        public string TrialKey { get; }
        public string PublicKey { get; }
        public string PersistenceKey { get; }
        public string EncriptionKey { get; }
        public int MinorVersion { get; }
        public int MajorVersion { get; }
        public string ProductName { get; }
        public string ProductCode { get; }
        internal int ProductID { get; }
        public string LicenseModel { get; set; }
        public ProgramFeatures Features { get; }
        public bool IsEDIExchange => ProductID == 11;

        /// <summary>
        /// Static and writable, so these values are shared by every instance, and LicenseValidator
        /// reads them for all of its server calls.
        /// </summary>
        public static string WebServiceUrl = @"http://quicklicensemanager.com/ixrenix/qlm/qlmservice.asmx";
        public static string CommunicationEncryptionKey = @"<communication-encryption-key>";
        public static string QlmVersion = @"5.0.00";
    }
}
