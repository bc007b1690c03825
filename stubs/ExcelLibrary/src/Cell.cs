// Stand-in for ExcelLibrary's SpreadSheet.Cell (see Workbook.cs). StringValue is the stored value
// as text: a number (also a date) as its plain number, so a date cell gives its serial.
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
            FormatString = cell?.CellStyle?.GetDataFormatString() ?? "General";
            Format = new CellFormat(FormatType(cell, FormatString));
        }

        public bool IsEmpty => _cell == null || _cell.CellType == CellType.Blank || StringValue == "";

        public string FormatString { get; }

        public CellFormat Format { get; }

        public string StringValue
        {
            get
            {
                if (_cell == null)
                    return "";
                var type = _cell.CellType == CellType.Formula ? _cell.CachedFormulaResultType : _cell.CellType;
                switch (type)
                {
                    case CellType.Numeric:
                        return _cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                    case CellType.Boolean:
                        return _cell.BooleanCellValue.ToString();
                    case CellType.String:
                        return _cell.StringCellValue;
                    default:
                        return "";
                }
            }
        }

        private static CellFormatType FormatType(ICell cell, string format)
        {
            if (cell == null || cell.CellType != CellType.Numeric)
                return CellFormatType.General;
            if (format.Contains("%"))
                return CellFormatType.Percentage;
            if (DateUtil.IsCellDateFormatted(cell))
                return format.ToLower().Contains("h") ? CellFormatType.DateTime : CellFormatType.Date;
            return CellFormatType.Number;
        }
    }
}
