using System.Windows.Forms;

namespace HIPAAEligibility
{
    /// <summary>
    /// The covered members above, the covered benefits of the selected member below.
    /// </summary>
    public class FrmEligResponseMembers : FrmEligTables
    {
        private readonly ToolStripStatusLabel _statusLabel;

        public FrmEligResponseMembers(ToolStripStatusLabel statusLabel)
            : base("Stored Covered Members and Benefits", "CoveredMembers", "CoveredBenefits", "ID", "MemberID")
        {
            _statusLabel = statusLabel;
        }

        protected override void ShowStatus(string status)
        {
            _statusLabel.Text = status;
            _statusLabel.Visible = status != "";
        }
    }
}
