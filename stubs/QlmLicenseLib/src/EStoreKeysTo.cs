// Stand-in for the key storage places of the commercial licence library QlmLicenseLib.
namespace QlmLicenseLib
{
    public enum EStoreKeysTo
    {
        Registry,
        File
    }
}
