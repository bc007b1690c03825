// Stand-in for the Edidev FREDI SEF framework (commercial, not served): one SEF implementation
// guide. It keeps the name it was loaded under, the guide's name and version from the .INI line and
// the transaction set id from the first line of .SETS; the guide's rules are not applied.
using System.IO;

namespace Edidev.FrameworkEDI
{
    public class ediSchema : System.IDisposable
    {
        internal ediSchema(string schemaName)
        {
            SchemaName = schemaName;
            if (File.Exists(schemaName))
                PutSchemaString(File.ReadAllText(schemaName));
        }

        internal string SchemaName { get; }

        internal string GuideName { get; private set; }

        internal string Version { get; private set; }

        internal string TransactionSetId { get; private set; }

        internal bool IsRead { get; private set; }

        /// <summary>
        /// 1 when the text is a SEF with an .INI line and a transaction set in .SETS, 0 otherwise.
        /// </summary>
        public int PutSchemaString(string sefText)
        {
            GuideName = Version = TransactionSetId = null;
            string section = "";
            foreach (string rawLine in (sefText ?? "").Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("."))
                {
                    section = line.Split(' ')[0];
                    continue;
                }
                if (line.Length == 0)
                    continue;
                if (section == ".INI" && GuideName == null)
                {
                    string[] fields = line.Split(',');
                    GuideName = fields[0];
                    Version = fields.Length > 2 ? fields[2].Replace(" ", "") : "";
                }
                else if (section == ".SETS" && TransactionSetId == null && line.IndexOf('=') > 0)
                {
                    TransactionSetId = line.Substring(0, line.IndexOf('='));
                }
            }
            IsRead = GuideName != null && TransactionSetId != null;
            return IsRead ? 1 : 0;
        }

        public void Dispose()
        {
        }
    }
}
