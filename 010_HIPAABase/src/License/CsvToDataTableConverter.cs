/*
 * Turns CSV text into a DataTable: the first non-blank line becomes the column names and each
 * later non-blank line becomes a row. Every cell is a string, and each line is split on its own by
 * a quote-aware splitter.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace HIPAABase.License
{
  public static class CsvToDataTableConverter
  {
    /// <summary>
    /// The first line names the columns. Fields are separated by commas and may be quoted; a
    /// doubled quote inside quotes stands for one quote.
    /// </summary>
    public static DataTable Convert(string csv)
    {
      var table = new DataTable();
      using (var reader = new StringReader(csv))
      {
        string line;
        while ((line = reader.ReadLine()) != null)
        {
          // Whitespace-only lines are skipped everywhere, even before the header.
          if (line.Trim().Length == 0)
            continue;
          var fields = SplitLine(line);
          if (table.Columns.Count == 0)
            fields.ForEach(name => table.Columns.Add(name.Trim()));
          else
            table.Rows.Add(fields.ToArray());
        }
      }
      return table;
    }

    private static List<string> SplitLine(string line)
    {
      var fields = new List<string>();
      var field = new StringBuilder();
      var quoted = false;
      for (var i = 0; i < line.Length; i++)
      {
        var c = line[i];
        // Inside quotes a doubled quote gives one quote, so "a""b" yields a"b.
        if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
        {
          field.Append('"');
          i++;
        }
        else if (c == '"')
          quoted = !quoted;
        else if (c == ',' && !quoted)
        {
          fields.Add(field.ToString());
          field.Clear();
        }
        else
          field.Append(c);
      }
      // The last field is always added, so "a," gives the two fields "a" and "".
      fields.Add(field.ToString());
      return fields;
    }
  }
}
