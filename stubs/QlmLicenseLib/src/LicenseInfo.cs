// Stand-in for the activation result of the commercial licence library QlmLicenseLib.
// Nothing fills it: the stand-in never activates a key.
namespace QlmLicenseLib
{
    public class LicenseInfo : ILicenseInfo
    {
        public string ActivationKey { get; set; }
        public string ComputerKey { get; internal set; }
        public ELicenseModel LicenseModel { get; internal set; }
    }
}
