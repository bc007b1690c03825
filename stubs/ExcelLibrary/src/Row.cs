// Stand-in for the ExcelLibrary .xls reader (not served): a row of an NPOI sheet.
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

        public int FirstColIndex => _row == null || _row.FirstCellNum < 0 ? 0 : _row.FirstCellNum;

        public int LastColIndex => _row == null ? -1 : _row.LastCellNum - 1;

        /// <summary>Column indexes start at 0; a cell the row does not hold is empty.</summary>
        public Cell GetCell(int col) => new Cell(_row?.GetCell(col));
    }
}
