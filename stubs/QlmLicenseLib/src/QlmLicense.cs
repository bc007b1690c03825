// Stand-in for the licence object of the commercial licence library QlmLicenseLib.
// It refuses every key, always: it keeps no keys, every validation reports an invalid key,
// no feature is enabled, and every call to the licence server reports that the server
// can't be reached. Nothing can set it valid.
using System;
using System.Text;

namespace QlmLicenseLib
{
    public class QlmLicense
    {
        private const string ServerUnreachable = "The license server can't be reached.";

        private int _productID;
        private string _productName = "";

        public bool LimitTerminalServerInstances { get; set; }
        public bool FavorMachineLevelLicenseKey { get; set; }
        public bool AllowGenericKeys { get; set; }
        public string PublicKey { get; set; }
        public string CommunicationEncryptionKey { get; set; }
        public EStoreKeysTo StoreKeysLocation { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyDomain { get; set; }
        public string ProxyPassword { get; set; }
        public string ProxyHost { get; set; }
        public bool UseProxyServer { get; set; }
        public int ProxyPort { get; set; }

        public int Duration => 0;
        public int NumberOfLicenses => 0;
        public int DaysLeft => 0;
        public DateTime InstallationDate => DateTime.MinValue;
        public DateTime ExpiryDate => DateTime.MinValue;
        public ELicenseType LicenseType => ELicenseType.QlmLicenseType_Unknown;

        /// <summary>
        /// This stub keeps only the id and name, which GetErrorMessage prints, and ignores both
        /// versions and both keys. QlmLicenseLib uses those values when it validates a key.
        /// </summary>
        public void DefineProduct(int productID, string productName, int majorVersion, int minorVersion,
            string encryptionKey, string persistenceKey)
        {
            _productID = productID;
            _productName = productName ?? "";
        }

        public bool ReadKeys(ref string activationKey, ref string computerKey)
        {
            return false;
        }

        public void StoreKeys(string activationKey, string computerKey)
        {
        }

        public void DeleteKeys()
        {
        }

        public string ValidateLicenseEx(string key, string computerID)
        {
            return GetErrorMessage(key, (int)GetStatus());
        }

        public EQlmLicenseStatus GetStatus()
        {
            return EQlmLicenseStatus.QlmLicenseStatus_InvalidKey;
        }

        public string GetErrorMessage(string key, int status)
        {
            var message = new StringBuilder();
            foreach (EQlmLicenseStatus flag in Enum.GetValues(typeof(EQlmLicenseStatus)))
            {
                if ((status & (int)flag) != 0)
                    message.AppendLine($"{_productName} ({_productID}): {flag.ToString().Replace("QlmLicenseStatus_", "")} key {key}");
            }
            return message.ToString();
        }

        public bool IsFeatureEnabledEx(int featureSet, int featureBit)
        {
            return false;
        }

        public bool Ping(string url, out string response, out DateTime serverTime)
        {
            response = ServerUnreachable;
            serverTime = DateTime.MinValue;
            return false;
        }

        public bool IsLicenseKeyActivated(string url, string activationKey, string computerID, out string response)
        {
            response = ServerUnreachable;
            return false;
        }

        /// <summary>
        /// Returns false (not revoked) without contacting the url. QlmLicenseLib asks the licence
        /// server instead.
        /// </summary>
        public bool IsLicenseKeyRevoked(string url, string activationKey)
        {
            return false;
        }

        public void ActivateLicense(string url, string activationKey, string computerID, string computerName,
            string qlmVersion, string userData, out string response)
        {
            response = ServerUnreachable;
        }

        public bool ParseResults(string response, ref ILicenseInfo info, ref string error)
        {
            error = response;
            return false;
        }

        public DateTime GetMaintenancePlanRenewalDate(string url, string activationKey)
        {
            return DateTime.MinValue;
        }

        public void ReleaseLicense(string url, string activationKey, string computerID, string computerKey,
            out string response)
        {
            response = ServerUnreachable;
        }
    }
}
