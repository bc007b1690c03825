/*
 * Turns CSV text into IxreNixProduct records. CsvToDataTableConverter parses the text into a
 * DataTable, and each row's Product Name, Normalized PersistencyKey and Normalized TrailKey
 * columns fill one product.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace HIPAABase.License
{
  public static class CsvToIxrenixProductConverter
  {
    public static List<IxreNixProduct> Convert(string csvString) => CsvToDataTableConverter.Convert(csvString).Rows.Cast<DataRow>().Select(row => new IxreNixProduct
    {
      ProductName = row["Product Name"].ToString(),
      IxreNixProductEnum = (IxreNixProductEnum) System.Enum.Parse (typeof (IxreNixProductEnum), row["Product Name"].ToString ().Replace (" ", ""), true),
      PersistencyKey = row["Normalized PersistencyKey"].ToString (),
      MasterTrailKey = row["Normalized TrailKey"].ToString ()
    }).ToList<IxreNixProduct> ();
  }
}
