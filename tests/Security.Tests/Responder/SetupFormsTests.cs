/*
 * Drives three Responder setup windows through the main form's menu and checks what they save.
 * Each test builds a ResponderEnv with a visible log window, opens a window with InDialog, changes
 * controls and presses save, then reads the registry, the field maps or the schema tree. InDialog
 * attaches a DialogWatcher to a new frm270, runs the test's steps on the first window the watcher
 * reports and closes it. If that window has not closed in time, the test fails with the watcher's
 * list of windows seen.
 */
using System.Linq;
using System.Windows.Forms;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder;
using Security.Tests.Master999;
using Xunit;

namespace Security.Tests.Responder
{
    public class SetupFormsTests
    {
        /// <summary>Opens the menu item's window and lets act work in it before it closes.</summary>
        private static void InDialog(ResponderEnv env, string[] menu, System.Action<Form> act)
        {
            using (var form = new frm270())
            using (var watcher = new DialogWatcher(form))
            {
                Form seen = null;
                watcher.Act = window =>
                {
                    // Only the first window reported is recorded and acted on; for any later
                    // window the callback returns true at once.
                    if (seen != null)
                        return true;
                    seen = window;
                    // Run once the watcher is done with this window, so that it sees the dialogs act opens.
                    window.BeginInvoke((System.Action)(() =>
                    {
                        act(window);
                        window.Close();
                    }));
                    return false;
                };
                form.Show();
                MainWindowTests.MenuItem(form, menu).PerformClick();
                // The wait ends once the window has been seen and is no longer visible. The
                // failure message joins watcher.Seen so a timeout shows which windows appeared.
                Assert.True(Master999Env.WaitFor(() => seen != null && !seen.Visible, 20), string.Join("\n", watcher.Seen));
            }
        }

        /// <summary>
        /// Searches all nested children and takes the first match; it throws when no control has
        /// the name.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        [Fact]
        public void ConnectionSetupSavesTheTablesAndTheirFields()
        {
            using (var env = new ResponderEnv(true))
            {
                env.CreateTables();
                // Clearing the header fields means only the dialog's save can give them a value;
                // Dispose still restores the pre-test value.
                env.Set("EligRequestHeaderFields", null);
                InDialog(env, new[] { "Database", "Connection and Data Fields" }, window =>
                {
                    Find<TextBox>(window, "txtEligRequestDetail").Text = "respond_detail";
                    HIPAAUtilities.Database.SQLSetupUtil.SelectAll(Find<TreeView>(window, "tvwEligRequestHeader"));
                    Find<Button>(window, "cmdSave").PerformClick();
                });

                Assert.Equal("respond_detail", env.Reg.RegistryValue("EligRequestDetail"));
                var fields = new DatabaseFieldsEligibility();
                fields.LoadRequestCollections();
                // Both the keys and the values of the map are compared exactly as the program
                // stores them.
                Assert.Equal("SubscriberID", fields.DictEligHeaderFields["SubscriberID"]);
                Assert.Equal("RecieverContact", fields.DictEligHeaderFields["ReceieverContact"]);
            }
        }

        [Fact]
        public void ApplicationSetupSavesTheOutboxAndOptions()
        {
            using (var env = new ResponderEnv(true))
            {
                InDialog(env, new[] { "Setup", "Application Setup" }, window =>
                {
                    // Each value differs from the env's baseline (Outbox is not Folder,
                    // MatchGender was true, ProcessedFiles was "Leave"), so the assertions below
                    // show the save wrote them.
                    Find<TextBox>(window, "txtOutbox").Text = env.Folder;
                    Find<CheckBox>(window, "chkMatchGender").Checked = false;
                    Find<RadioButton>(window, "optDelete").Checked = true;
                    Find<Button>(window, "btnSave").PerformClick();
                });

                Assert.Equal(env.Folder, env.Reg.RegistryValue("Outbox"));
                Assert.False(env.Reg.BooleanValue("MatchGender"));
                Assert.Equal("Delete", env.Reg.RegistryValue("ProcessedFiles"));
            }
        }

        [Fact]
        public void DatabaseSchemaListsTheColumnsOfEachTable()
        {
            using (var env = new ResponderEnv(true))
            {
                env.CreateTables();
                string[] columns = null;
                InDialog(env, new[] { "Database", "Database Schema" }, window =>
                {
                    // The node is looked up by its name, and the column name is the first word of
                    // each child node's text.
                    var node = Find<TreeView>(window, "tvwSchema").Nodes["CoveredMembers"];
                    columns = node.Nodes.Cast<TreeNode>().Select(n => n.Text.Split(' ')[0]).ToArray();
                });

                Assert.Contains("MemberID", columns);
                Assert.Contains("MemberBirthDate", columns);
            }
        }
    }
}
