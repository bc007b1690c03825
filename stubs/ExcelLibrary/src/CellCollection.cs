// Stand-in for the ExcelLibrary .xls reader (not served): the rows of a sheet by index.
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class CellCollection
    {
        private readonly ISheet _sheet;

        internal CellCollection(ISheet sheet)
        {
            _sheet = sheet;
            Rows = new RowCollection(sheet);
        }

        /// <summary>The index of the last row with cells, -1 on an empty sheet.</summary>
        public int LastRowIndex => _sheet.PhysicalNumberOfRows == 0 ? -1 : _sheet.LastRowNum;

        public RowCollection Rows { get; }
    }

    public class RowCollection
    {
        private readonly ISheet _sheet;

        internal RowCollection(ISheet sheet)
        {
            _sheet = sheet;
        }

        /// <summary>A row that the sheet does not hold reads as a row of empty cells.</summary>
        public Row this[int index] => new Row(_sheet.GetRow(index));
    }
}
