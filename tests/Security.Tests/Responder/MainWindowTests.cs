using System.IO;
using DynamicArrayNamespace;
using System.Linq;
using System.Windows.Forms;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder;
using HIPAAUtilities.MainForm;
using Security.Tests.Master999;
using Xunit;

namespace Security.Tests.Responder
{
    public class MainWindowTests
    {
        internal static ToolStripMenuItem MenuItem(Form form, params string[] path)
        {
            var items = form.Controls.OfType<MenuStrip>().First().Items;
            ToolStripMenuItem item = null;
            foreach (var text in path)
            {
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "").Trim() == text);
                items = item.DropDownItems;
            }
            return item;
        }

        /// <summary>Chooses the file as File > Open does, picks the mode and presses Run until it ends.</summary>
        internal static void Run(frm270 form, string file, bool automatic, bool dataImport)
        {
            var presenter = ResponderEnv.Field<MainFormPresenter>(form, "_presenter");
            ResponderEnv.Invoke(presenter, "FileSelected", file, Path.GetFileName(file), false);
            ((RadioButton)form.Controls.Find(automatic ? "rdbAuto" : "rdbManual", true)[0]).Checked = true;
            ((CheckBox)form.Controls.Find("cbxData", true)[0]).Checked = dataImport;
            var run = (Button)form.Controls.Find("btnRun", true)[0];
            run.PerformClick();
            Assert.True(Master999Env.WaitFor(() => run.Text == "Run"));
        }

        internal static DataGridView Workplace(frm270 form) =>
            (DataGridView)ResponderEnv.Field<CntrlManualProcess>(form, "_cntrlManualProcess").Controls.Find("dgvResults", true)[0];

        [Fact]
        public void TheWindowOpensWithTheCodeSetsFromTheConfiguration()
        {
            using (var env = new ResponderEnv(true))
            using (var form = new frm270())
            {
                form.Show();
                Assert.StartsWith("HIPAA Eligibility Responder", form.Text);
                Assert.Contains(MenuItem(form, "CodeSets", "Q to Z").DropDownItems.Cast<ToolStripItem>(), i => i.Text == "Service Type Codes");
                Assert.NotEmpty(DictionariesEligibility.ServiceType);
            }
        }

        [Fact]
        public void RunWithoutAFileAsksForOne()
        {
            using (var env = new ResponderEnv(true))
            using (var form = new frm270())
            using (var watcher = new DialogWatcher(form))
            {
                form.Show();
                ResponderEnv.Invoke(form, "ProcessFile");
                Assert.True(Master999Env.WaitFor(() => watcher.Seen.Any(s => s.Contains("Please select a file to process first")), 10),
                    string.Join("\n", watcher.Seen));
            }
        }

        [Fact]
        public void RunInManualModeListsEachRequestInTheWorkplace()
        {
            using (var env = new ResponderEnv(true))
            using (var form = new frm270())
            using (var watcher = new DialogWatcher(form))
            {
                form.Show();
                Run(form, env.CopyRequests(), false, false);
                var grid = Workplace(form);
                Assert.True(grid.Visible);
                // Three patients: two subscribers and the dependent of the third subscriber.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new[] { "I15M0001", "I15M0002", "I15M0999" },
                    HandlerEligibility.colEBI.Values.Select(r => new DynamicArray(r).Value(43, 6).StringValue));
                Assert.Equal("EMMA", new DynamicArray(HandlerEligibility.colEBI[2]).Value(75, 2).StringValue);
            }
        }
    }
}
