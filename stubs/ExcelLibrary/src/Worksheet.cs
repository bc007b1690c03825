// Stand-in for the ExcelLibrary .xls reader (not served): one sheet of an NPOI workbook.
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
