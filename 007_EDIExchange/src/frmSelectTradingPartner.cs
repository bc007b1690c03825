/*
 * Shows a list of trading partners read through a SQL helper, optionally filtered, and returns the
 * one the user picks by double-click or Enter. ShowDialog(string) stores the filter before the
 * base dialog opens. Load then fills the list from that filter and places the window beside its
 * owner. Picking an item reads the full partner record, stamps the chosen ID onto it, and sets
 * DialogResult to OK so the caller can read ItemTP. Closing the form closes the helper's
 * connection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using H = HIPAAUtilities;
using C = EDI_Exchange.Classes;

namespace EDI_Exchange
{
    public partial class frmSelectTradingPartner : Form
    {
        /// <summary>
        /// Shared by listing, loading and closing, so its connection stays open for the dialog's
        /// lifetime until FormClosing.
        /// </summary>
        private readonly C.SqlToArrayExchange _objSql;

        /// <summary>
        /// Starts as an empty instance, so ItemTP is not null even when no partner was loaded.
        /// </summary>
        private H.TradingPartnerUtility _mitemTp;
        private string _optionalQueryFilter;

        public frmSelectTradingPartner()
        {
            InitializeComponent();
            _objSql = new C.SqlToArrayExchange();
            _mitemTp = new H.TradingPartnerUtility();
            _optionalQueryFilter = "";
        }

        public H.TradingPartnerUtility ItemTP => _mitemTp;


        /// <summary>
        /// The filter is stored before base.ShowDialog because the Load handler reads it when the
        /// form first appears.
        /// </summary>
        public DialogResult ShowDialog(string queryCondition)
        {
            _optionalQueryFilter = queryCondition;
            return base.ShowDialog();
        }

        #region Private procedures

        private void LoadTradingPartner(string tradingPartnerID)
        {
            try
            {
                // If this read throws, the error is only logged, _mitemTp keeps its previous value
                // and the dialog stays open.
                _mitemTp = _objSql.ReadTradingPartnerUtilitySQLObject(tradingPartnerID);
                _mitemTp.EdiIdentification.ReceiverID = tradingPartnerID;
                _mitemTp.TradingPartnerId = tradingPartnerID;
                // Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                C.LogExchange.Instance.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Passes an empty filter, and a null data source closes the form without logging.
        /// </summary>
        private void ListTradingPartner()
        {
            try
            {
                lstTP.DisplayMember = "Name";
                lstTP.ValueMember = "TradingPartnerID";
                lstTP.DataSource = _objSql.ListTradingPartnerInTable(false, "");
                if (lstTP.DataSource == null)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                C.LogExchange.Instance.ErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Reads the stored _optionalQueryFilter field rather than the queryCondition parameter.
        /// </summary>
        private void ListTradingPartner(string queryCondition)
        {
            try
            {
                lstTP.DisplayMember = "Name";
                lstTP.ValueMember = "TradingPartnerID";
                lstTP.DataSource = _objSql.ListTradingPartnerInTable(false, _optionalQueryFilter);
                if (lstTP.DataSource == null)
                {
                    C.LogExchange.Instance.ErrorMessage(
                        "Failed to retrive the trading partner list! closing the form.");
                    Close();
                }
            }
            catch (Exception ex)
            {
                C.LogExchange.Instance.ErrorMessage(ex.Message);
            }
        }

        #endregion

        #region Basic Form Stuff

        #region TradingPartner_Load

        private void TradingPartner_Load(object sender, EventArgs e)
        {
            try
            {
                ListTradingPartner(_optionalQueryFilter);
                if (Owner != null)
                {
                    // Match owner's height
                    Height = Owner.Height;

                    int maxWidthOfCurrentScreen = Screen.PrimaryScreen.WorkingArea.Width;

                    // Example: owner at X=100 and width 800, this form 274 wide, screen 1920: 1174
                    // fits, so X=900. With the owner at X=1500, 2574 does not fit, so X=1646,
                    // against the screen's right edge.
                    Location = (Owner.DesktopLocation.X + Owner.Width + Width) <= maxWidthOfCurrentScreen
                        ? new Point(Owner.DesktopLocation.X + Owner.Width, Owner.Location.Y)
                        : new Point(maxWidthOfCurrentScreen - Width, Owner.Location.Y);
                }
            }
            catch (Exception ex)
            {
                C.LogExchange.Instance.ErrorMessage(ex.Message);
            }
        }

        #endregion

        #region FrmChooseTradingPartner_FormClosing

        private void FrmChooseTradingPartner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_objSql != null) _objSql.CloseConnection();
        }

        #endregion

        #region Events linked in list

        private void LstTP_DoubleClick(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, so there is no value to load.
            if (lstTP.SelectedIndex != -1)
            {
                LoadTradingPartner(lstTP.SelectedValue.ToString());
            }
        }

        private void LstTP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && lstTP.SelectedIndex != -1)
            {
                LoadTradingPartner(lstTP.SelectedValue.ToString());
            }
        }

        #endregion

        #endregion
    }
}
