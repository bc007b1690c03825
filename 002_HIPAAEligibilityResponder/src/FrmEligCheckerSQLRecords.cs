using System;
using HIPAAUtilities;

namespace HIPAAEligibility
{
    /// <summary>
    /// The stored 271 responses: response headers above, the members of the selected one below.
    /// </summary>
    public class FrmEligCheckerSQLRecords : FrmEligTables
    {
        public event EventHandler<UpdateStatusEventArgs> StatusChanged;

        public FrmEligCheckerSQLRecords()
            : base("Stored Eligibility Responses", "EligResponseHeader", "EligResponseMembers", "ID", "EligibilityID")
        {
        }

        protected override void ShowStatus(string status)
        {
            StatusChanged?.Invoke(this, new UpdateStatusEventArgs(status));
        }
    }
}
