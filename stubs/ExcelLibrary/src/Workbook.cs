// Stand-in for the ExcelLibrary .xls reader (not served): a workbook read with NPOI's HSSF.
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Workbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        public static Workbook Load(string path)
        {
            var workbook = new Workbook();
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var book = new HSSFWorkbook(stream);
                for (int i = 0; i < book.NumberOfSheets; i++)
                {
                    workbook.Worksheets.Add(new Worksheet(book.GetSheetAt(i)));
                }
            }
            return workbook;
        }
    }
}
