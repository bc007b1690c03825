/*
 * A value-type set of flags plus one printer name that selects which outputs and automatic
 * responses to produce; a default instance has every flag false.
 */
namespace EDI_Exchange.Classes
{
    public struct AutoprocessSettings
    {
        public bool NeedToExportToDb { get; set; }
        public bool NeedToPrintForm { get; set; }
        public string PrinterName { get; set; }
        public bool NeedToCreateImage { get; set; }
        public bool NeedToExportToExcel { get; set; }
        public bool NeedToExportToAscii { get; set; }
        public bool NeedAutoresponse { get; set; }
        public bool NeedIncludeServiceTypeCodesNotOnEQ { get; set; }
    }
}
