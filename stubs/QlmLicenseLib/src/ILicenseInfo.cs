// Stand-in for the activation result of the commercial licence library QlmLicenseLib.
namespace QlmLicenseLib
{
    public interface ILicenseInfo
    {
        string ActivationKey { get; set; }
        string ComputerKey { get; }
        ELicenseModel LicenseModel { get; }
    }
}
