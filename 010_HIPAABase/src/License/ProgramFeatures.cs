/*
 * Holds feature switches that the caller sets, all starting false. The BaseContains properties are
 * their inverses, and LicenseValidator.CheckFeatures treats them as granting create-files,
 * create-images and database rights without a license bit. The remaining switches are plain values
 * for other code to read.
 */
namespace HIPAABase.License
{
    public class ProgramFeatures
    {
        public ProgramFeatures()
        {
            CreateImages = false;
            CreateFiles = false;
            Database = false;
            EDIExchange = false;
            HIPAAClaimEntry = false;
            Create277CA = false;
            RealTimeClient = false;
            Dashboard = false;
        }

        public bool CreateImages { get; set; }
        public bool CreateFiles { get; set; }
        public bool Database { get; set; }
        public bool EDIExchange { get; set; }
        public bool HIPAAClaimEntry { get; set; }
        public bool Create277CA { get; set; }
        public bool RealTimeClient { get; set; }
        public bool CreateRequestsFrom837 { get; set; }
        /// <summary>
        /// Inverted values: for example, CreateImages left false makes BaseContainsCreateImages
        /// true, so that feature is licensed by default.
        /// </summary>
        public bool BaseContainsCreateImages => !CreateImages;
        public bool BaseContainsCreateFiles => !CreateFiles;
        public bool BaseContainsDatabase => !Database;

        public bool Adjudication { get; set; }
        public bool ExcelImport { get; set; }
        public bool ExcelExport { get; set; }
        public bool Dashboard { get; set; }
        public bool ClaimMasterDashboard { get; set; }
        public bool ClaimPaymentMasterDashboard { get; set; }
        public bool EnrollmentMasterDashboard { get; set; }
        public bool ClaimStatusCheckerDashboard { get; set; }
    }
}
