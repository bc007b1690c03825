// Stand-in for the licence models of the commercial licence library QlmLicenseLib.
namespace QlmLicenseLib
{
    public enum ELicenseModel
    {
        none,
        subscription
    }
}
