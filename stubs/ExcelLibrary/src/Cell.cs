// Stand-in for the ExcelLibrary .xls reader (not served): a cell of an NPOI sheet.
using System.Globalization;
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Cell
    {
        private readonly ICell _cell;

        internal Cell(ICell cell)
        {
            _cell = cell;
        }

        private CellType Type => _cell == null ? CellType.Blank
            : _cell.CellType == CellType.Formula ? _cell.CachedFormulaResultType : _cell.CellType;

        public bool IsEmpty => Type == CellType.Blank || Type == CellType.String && _cell.StringCellValue == "";

        /// <summary>
        /// The stored value as text: numbers (dates too, as their serial) in the invariant culture.
        /// </summary>
        public string StringValue
        {
            get
            {
                switch (Type)
                {
                    case CellType.Numeric:
                        return _cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                    case CellType.String:
                        return _cell.StringCellValue;
                    case CellType.Boolean:
                        return _cell.BooleanCellValue ? "TRUE" : "FALSE";
                    default:
                        return "";
                }
            }
        }

        public string FormatString => _cell?.CellStyle?.GetDataFormatString() ?? "General";

        public CellFormat Format => new CellFormat(FormatString);
    }
}
