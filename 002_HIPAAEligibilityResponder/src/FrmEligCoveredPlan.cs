namespace HIPAAEligibility
{
    /// <summary>
    /// The covered health plans above, the benefits stored under the selected plan's name below.
    /// </summary>
    public class FrmEligCoveredPlan : FrmEligTables
    {
        public FrmEligCoveredPlan()
            : base("Covered Health Plans Benefits", "CoveredPlans", "CoveredBenefits", "PlanName", "PlanName")
        {
        }
    }
}
