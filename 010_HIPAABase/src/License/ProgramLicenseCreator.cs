/*
 * Each method returns a new ProgramLicense for one program, built from fixed name, code and key
 * strings plus the caller's log and settings provider.
 */
namespace HIPAABase.License
{
    /// <summary>
    /// Builds the license of each program of the suite. The keys are the maker's and stay
    /// placeholders here.
    /// </summary>
    public static class ProgramLicenseCreator
    {
        public static ProgramLicense License270(ILogUtil log, ILicenseSettingsProvider settings)
        {
            // The 270 license turns on EDIExchange; the 999 license below passes a default
            // ProgramFeatures.
            return new ProgramLicense(8, "HIPAA Eligibility Responder", "270", 1, 0, "<ELIGIBILITY_RESPONDER_ENCRYPTION_KEY>",
                                      "<ELIGIBILITY_RESPONDER_PERSISTENCE_KEY>", "<ELIGIBILITY_RESPONDER_PUBLIC_KEY>", "<ELIGIBILITY_RESPONDER_TRIAL_KEY>",
                                      new ProgramFeatures { EDIExchange = true }, log, settings);
        }

        public static ProgramLicense License999(ILogUtil log, ILicenseSettingsProvider settings)
        {
            return new ProgramLicense(13, "HIPAA 999 Master", "999", 1, 0, "<HIPAA_999_MASTER_ENCRYPTION_KEY>",
                                      "<HIPAA_999_MASTER_PERSISTENCE_KEY>", "<HIPAA_999_MASTER_PUBLIC_KEY>", "<HIPAA_999_MASTER_TRIAL_KEY>",
                                      new ProgramFeatures(), log, settings);
        }
    }
}
