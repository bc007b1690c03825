/*
 * Drives the 999 Master's setup windows through their own click handlers: the connection and field
 * setup, the create-table screen and the list of stored acks. The handlers are private, so
 * Master999Env.Invoke calls them by reflection with the form as sender. A DialogWatcher around
 * each form collects the windows and messages that appear, and the assertions look for their text
 * in watcher.Seen. Each Master999Env is made with its window flag set, so LogUtil.FormIsVisible is
 * true during these tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HIPAA999Master;
using HIPAA999Master.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using Xunit;

namespace Security.Tests.Master999
{
    public class SetupFormsTests
    {
        /// <summary>
        /// Depth-first search for the first control of type T: direct children are checked before
        /// any child's own controls, children go in their Controls order, and null comes back when
        /// none matches.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
        }

        [Fact]
        public void ConnectionSetupSavesTestsTheConnectionAndSavesTheFieldConfiguration()
        {
            using (var env = new Master999Env(true))
            using (var setup = new Frm999SQLSetup())
            using (var watcher = new DialogWatcher(setup))
            {
                env.CreateTables();
                setup.Show();
                // The same database type text that Master999Env.SaveConnection stores, so the form
                // saves the ODBC connection that the env's queries use.
                setup.Controls.Find("cboDatabaseType", true)[0].Text = new DatabaseUtil(true, true).DatabaseTypes["ODBC"];
                var panel = Find<ConnectionPanelWithOracle>(setup);
                panel.DSN = "Security";
                panel.Database = panel.User = panel.Password = "security";

                // Order matters: Save writes DSN first, the connection test then sets Tested, and
                // the four select-all buttons fill the trees before the table test and the field
                // save run on them.
                Master999Env.Invoke(setup, "CmdSave_Click", setup, EventArgs.Empty);
                Assert.Equal("Security", env.Reg.RegistryValue("DSN"));
                Master999Env.Invoke(setup, "CmdConnection_Click", setup, EventArgs.Empty);
                Assert.True(env.Reg.BooleanValue("Tested"));
                foreach (var tree in new[] { "Header", "Transaction", "Segment", "Element" })
                    Master999Env.Invoke(setup, "Btn" + tree + "All_Click", setup, EventArgs.Empty);
                Master999Env.Invoke(setup, "CmdTest_Click", setup, EventArgs.Empty);
                Master999Env.Invoke(setup, "CmdSaveExport_Click", setup, EventArgs.Empty);

                Assert.Contains(watcher.Seen, s => s.Contains("Element Notes table verified"));
                Assert.Contains(watcher.Seen, s => s.Contains("Setup checks okay!"));
                // The saved element map is a single string, and CopyOfElement must appear in it
                // once every element field has been selected.
                Assert.Contains(@"ElementNotes\CopyOfElement", env.Reg.GetFieldInArray("999ElementFields").StringValue);
            }
        }

        [Fact]
        public void CreateSqlTablesRunsTheScriptOfEachTable()
        {
            using (var env = new Master999Env(true))
            using (var watcher = new DialogWatcher())
            {
                env.SaveConnection();
                // The tables are dropped so each script has to create its table anew, and
                // InstallScripts puts the scripts where the screen reads them.
                env.DropTables();
                env.InstallScripts();
                using (var form = new Frm999CreateTables("Creating_Tables.htm"))
                {
                    // Each tab carries a ScriptControl as its first control, and its execute
                    // button is pressed on every tab.
                    foreach (var script in form.Controls.Find("tabControl1", true)[0].Controls.Cast<TabPage>().Select(p => (ScriptControl)p.Controls[0]))
                        Master999Env.Invoke(script, "BtnExecuteScript_Click", script, EventArgs.Empty);
                }

                // One success message per table, and each table then exists and is empty.
                Assert.Equal(4, watcher.Seen.Count(s => s.Contains("successfully created")));
                foreach (var table in Master999Env.Tables)
                    Assert.Equal(0, env.Query("SELECT * FROM " + table).Rows.Count);
            }
        }

        [Fact]
        public void AcksInDatabaseListsTheStoredAcksAndShowsOne()
        {
            using (var env = new Master999Env(true))
            {
                env.SaveConnection();
                env.CreateTables();
                env.SaveAllFields();
                var export = new Commands999 { Path = env.CopySample(), NeedToExportToDb = true };
                Assert.True(export.Initialize());
                // The export stores the sample's two acks, which the grid must then list as two
                // rows.
                export.Execute();

                using (var form = new FrmSQL999(null))
                using (var watcher = new DialogWatcher(form))
                {
                    form.Show();
                    var grid = (DataGridView)form.Controls.Find("dgvAcks", true)[0];
                    Assert.Equal(2, grid.Rows.Count);
                    // Show opens a print preview, recognised by the window's type name at the
                    // start of its entry in Seen.
                    Master999Env.Invoke(form, "CmdShow_Click", form, EventArgs.Empty);
                    Assert.Contains(watcher.Seen, s => s.StartsWith("FrmHipaaPrintPreview"));
                }
            }
        }
    }
}
