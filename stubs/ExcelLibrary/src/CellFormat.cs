// Stand-in for the ExcelLibrary .xls reader (not served): the kind of a cell's number format.
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public enum CellFormatType
    {
        General,
        Number,
        Percentage,
        Date,
        DateTime,
        Text
    }

    public class CellFormat
    {
        internal CellFormat(string formatString)
        {
            string lower = formatString.ToLowerInvariant();
            if (lower == "general")
                FormatType = CellFormatType.General;
            else if (lower == "@")
                FormatType = CellFormatType.Text;
            else if (lower.Contains("%"))
                FormatType = CellFormatType.Percentage;
            else if (DateUtil.IsADateFormat(-1, formatString))
                FormatType = lower.Contains("h") || lower.Contains("s") ? CellFormatType.DateTime : CellFormatType.Date;
            else
                FormatType = CellFormatType.Number;
        }

        public CellFormatType FormatType { get; }
    }
}
