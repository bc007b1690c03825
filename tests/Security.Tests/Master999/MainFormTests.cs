/*
 * Drives Frm999Main as a user would, through its menus and Run button, while DialogWatcher closes
 * every other window that opens and records its type, caption and texts. The tests check the
 * code-set menu built from configuration, the window each menu item opens, runs to the screen and
 * to the database, saving a code set, and saving options. Master999Env supplies the settings,
 * database and sample file for each test.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using HIPAA999Master;
using HIPAA999Master.Classes;
using HIPAAUtilities;
using HIPAAUtilities.MainForm;
using Xunit;

namespace Security.Tests.Master999
{
    public class MainFormTests
    {
        /// <summary>
        /// The menu is walked level by level by trimmed item text. First throws if any step is
        /// missing, and the item at the end of the path is returned.
        /// </summary>
        internal static ToolStripMenuItem MenuItem(Frm999Main form, params string[] path)
        {
            var items = form.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (var text in path)
            {
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text.Trim() == text);
                items = item.DropDownItems;
            }
            return item;
        }

        internal static void Run(Frm999Main form, string file, string output)
        {
            // The private presenter is read by reflection so that FileSelected can be called as if
            // the user had picked the file.
            var presenter = (MainFormPresenter)typeof(Frm999Main).GetField("_presenter", System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic).GetValue(form);
            Master999Env.Invoke(presenter, "FileSelected", file, System.IO.Path.GetFileName(file), false);
            var option = form.Controls.Find(output, true)[0];
            // The output option is found by control name and checked through reflection, which
            // works for any control with a Checked property.
            option.GetType().GetProperty("Checked").SetValue(option, true);
            var run = (Button)form.Controls.Find("btnRun", true)[0];
            run.PerformClick();
            // While a run is in progress the button reads "Stop"; WaitFor must see it change back
            // to "Run" when the run ends.
            Assert.Equal("Stop", run.Text);
            Assert.True(Master999Env.WaitFor(() => run.Text == "Run"));
        }

        [Fact]
        public void TheWindowOpensWithTheCodeSetsFromTheConfiguration()
        {
            using (var env = new Master999Env(true))
            using (var form = new Frm999Main())
            {
                form.Show();
                // The Code Sets menu lists exactly these four items, in this order.
                Assert.Equal(new[] { "Syntax Errors: Functional Group", "Syntax Errors: Transaction", "Syntax Errors: Segment", "Syntax Errors: Element" },
                    MenuItem(form, "Code Sets").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            }
        }

        /// <summary>
        /// Each window value is matched as a substring of a watcher entry, so it can be a form type
        /// name, a caption or a message text.
        /// </summary>
        [Theory]
        [InlineData("Logs", "Daily Logs", "FrmViewLog")]
        [InlineData("Logs", "Statistics", "FrmStats")]
        [InlineData("View", "EDI Editor", "FrmEdiEditor")]
        [InlineData("Help", "Settings Manager", "RegistryManagerForm: HIPAAsuite Registry Manager")]
        [InlineData("Help", "Troubleshooter", "ForceUninstaller")]
        [InlineData("Help", "About", "FrmAbout")]
        [InlineData("Help", "Project History", "FrmProjectHistory")]
        [InlineData("Help", "De-Identify Utility", "DeIdentifyUtil")]
        [InlineData("Help", "Features and Licenses", "FrmControlFeaturesNoTrial")]
        [InlineData("Help", "View Manual", "Can't find Manual.")]
        [InlineData("Help", "Report an Issue     Ctrl + I", "Report an issue site url is not configured")]
        [InlineData("Help", "HIPAA 999 Master Help", "MessageBoxForm")]
        [InlineData("Help", "Check For Updates", "Check For Updates")]
        [InlineData("Image", "Image File Options", "FrmHipaaImageFileOptions")]
        public void AMenuItemOpensItsWindow(string menu, string item, string window)
        {
            using (var env = new Master999Env(true))
            using (var form = new Frm999Main())
            using (var watcher = new DialogWatcher(form))
            {
                form.Show();
                MenuItem(form, menu, item).PerformClick();
                // If the window never appears, the failure message lists every window the watcher
                // saw.
                Assert.True(Master999Env.WaitFor(() => watcher.Seen.Any(s => s.Contains(window)), 10), string.Join("\n", watcher.Seen));
            }
        }

        [Fact]
        public void RunOnScreenShowsEachAckInThePreview()
        {
            using (var env = new Master999Env(true))
            using (var form = new Frm999Main())
            using (var watcher = new DialogWatcher(form))
            {
                form.Show();
                Run(form, env.CopySample(), "optScreen");
                // One print preview opens for each of the sample's two acks.
                Assert.Equal(2, watcher.Seen.Count(s => s.StartsWith("FrmHipaaPrintPreview")));
            }
        }

        [Fact]
        public void RunWithDataImportStoresTheAcks()
        {
            using (var env = new Master999Env(true))
            using (var form = new Frm999Main())
            using (var watcher = new DialogWatcher(form))
            {
                env.SaveConnection();
                env.CreateTables();
                env.SaveAllFields();
                form.Show();
                Run(form, env.CopySample(), "chkDataImport");
                // The sample gives the same counts as a command-line import: two acks and three
                // transaction responses.
                Assert.Equal(2, env.Query("SELECT * FROM ImplementationAck").Rows.Count);
                Assert.Equal(3, env.Query("SELECT * FROM TransactionResponse").Rows.Count);
            }
        }
        [Fact]
        public void ACodeSetOpensAndSavesIntoItsOwnList()
        {
            using (var env = new Master999Env(true))
            using (var form = new Frm999Main())
            using (var watcher = new DialogWatcher(form))
            {
                // Act runs once for each new window; for the code-set form it adds code 99 and
                // saves, then returning true lets the watcher close the window.
                watcher.Act = window =>
                {
                    if (window is FrmCodeSet)
                    {
                        var grid = (DataGridView)window.Controls.Find("dgvCodes", true)[0];
                        ((DataTable)grid.DataSource).Rows.Add("99", "Test Segment Error");
                        ((Button)window.Controls.Find("btnSave", true)[0]).PerformClick();
                    }
                    return true;
                };
                form.Show();
                MenuItem(form, "Code Sets", "Syntax Errors: Segment").PerformClick();

                // The new code goes into the segment dictionary only, and is also written to the
                // code sets file.
                Assert.Equal("Test Segment Error", Dictionaries999.SyntaxErrorsSegment["99"]);
                Assert.False(Dictionaries999.SyntaxErrorsElement.ContainsKey("99"));
                Assert.Contains("Test Segment Error", System.IO.File.ReadAllText(Master999Env.CodeSets));
            }
        }

        [Fact]
        public void OptionsSaveTheProgramSettings()
        {
            using (var env = new Master999Env(true))
            using (var form = new Frm999Main())
            using (var watcher = new DialogWatcher(form))
            {
                // Act handles the first window that opens whatever its type, and returns false so
                // the watcher keeps the options window open after Save instead of closing it.
                watcher.Act = window =>
                {
                    ((RadioButton)window.Controls.Find("rbScrBlk", true)[0]).Checked = true;
                    ((RadioButton)window.Controls.Find("optDelete", true)[0]).Checked = true;
                    ((Button)window.Controls.Find("btnSave", true)[0]).PerformClick();
                    return false;
                };
                form.Show();
                MenuItem(form, "Setup", "Options").PerformClick();

                // The chosen radio buttons are stored as "Black" for Screen and "Delete" for
                // ProcessedFiles.
                Assert.Equal("Black", env.Reg.RegistryValue("Screen"));
                Assert.Equal("Delete", env.Reg.RegistryValue("ProcessedFiles"));
            }
        }
    }
}
