/*
 * Checks the code-set editor end to end. The constructor writes a small Codesets XML file into a
 * temporary folder and points DictionariesUtil at it, and EntityDictionaries loads the EntityCode
 * set and builds its menu. The test opens the editor from that menu, adds a row through a
 * DialogDriver and saves, then checks both the dictionary in memory and the file. Dispose restores
 * the path and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using HIPAAUtilities;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.Utilities
{
    public class FrmCodeSetTests : IDisposable
    {
        /// <summary>
        /// The trailing separator is needed because filePath and fileName are joined by plain
        /// concatenation.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "FrmCodeSetTests") + Path.DirectorySeparatorChar;
        /// <summary>
        /// Captured at construction and restored in Dispose.
        /// </summary>
        private readonly string _filePath = DictionariesUtil.filePath;

        /// <summary>
        /// Code sets with a menu, as the programs' dictionaries build them.
        /// </summary>
        private class EntityDictionaries : DictionariesUtil
        {
            public EntityDictionaries(ToolStripMenuItem menu) : base(new RecordingLog(), "")
            {
                // Given a fresh list before the load; SetMenuItems then puts the items under the
                // given menu, which the test clicks.
                _menuItemsNames = new List<ToolStripMenuItem>();
                EntityCode = LoadDictionaryWithMenuItem("EntityCode", "Entity Code");
                SetMenuItems(menu);
            }

            public Dictionary<string, string> EntityCode { get; }
        }

        public FrmCodeSetTests()
        {
            Directory.CreateDirectory(_folder);
            // Two EntityCode rows and one State row; the State row must survive the save.
            File.WriteAllText(_folder + DictionariesUtil.fileName,
                "<Codesets><EntityCode><Code>1P</Code><Description>Provider</Description></EntityCode>" +
                "<EntityCode><Code>IL</Code><Description>Insured</Description></EntityCode>" +
                "<State><Code>AL</Code><Description>Alabama</Description></State></Codesets>");
            DictionariesUtil.filePath = _folder;
        }

        public void Dispose()
        {
            DictionariesUtil.filePath = _filePath;
            DictionariesUtil.ds = null;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ACodeAddedInTheEditorIsSavedAndReadBackIntoTheDictionary()
        {
            var menu = new ToolStripMenuItem("Code Sets");
            var dictionaries = new EntityDictionaries(menu);
            // The two EntityCode rows from the file.
            Assert.Equal(2, dictionaries.EntityCode.Count);

            using (new DialogDriver<FrmCodeSet>(form =>
            {
                var grid = DialogDriver<FrmCodeSet>.Find<DataGridView>(form, "dgvCodes");
                ((DataTable)grid.DataSource).Rows.Add("QC", "Patient");
                DialogDriver<FrmCodeSet>.Find<Button>(form, "btnSave").PerformClick();
            }))
            {
                ((ToolStripMenuItem)menu.DropDownItems[0]).DropDownItems[0].PerformClick();
            }

            // The dictionary is up to date after the save without a reload: QC is new and IL is
            // kept.
            Assert.Equal("Patient", dictionaries.EntityCode["QC"]);
            Assert.Equal("Insured", dictionaries.EntityCode["IL"]);
            var saved = new DataSet();
            saved.ReadXml(_folder + DictionariesUtil.fileName);
            // 3 rows is the 2 from the file plus the added one; the State row is left as written.
            Assert.Equal(3, saved.Tables["EntityCode"].Rows.Count);
            Assert.Equal("Alabama", saved.Tables["State"].Rows[0]["Description"]);
        }
    }
}
