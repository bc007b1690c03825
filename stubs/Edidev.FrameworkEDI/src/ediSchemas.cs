// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the schemas loaded into a
// document. Import accepts them when each one was read as SEF text; their rules are not applied.
using System.Collections.Generic;

namespace Edidev.FrameworkEDI
{
    public class ediSchemas : System.IDisposable
    {
        private readonly ediDocument _document;
        private readonly Dictionary<SchemasOptionIDConstants, int> _options = new Dictionary<SchemasOptionIDConstants, int>();

        internal ediSchemas(ediDocument document)
        {
            _document = document;
        }

        internal List<ediSchema> Loaded { get; } = new List<ediSchema>();

        public static void Set(ref ediSchemas target, ediSchemas value)
        {
            target = value;
        }

        public bool EnableStandardReference { get; set; }

        public void set_Option(SchemasOptionIDConstants option, int value)
        {
            _options[option] = value;
        }

        /// <summary>
        /// 1 when at least one schema is loaded and every loaded schema was read; 0 otherwise.
        /// </summary>
        public int Import()
        {
            if (Loaded.Count == 0 || Loaded.Exists(schema => !schema.IsRead))
                return 0;
            for (int i = 0; i < Loaded.Count; i++)
                _document.RaiseProgress(ProgressTypeConstants.ProgressTypeImportSingleSEF, (i + 1) * 100 / Loaded.Count);
            return 1;
        }

        /// <summary>
        /// The version (e.g. "005010X231A1") of the loaded schema of a transaction set, or null.
        /// </summary>
        internal string VersionOf(string transactionSetId)
        {
            return Loaded.Find(schema => schema.IsRead && schema.TransactionSetId == transactionSetId)?.Version;
        }

        public void Dispose()
        {
            Loaded.Clear();
        }
    }
}
