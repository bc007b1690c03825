// Stand-in for ExcelLibrary's SpreadSheet.Worksheet (see Workbook.cs).
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Worksheet
    {
        internal Worksheet(ISheet sheet)
        {
            Name = sheet.SheetName;
            Cells = new CellCollection(sheet);
        }

        public string Name { get; }

        public CellCollection Cells { get; }
    }
}
