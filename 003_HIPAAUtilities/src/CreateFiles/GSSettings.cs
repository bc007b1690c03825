/*
 * Holds the GS settings for one functional group. The constructor derives two flags from the
 * version IDs it is given.
 */
namespace HIPAAUtilities.CreateFiles
{
    public struct GSSettings
    {
        public GSSettings(string functionalID, string versionId5010 = null, string versionId4010 = null)
        {
            GS1FunctionalID = functionalID;
            GS8VersionId5010 = versionId5010;
            GS8VersionId4010 = versionId4010;
            // Only5010 is true when only a 5010 version is given. GS8FromSavedValue is true when
            // neither is given, and both flags are false when both are given.
            Only5010 = string.IsNullOrEmpty(versionId4010) && !string.IsNullOrEmpty(GS8VersionId5010);
            GS8FromSavedValue = string.IsNullOrEmpty(versionId4010) && string.IsNullOrEmpty(GS8VersionId5010);
            GS02 = null;
            GS03 = null;
            GS06 = null;
        }

        public string GS1FunctionalID { get; }
        public string GS8VersionId5010 { get; }
        public string GS8VersionId4010 { get; }
        public bool Only5010 { get; set; }
        public bool GS8FromSavedValue { get; }
        public string GS02 { get; set; }
        public string GS03 { get; set; }
        public string GS06 { get; set; }
    }
}
