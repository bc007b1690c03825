/*
 * The trading-partner store contract: it saves, reads, deletes and lists partners, checks a user
 * name against other partners, writes send-log records and closes the connection. Each bool result
 * and AnyErrors report failures.
 */
using System.Collections.Generic;
using System.Data;
using DynamicArrayNamespace;
using HIPAAUtilities;

namespace EDI_Exchange.Classes {
    public interface ISqlToArrayExchange {
        bool AnyErrors { get; set; }
        bool SaveRecordTradingPartner(TradingPartnerUtility tradingPartner);
        bool DeleteTradingPartner(string TradingPartner);
        TradingPartnerUtility ReadTradingPartnerUtilitySQLObject(string tradingPartner);
        bool DoesUserExistForOtherTradingPartners(List<string> excludedTradingPartnerIds, string coreUserName);
        bool WriteInSendLog(string recordId, DynamicArray record);
        DataTable ListTradingPartner();
        void CloseConnection();
    }
}
