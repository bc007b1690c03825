// Stand-in for ExcelLibrary's SpreadSheet.CellFormat (see Workbook.cs).
namespace ExcelLibrary.SpreadSheet
{
    public class CellFormat
    {
        internal CellFormat(CellFormatType formatType)
        {
            FormatType = formatType;
        }

        public CellFormatType FormatType { get; }
    }
}
