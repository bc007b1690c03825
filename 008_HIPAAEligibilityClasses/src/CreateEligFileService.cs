/*
 * Base for eligibility file builders: a derived service gets the registry wrapper, then FindTP
 * copies partner keys from a row and, if the exchange is used, loads that partner.
 */
using EDI_Exchange.Classes;
using HIPAAUtilities;

namespace HIPAAEligibility.Classes
{
    public class CreateEligFileService
    {
        protected string _tradingPartnerId;
        protected string _isa05;
        protected string _gs02;
        public TradingPartnerUtility _tradingPartner;
        protected string _shortFileName;

        protected readonly RegistryEligibility _reg;

        public string ShortFileName => _shortFileName;

        /// <summary>
        /// Protected, so only derived services can create an instance.
        /// </summary>
        protected CreateEligFileService()
        {
            _reg = RegistryEligibility.GetRegistryWrapper();
        }

        public void FindTP(DynamicArrayNamespace.DynamicArray currentItem)
        {
            _tradingPartnerId = currentItem.Field(2).StringValue;
            _isa05 = currentItem.Field(1).StringValue;
            _gs02 = currentItem.Field(5).StringValue;

            // When the exchange is off, _tradingPartner keeps its earlier value, possibly null.
            if (EdiExchange.EdiExchangeIsUsed)
            {
                var sqlToArrayExchange = new SqlToArrayExchange();
                _tradingPartner = sqlToArrayExchange.ReadTradingPartnerSQLEx(currentItem.Field(2).StringValue,
                    currentItem.Field(1).StringValue, currentItem.Field(5).StringValue);
                // Each FindTP call uses a new reader and closes it after the lookup.
                sqlToArrayExchange.CloseConnection();
            }
        }
    }
}
