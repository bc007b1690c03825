/*
 * Holds the registry settings for this responder. A single instance is built in the static
 * constructor and registered as RegistryUtil's child instance, and its constructor declares every
 * key the program uses, grouped by section. GetRegistryWrapper returns that instance.
 */
using HIPAAEligibility.Classes;
using HIPAAUtilities;

namespace HIPAAEligibilityResponder.Classes
{
    class RegistryEligResponder : RegistryEligibility
    {
        private static readonly RegistryEligResponder m_instance;

        /// <summary>
        /// Runs once before first use, so every caller of GetRegistryWrapper gets the same object.
        /// </summary>
        static RegistryEligResponder()
        {
            m_instance = new RegistryEligResponder();
            RegistryUtil._childInstance = m_instance;
        }

        private RegistryEligResponder()
        {
            // Keys under "Options 270" include the directory values read when writing and moving
            // files, such as Outbox, ProcessedFilesDir and LastDirectory.
            AddItem("LastDirectory", "Options 270");
            AddItem("Outbox", "Options 270");
			AddItem("ProcessedFiles", "Options 270");
		    AddItem("ProcessedFilesDir", "Options 270");
            AddItem("Log270", "Options 270");
            AddItem("RecordsOnlyInLog", "Options 270");
            AddItem("Screen", "Options 270");
            AddItem("Print", "Options 270");
            AddItem("Image", "Options 270");
            AddItem("OutputMode", "Options 270");
            AddItem("PrinterName", "Options 270");
            // These matching and verification options default to true when the key is first
            // created.
            AddItemWithDefaultValueOnCreation("MatchGender", "Options 270", true);
            AddItemWithDefaultValueOnCreation("VerifySourceAgainstCompanySetuptable", "Options 270", true);
			AddItemWithDefaultValueOnCreation("VerifyReceiverAgainstProviderTable", "Options 270", true);
            AddItem("NeedToExportToDB", "Options 270");
			AddItem("SplitterSettings", "Options 270");
			// Covered table names live under "Database Server", and their field lists under
			// "SQLExport".
			AddItem("CoveredMembers", "Database Server");
			AddItem("CoveredBenefits", "Database Server");
			AddItem("CoveredPlans", "Database Server");
			AddItem("CoveredMembersFields", "SQLExport");
			AddItem("CoveredBenefitsFields", "SQLExport");
			AddItem("CoveredPlansFields", "SQLExport");
			
		}

        public static RegistryEligResponder GetRegistryWrapper()
        {
            return m_instance;
        }
    }
}
