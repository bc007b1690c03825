/*
 * Supplies the values a generated name is built from: partner, date, EDI version and interchange
 * id.
 */
using System;
using HIPAAUtilities.CreateFiles;

namespace EDI_Exchange.Classes.FileNames
{
    public interface ICreateString
    {
        string TradingPartnerID { get; }
        DateTime DateToUse { get; }
        EDIVersion FileVersion { get; }
        string InterchangeID { get; }
    }
}
