// Stand-in for the licence key kinds of the commercial licence library QlmLicenseLib.
namespace QlmLicenseLib
{
    public enum ELicenseType
    {
        QlmLicenseType_Unknown,
        QlmLicenseType_ActivationKey
    }
}
