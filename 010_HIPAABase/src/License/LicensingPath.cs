using QlmLicenseLib;

namespace HIPAABase.License
{
    /// <summary>
    /// The keys of one product found in one key store.
    /// </summary>
    public class LicensingPath
    {
        public EStoreKeysTo Location { get; set; }
        public string ActivationKey { get; set; }
        public string ComputerKey { get; set; }
    }
}
