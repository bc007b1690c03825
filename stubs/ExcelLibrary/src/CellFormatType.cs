// Stand-in for ExcelLibrary's SpreadSheet.CellFormatType (see Workbook.cs).
namespace ExcelLibrary.SpreadSheet
{
    public enum CellFormatType
    {
        General,
        Number,
        Date,
        DateTime,
        Percentage
    }
}
