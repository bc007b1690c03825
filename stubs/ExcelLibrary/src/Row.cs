// Stand-in for ExcelLibrary's SpreadSheet.Row (see Workbook.cs).
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Row
    {
        private readonly IRow _row;

        internal Row(IRow row)
        {
            _row = row;
        }

        // NPOI's LastCellNum is one past the last cell; ExcelLibrary's LastColIndex is the last cell.
        public int FirstColIndex => _row == null ? 0 : _row.FirstCellNum;

        public int LastColIndex => _row == null ? -1 : _row.LastCellNum - 1;

        public Cell GetCell(int colIndex)
        {
            return new Cell(_row?.GetCell(colIndex));
        }
    }
}
