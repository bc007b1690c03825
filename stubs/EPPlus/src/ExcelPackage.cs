// Stand-in for EPPlus 5's ExcelPackage, holding only the licence context that the Eligibility
// Responder's Program.Main sets. EPPlus 5 and later is not used here (its licence); nothing in the
// tree reads or writes .xlsx through it.
namespace OfficeOpenXml
{
    public sealed class ExcelPackage
    {
        /// <summary>
        /// The licence context chosen by the program; null until it is set.
        /// </summary>
        public static LicenseContext? LicenseContext { get; set; }
    }
}
