// Stand-in for EPPlus 5's LicenseContext enum (see ExcelPackage.cs).
namespace OfficeOpenXml
{
    public enum LicenseContext
    {
        Commercial,
        NonCommercial
    }
}
