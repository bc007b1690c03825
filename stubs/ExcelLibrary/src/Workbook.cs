// Stand-in for ExcelLibrary's SpreadSheet.Workbook (reading .xls), over NPOI's HSSF reader.
// Only the members the Responder's Excel import calls.
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Workbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        public static Workbook Load(string file)
        {
            var workbook = new Workbook();
            using (var stream = File.OpenRead(file))
            {
                var hssf = new HSSFWorkbook(stream);
                for (int i = 0; i < hssf.NumberOfSheets; i++)
                    workbook.Worksheets.Add(new Worksheet(hssf.GetSheetAt(i)));
            }
            return workbook;
        }
    }
}
