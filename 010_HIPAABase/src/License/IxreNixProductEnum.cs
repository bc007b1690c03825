/*
 * Enumerates product identifiers. Members take default values counting up from zero in declaration
 * order, so inserting or reordering members changes the number of every member after it.
 */
namespace HIPAABase.License
{
    public enum IxreNixProductEnum
    {
        ClientContextSwitcher,
        HIPAA999Master,
        HIPAA275Master,
        HIPAAAuthorizer,
        HIPAAClaimMaster,
        HIPAAClaimPaymentMaster,
        HIPAAClaimStatusChecker,
        HIPAAClaimStatusResponder,
        HIPAAEligibilityChecker,
        HIPAAEligibilityResponder,
        HIPAAEnrollmentMaster,
        HIPAAPremiumPaymentMaster,
        HIPAAEDIEditor,
        HIPAAComplianceEditor,
        EDIEditorComplianceEdition,
        EDIEditor,
        EDIExchange,
        HIPAADashboard
    }
}
