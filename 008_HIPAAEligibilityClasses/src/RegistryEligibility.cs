/*
 * Declares the settings used by the eligibility module. The constructor first registers the common
 * database keys, then adds each setting name under its section. These sections cover database
 * tables, SQL export field lists, options and archive connection settings. GetRegistryWrapper
 * returns the shared instance held by the base class.
 */
using HIPAAUtilities;

namespace HIPAAEligibility.Classes
{
    public class RegistryEligibility : RegistryUtil
    {
        /// <summary>
        /// Protected, so only this class or a subclass can create it. Each AddItem pairs a key name
        /// with the section it belongs to.
        /// </summary>
        protected RegistryEligibility()
        {
            CommonDatabaseKeys();

            AddItem("EligRequestHeader", "Database Server");
            AddItem("EligRequestDetail", "Database Server");
            AddItem("StoreResponseToDB", "Database Server");
            AddItem("EligResponseHeader", "Database Server");
            AddItem("EligResponseBenefits", "Database Server");
            AddItem("EligResponseMembers", "Database Server");
            AddItem("EligRequestValidation", "Database Server");

            AddItem("EligResponseHeaderFields", "SQLExport");
            AddItem("EligResponseMembersFields", "SQLExport");
            AddItem("EligResponseBenefitsFields", "SQLExport");
            AddItem("EligRequestValidationFields", "SQLExport");
            AddItem("EligRequestHeaderFields", "SQLExport");
            AddItem("EligRequestDetailFields", "SQLExport");

            AddItem("CustomName", "Options");
            AddItem("ImageID", "Options");
            AddItem("AddTimeStampToFileName", "Options");

            AddItem("EligRequestHeaderArchive", "Archive Setup");
            AddItem("EligRequestDetailArchive", "Archive Setup");
            AddItem("EligResponseHeaderArchive", "Archive Setup");
            AddItem("EligResponseBenefitsArchive", "Archive Setup");
            AddItem("EligResponseMembersArchive", "Archive Setup");
            AddItem("EligRequestValidationArchive", "Archive Setup");
            AddItem("TransLogArchive", "Archive Setup");
            AddItem("TransLogErrorsArchive", "Archive Setup");
            AddItem("RealtimeLogsArchive", "Archive Setup");
            AddItem("DSNArchive", "Archive Setup");
            AddItem("DatabaseArchive", "Archive Setup");
            AddItem("UsernameArchive", "Archive Setup");
            AddItem("PasswordEncryptedArchive", "Archive Setup");
            AddItem("PasswordArchive", "Archive Setup");
            AddItem("TypeArchive", "Archive Setup");
            AddItem("TestedArchive", "Archive Setup");
            AddItem("PortArchive", "Archive Setup");
            AddItem("DirectConnectionArchive", "Archive Setup");
        }

        /// <summary>
        /// Casts the base's static _childInstance. A null instance comes back as null, and an
        /// instance of another RegistryUtil type throws InvalidCastException.
        /// </summary>
        public static RegistryEligibility GetRegistryWrapper()
        {
            return (RegistryEligibility)_childInstance;
        }
    }
}
