/*
 * Declares a named settings store with typed and encrypted accessors; ProgramLicense reads its
 * feature on/off switches through StringValue.
 */
namespace HIPAABase.License
{
    public interface ILicenseSettingsProvider
    {
        object this[string key] { get; set; }
        string StringValue(string settingsName);
        bool BooleanValue(string settingsName);
        int IntegerValue(string settingsName);
        string GetEncryptedValue(string settingsName);
        void SetEncryptedValue(string settingsName, string value);
    }
}
