// Stand-in for ExcelLibrary's SpreadSheet.CellCollection (see Workbook.cs): the rows of a sheet by
// index; a row the sheet does not hold reads as an empty row.
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class CellCollection
    {
        private readonly ISheet _sheet;

        internal CellCollection(ISheet sheet)
        {
            _sheet = sheet;
            Rows = new RowIndexer(sheet);
        }

        public int LastRowIndex => _sheet.LastRowNum;

        public RowIndexer Rows { get; }

        public class RowIndexer
        {
            private readonly ISheet _sheet;

            internal RowIndexer(ISheet sheet)
            {
                _sheet = sheet;
            }

            public Row this[int rowIndex] => new Row(_sheet.GetRow(rowIndex));
        }
    }
}
