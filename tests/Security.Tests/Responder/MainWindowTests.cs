/*
 * Tests drive the Responder main window through its menus, buttons and private members, which they
 * reach by reflection through ResponderEnv.Field and ResponderEnv.Invoke. Every test body runs
 * inside InWindow, which builds the environment, the form and a DialogWatcher, optionally creates
 * tables and a covered member, then shows the form. Run loads a request file and presses Run, and
 * results are checked in four places: the workplace grid, the HandlerEligibility.colEBI records
 * read through DynamicArray at fixed field positions, the outbox folder, and database queries.
 * Watcher.Act callbacks handle each dialog as it opens; a callback that returns true has the
 * window closed, and one that returns false leaves it open.
 */
using System;
using System.IO;
using DynamicArrayNamespace;
using System.Linq;
using System.Windows.Forms;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder;
using HIPAAEligibilityResponder.Classes;
using HIPAAUtilities.MainForm;
using Security.Tests.Master999;
using Xunit;

namespace Security.Tests.Responder
{
    public class MainWindowTests
    {
        /// <summary>
        /// Walks a chain of menu captions down from the form's menu bar and returns the last item
        /// found, so MenuItem(form, "Database", "Stored Eligibility Requests") yields that submenu
        /// entry; an empty path returns null.
        /// </summary>
        internal static ToolStripMenuItem MenuItem(Form form, params string[] path)
        {
            // Only the first MenuStrip on the form is searched; First throws if the form has none.
            var items = form.Controls.OfType<MenuStrip>().First().Items;
            ToolStripMenuItem item = null;
            foreach (var text in path)
            {
                // Ampersands and surrounding spaces are dropped before comparing, so a caption
                // such as "&Database" matches "Database"; a missing caption throws instead of
                // returning null.
                item = items.OfType<ToolStripMenuItem>().First(i => i.Text.Replace("&", "").Trim() == text);
                // The next caption in the path is looked up among this item's own dropdown
                // entries.
                items = item.DropDownItems;
            }
            return item;
        }

        /// <summary>Chooses the file as File > Open does, picks the mode and presses Run until it ends.</summary>
        internal static void Run(frm270 form, string file, bool automatic, bool dataImport)
        {
            // The presenter is a private field; calling its FileSelected with the full path and
            // the bare file name stands in for the file dialog.
            var presenter = ResponderEnv.Field<MainFormPresenter>(form, "_presenter");
            ResponderEnv.Invoke(presenter, "FileSelected", file, Path.GetFileName(file), false);
            ((RadioButton)form.Controls.Find(automatic ? "rdbAuto" : "rdbManual", true)[0]).Checked = true;
            ((CheckBox)form.Controls.Find("cbxData", true)[0]).Checked = dataImport;
            // Controls.Find searches child controls recursively, so the button is found however
            // deeply it is nested.
            var run = (Button)form.Controls.Find("btnRun", true)[0];
            run.PerformClick();
            // The Run button's caption changes while processing, so its return to "Run" marks the
            // end; the assertion fails if WaitFor gives up first.
            Assert.True(Master999Env.WaitFor(() => run.Text == "Run"));
        }

        /// <summary>
        /// The results grid belongs to the private manual-process control and is found by its
        /// control name inside it.
        /// </summary>
        internal static DataGridView Workplace(frm270 form) =>
            (DataGridView)ResponderEnv.Field<CntrlManualProcess>(form, "_cntrlManualProcess").Controls.Find("dgvResults", true)[0];

        /// <summary>
        /// The window behind the licence gate, with the tables made (and the company and one covered
        /// member, SMITH ANNA with one benefit) when the test needs them.
        /// </summary>
        private static void InWindow(Action<ResponderEnv, frm270, DialogWatcher> test, bool tables = false, bool covered = false,
            bool requestHeaderAsNamed = false)
        {
            // Passing true places the window behind the licence gate; the using blocks dispose the
            // watcher, then the form, then the environment once the test returns.
            using (var env = new ResponderEnv(true))
            using (var form = new frm270())
            using (var watcher = new DialogWatcher(form))
            {
                // Asking for a covered member also creates the tables, since the member rows need
                // them; requestHeaderAsNamed is passed straight to CreateTables.
                if (tables || covered)
                    env.CreateTables(requestHeaderAsNamed);
                if (covered)
                {
                    env.AddCompany();
                    env.AddCoveredMember("RSPM0001", "SMITH", "ANNA", "1980-02-10", "F");
                }
                form.Show();
                // The test body runs while the form is shown, so the dialogs its clicks open reach
                // the watcher.
                test(env, form, watcher);
            }
        }

        /// <summary>The one 271 file in the outbox.</summary>
        private static string Answer(ResponderEnv env, DialogWatcher watcher)
        {
            // All subdirectories are searched, and the watcher's log is the failure message so an
            // unexpected file count can be traced to the dialogs shown.
            var files = Directory.GetFiles(env.Outbox, "*", SearchOption.AllDirectories);
            Assert.True(files.Length == 1, string.Join("\n", watcher.Seen));
            // The file must also have been announced to the user by a "has been created" message
            // naming it.
            Assert.Contains(watcher.Seen, s => s.Contains(Path.GetFileName(files[0]) + " has been created"));
            return File.ReadAllText(files[0]);
        }

        /// <summary>
        /// Reads value 6 of field 43 from each colEBI record, in the order the collection
        /// enumerates them; the tests compare the result with member IDs such as RSPM0001.
        /// </summary>
        private static string[] MemberIds() =>
            HandlerEligibility.colEBI.Values.Select(r => new DynamicArray(r).Value(43, 6).StringValue).ToArray();

        [Fact]
        public void TheWindowOpensWithTheCodeSetsFromTheConfiguration()
        {
            InWindow((env, form, watcher) =>
            {
                Assert.StartsWith("HIPAA Eligibility Responder", form.Text);
                // The service type code set must appear under CodeSets > Q to Z, and its
                // dictionary must have been loaded.
                Assert.Contains(MenuItem(form, "CodeSets", "Q to Z").DropDownItems.Cast<ToolStripItem>(), i => i.Text == "Service Type Codes");
                Assert.NotEmpty(DictionariesEligibility.ServiceType);
            });
        }

        [Fact]
        public void RunWithoutAFileAsksForOne()
        {
            InWindow((env, form, watcher) =>
            {
                // ProcessFile is called directly with no file chosen, so only the prompt for a
                // file can follow.
                ResponderEnv.Invoke(form, "ProcessFile");
                Assert.True(Master999Env.WaitFor(() => watcher.Seen.Any(s => s.Contains("Please select a file to process first")), 10),
                    string.Join("\n", watcher.Seen));
            });
        }

        [Fact]
        public void RunInManualModeListsEachRequestInTheWorkplace()
        {
            InWindow((env, form, watcher) =>
            {
                // Manual mode without data import: requests are listed but neither stored nor
                // answered.
                Run(form, env.CopyRequests(), false, false);
                var grid = Workplace(form);
                Assert.True(grid.Visible);
                // Three patients: two subscribers and the dependent of the third subscriber.
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new[] { "RSPM0001", "RSPM0002", "RSPM0999" }, MemberIds());
                Assert.Equal("EMMA", new DynamicArray(HandlerEligibility.colEBI[2]).Value(75, 2).StringValue);
                // Manual mode writes no 271 file.
                Assert.Empty(Directory.GetFiles(env.Outbox));
            });
        }

        [Fact]
        public void RunInAutomaticModeWithDataImportStoresEachRequestAndAnswersIt()
        {
            InWindow((env, form, watcher) =>
            {
                // The automatic-processing settings are set before the run because Run only picks
                // the mode and the import flag.
                env.Autoprocess(true, true);
                Run(form, env.CopyRequests(), true, true);

                // Each of the file's three requests must be stored as one header row and one
                // detail row.
                Assert.Equal(3, env.Query("SELECT * FROM " + env.Table("EligRequestHeader")).Rows.Count);
                Assert.Equal(3, env.Query("SELECT * FROM " + env.Table("EligRequestDetail")).Rows.Count);
                // The answer goes to the outbox only where the EDI Exchange is licensed (it is not):
                // behind that check, the run's answer is written as WriteAutoresponse goes on to.
                Assert.Empty(Directory.GetFiles(env.Outbox));
                // The Commands270 instance is reached through the presenter's private processor,
                // whose type is read only as object here.
                var commands = ResponderEnv.Field<Commands270>(ResponderEnv.Field<object>(
                    ResponderEnv.Field<MainFormPresenter>(form, "_presenter"), "_processor"), "_cmd");
                var service = ResponderEnv.Field<Create271FileService>(commands, "_createService");
                // Calls the same outbox check and file write that the licence check skipped, so
                // the 271 the run built can be inspected.
                Assert.True(service.CheckOutbox() && service.WriteToFile(commands.ShortFileName, ""));

                // Single fails unless exactly one file was written.
                var answer = File.ReadAllText(Directory.GetFiles(env.Outbox).Single());
                Assert.Contains("ST*271*", answer);
                Assert.Contains("NM1*IL*1*SMITH*ANNA****MI*RSPM0001~", answer);
                // The members not covered are answered with a rejection: subscriber (75) and patient (67) not found.
                Assert.Contains("NM1*IL*1*GREEN*TOM****MI*RSPM0999~", answer);
                Assert.Contains("AAA*Y**75*C", answer);
                Assert.Contains("NM1*03*1*BROWN*EMMA~", answer);
                Assert.Contains("AAA*Y**67*C", answer);
            }, covered: true);
        }

        [Fact]
        public void TheResponseEditorSavesItsAnswerIntoTheRecord()
        {
            InWindow((env, form, watcher) =>
            {
                // For the response editor: answer Yes and save; returning true then has the editor
                // closed.
                watcher.Act = window =>
                {
                    if (window is Frm271CreateResponse)
                    {
                        ((RadioButton)window.Controls.Find("rdbYes", true)[0]).Checked = true;
                        ((Button)window.Controls.Find("btnSaveResponse", true)[0]).PerformClick();
                    }
                    return true;
                };
                Run(form, env.CopyRequests(), false, false);
                // Opens the response editor for the record keyed 2 in colEBI.
                ResponderEnv.Invoke(ResponderEnv.Field<CntrlManualProcess>(form, "_cntrlManualProcess"), "ViewResponses", 2);

                Assert.Contains(watcher.Seen, s => s.StartsWith("Frm271CreateResponse"));
                var record = new DynamicArray(HandlerEligibility.colEBI[2]);
                // Saving with Yes wrote "1" into subvalue 1 and "30" into subvalue 3 of field 104
                // of the record viewed.
                Assert.Equal("1", record.SubValue(104, 1, 1).StringValue);
                Assert.Equal("30", record.SubValue(104, 1, 3).StringValue);
                // Record 1 keeps an empty field 104, showing that the save touched only the record
                // that was edited.
                Assert.Equal("", new DynamicArray(HandlerEligibility.colEBI[1]).Field(104).StringValue);
            });
        }

        [Fact]
        public void StoredRequestsAreReadBackAPageAtATime()
        {
            // The workplace's query names the request header table EDI_EligRequestHeader itself.
            InWindow((env, form, watcher) =>
            {
                // Data import is on while the mode stays manual, so the run stores the requests
                // that the paging then reads back.
                env.Autoprocess(true, false);
                Run(form, env.CopyRequests(), false, true);
                var workplace = ResponderEnv.Field<CntrlManualProcess>(form, "_cntrlManualProcess");
                ((CheckBox)workplace.Controls.Find("chkPeriod", true)[0]).Checked = false;
                ((CheckBox)workplace.Controls.Find("chkLimit", true)[0]).Checked = true;
                // With the period filter off and the limit on, each page holds at most two
                // requests.
                workplace.Controls.Find("txtLimit", true)[0].Text = "2";
                // Clicks a paging button and returns the member IDs then held in colEBI, which
                // holds only the page just loaded.
                string[] Page(string button)
                {
                    ((Button)workplace.Controls.Find(button, true)[0]).PerformClick();
                    return MemberIds();
                }

                // Newest first: the last two requests of the file, then the first.
                Assert.Equal(new[] { "RSPM0999", "RSPM0002" }, Page("btnApplyQuerySettings"));
                // Load More returns the one remaining request, and the grid then shows only that
                // single row.
                Assert.Equal(new[] { "RSPM0001" }, Page("btnLoadMore"));
                Assert.Equal(1, Workplace(form).Rows.Count);
            }, tables: true, requestHeaderAsNamed: true);
        }

        [Fact]
        public void CreateResponseFileWritesThe271OfTheSelectedRequest()
        {
            InWindow((env, form, watcher) =>
            {
                Run(form, env.CopyRequests(), false, false);
                // Row 0 is the first request, SMITH ANNA, the covered member.
                Workplace(form).Rows[0].Selected = true;
                ((Button)form.Controls.Find("btnCrtRepFile", true)[0]).PerformClick();

                var answer = Answer(env, watcher);
                // The interchange header starts with empty authorization and security fields and a
                // ZZ sender qualifier followed by RSPPAYER.
                Assert.StartsWith("ISA*00*          *00*          *ZZ*RSPPAYER", answer);
                Assert.Contains("NM1*IL*1*SMITH*ANNA****MI*RSPM0001~", answer);
                // Only the selected request is answered, so the third request's member is absent.
                Assert.DoesNotContain("RSPM0999", answer);
            }, covered: true);
        }

        [Fact]
        public void StoredRequestsListTheRequestsARunStored()
        {
            InWindow((env, form, watcher) =>
            {
                // -1 tells a window that never opened apart from one that opened with no rows.
                var rows = -1;
                watcher.Act = window =>
                {
                    if (window is HIPAAEligibility.FrmEligSQLRequests)
                        rows = ((DataGridView)window.Controls.Find("dgvRequests", true)[0]).Rows.Count;
                    return true;
                };
                env.Autoprocess(true, false);
                Run(form, env.CopyRequests(), false, true);
                MenuItem(form, "Database", "Stored Eligibility Requests").PerformClick();
                // The three requests stored by the run are listed.
                Assert.Equal(3, rows);
            }, tables: true);
        }

        [Fact]
        public void StoredCoveredMembersShowTheirBenefits()
        {
            InWindow((env, form, watcher) =>
            {
                string shown = null;
                watcher.Act = window =>
                {
                    if (window is HIPAAEligibility.FrmEligResponseMembers)
                    {
                        var members = (DataGridView)window.Controls.Find("dgvHeader", true)[0];
                        var benefits = (DataGridView)window.Controls.Find("dgvDetail", true)[0];
                        // Joins the first member's name, the number of benefit rows and the first
                        // benefit's plan name; SMITH with one benefit on plan "I15 GOLD" gives
                        // "SMITH 1 I15 GOLD".
                        shown = members.Rows[0].Cells["MemberName"].Value + " " + benefits.Rows.Count + " " + benefits.Rows[0].Cells["PlanName"].Value;
                    }
                    return true;
                };
                MenuItem(form, "Database", "Stored Covered Members/Benefits").PerformClick();
                Assert.Equal("SMITH 1 I15 GOLD", shown);
            }, covered: true);
        }

        [Fact]
        public void AStoredRequestIsAnsweredFromItsWindowAndItsResponseStored()
        {
            InWindow((env, form, watcher) =>
            {
                watcher.Act = window =>
                {
                    if (window is HIPAAEligibility.FrmEligSQLRequests)
                    {
                        // Newest first: the last row is the first request of the file, SMITH ANNA.
                        var grid = (DataGridView)window.Controls.Find("dgvRequests", true)[0];
                        // Making the last row current selects the request the create-response
                        // button then answers.
                        grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
                        // Clicked once the watcher is done with this window, so that it sees the dialogs the click opens.
                        window.BeginInvoke((Action)(() =>
                        {
                            // The click runs first, then the requests window is closed, which ends
                            // the menu call's wait.
                            window.Controls.OfType<ToolStrip>().First().Items["tsbCreateResponse"].PerformClick();
                            window.Close();
                        }));
                        // False keeps the window open for the deferred click queued above.
                        return false;
                    }
                    if (window is Frm271CreateResponse)
                    {
                        ((RadioButton)window.Controls.Find("rdbYes", true)[0]).Checked = true;
                        ((Button)window.Controls.Find("btnSaveResponse", true)[0]).PerformClick();
                        ((Button)window.Controls.Find("btnDone", true)[0]).PerformClick();
                        // The editor is closed by its own Done button, so the watcher leaves it
                        // alone.
                        return false;
                    }
                    return true;
                };
                env.Autoprocess(true, false);
                Run(form, env.CopyRequests(), false, true);
                // The run has stored the requests, so the window opened here has rows to choose
                // from.
                MenuItem(form, "Database", "Stored Eligibility Requests").PerformClick();

                var answer = Answer(env, watcher);
                Assert.Contains("NM1*IL*1*SMITH*ANNA****MI*RSPM0001~", answer);
                Assert.DoesNotContain("GREEN", answer);
                // The response is stored as a header with the member's record under it.
                var member = env.Query("SELECT * FROM " + env.Table("EligResponseMembers")).Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal("SMITH", member["SubscriberName"]);
                // The member row's EligibilityID must equal the ID of the one header row, tying
                // the member to its response.
                Assert.Equal(env.Query("SELECT ID FROM " + env.Table("EligResponseHeader")).Rows.Cast<System.Data.DataRow>().Single()[0], member["EligibilityID"]);
            }, covered: true);
        }

        /// <summary>
        /// Each row names a menu, one of its items, and the start of the window type name that the
        /// watcher must record.
        /// </summary>
        [Theory]
        [InlineData("Log", "Daily Log", "FrmViewLog")]
        [InlineData("Log", "Statistics", "FrmStats")]
        [InlineData("View", "EDI Editor", "FrmEdiEditor")]
        [InlineData("Setup", "Company Setup", "FrmCompanySetup")]
        [InlineData("Setup", "Delimiters Setup", "FrmDelimiters")]
        [InlineData("Setup", "Member Search Option Setup", "FrmMemberSearchConditionSetup")]
        [InlineData("Setup", "Database Archiving Setup", "FrmDatabaseArchivingSetup")]
        [InlineData("Database", "Table Creation", "Frm270CreateTable")]
        [InlineData("Database", "Fields Mapping", "Frm270FieldMappings")]
        [InlineData("Database", "Stored Eligibility Responses", "FrmEligCheckerSQLRecords")]
        [InlineData("Database", "Covered Health Plans Benefits", "FrmEligCoveredPlan")]
        [InlineData("Database", "Load Membership from Excel", "FrmImportFromExcel")]
        [InlineData("Database", "Database Archiving", "FrmDatabaseArchiving")]
        [InlineData("Help", "Settings Manager", "RegistryManagerForm")]
        [InlineData("Help", "Troubleshooter", "ForceUninstaller")]
        [InlineData("Help", "About", "FrmAbout")]
        [InlineData("Help", "Project History", "FrmProjectHistory")]
        [InlineData("Help", "Features and Licenses", "FrmControlFeatures")]
        public void AMenuItemOpensItsWindow(string menu, string item, string window)
        {
            InWindow((env, form, watcher) =>
            {
                MenuItem(form, menu, item).PerformClick();
                // Opening the window may be deferred, so the check polls the watcher's log instead
                // of reading it once; Database items get the tables first.
                Assert.True(Master999Env.WaitFor(() => watcher.Seen.Any(s => s.StartsWith(window)), 10), string.Join("\n", watcher.Seen));
            }, tables: menu == "Database");
        }

        [Fact]
        public void StatisticsCountTheRequestsOfAFileRead()
        {
            InWindow((env, form, watcher) =>
            {
                // Clearing the stored statistics first means the total of 3 checked below comes
                // from this run alone.
                env.Set("CurrentStats", null);
                Run(form, env.CopyRequests(), false, false);
                MenuItem(form, "Log", "Statistics").PerformClick();
                Assert.True(watcher.Seen.Any(s => s.StartsWith("FrmStats") && s.Contains("Total Records Processed: 3")), string.Join("\n", watcher.Seen));
            });
        }

        [Fact]
        public void TheResponseEditorAsksForTheEligibilityAndTheRejectedServiceTypeAndKeepsTheMilitaryInformation()
        {
            InWindow((env, form, watcher) =>
            {
                // -1 shows whether the rejection grid was ever read.
                var rejections = -1;
                watcher.Act = window =>
                {
                    // The Military Info dialog gets the first entry of each of its three lists and
                    // is saved; returning false leaves it to close itself.
                    if (window is FrmMPI)
                    {
                        foreach (var name in new[] { "cmbInfoStatus", "cmbEmployment", "cmbAffiliation" })
                            ((ComboBox)window.Controls.Find(name, true)[0]).SelectedIndex = 0;
                        ((Button)window.Controls.Find("btnSave", true)[0]).PerformClick();
                        return false;
                    }
                    if (window is Frm271CreateResponse)
                    {
                        // Once the watcher is done with this window, so that it sees the dialogs these open.
                        window.BeginInvoke((Action)(() =>
                        {
                            // Add Benefit with no eligibility chosen, then Military Info, then Save.
                            ResponderEnv.Invoke(window, "BtnAddBenifit_Click", null, EventArgs.Empty);
                            // Adding a benefit with no eligibility chosen must raise a warning;
                            // Military Info then opens the dialog handled above.
                            ResponderEnv.Invoke(window, "BtnMPI_Click", null, EventArgs.Empty);
                            // A 2110C rejection with its reason and follow-up but its service type cleared.
                            ((RadioButton)window.Controls.Find("rdbSubInformationLevel", true)[0]).Checked = true;
                            ((ComboBox)window.Controls.Find("cmbServiceTypeReject", true)[0]).SelectedIndex = -1;
                            ((RadioButton)window.Controls.Find("rdbValid", true)[0]).Checked = true;
                            ((ComboBox)window.Controls.Find("cmbRejectReason", true)[0]).SelectedIndex = 0;
                            ((ComboBox)window.Controls.Find("cmbFollowupCode", true)[0]).SelectedIndex = 0;
                            // The rejection has a reason and follow-up but no service type, so it
                            // is refused, and the grid should stay empty.
                            ResponderEnv.Invoke(window, "BtnAddRejection_Click", null, EventArgs.Empty);
                            rejections = ((DataGridView)window.Controls.Find("dgvRejection", true)[0]).Rows.Count;
                            ((Button)window.Controls.Find("btnSaveResponse", true)[0]).PerformClick();
                            window.Close();
                        }));
                        return false;
                    }
                    return true;
                };
                Run(form, env.CopyRequests(), false, false);
                ResponderEnv.Invoke(ResponderEnv.Field<CntrlManualProcess>(form, "_cntrlManualProcess"), "ViewResponses", 1);

                Assert.Contains(watcher.Seen, s => s.EndsWith("Please give at least Eligibility Status Information"));
                Assert.Contains(watcher.Seen, s => s.EndsWith("You have to give an Eligibility Status Code"));
                // Zero rows confirms the rejection without a service type was not added.
                Assert.Equal(0, rejections);
                var mpi = new DynamicArray(HandlerEligibility.colEBI[1]);
                // Field 115 values 1 to 3 must hold the first key of each code dictionary,
                // matching the first list entry chosen in the dialog.
                Assert.Equal(Code(DictionariesEligibility.InformationStatusCode), mpi.Value(115, 1).StringValue);
                Assert.Equal(Code(DictionariesEligibility.EmploymentStatusCode), mpi.Value(115, 2).StringValue);
                Assert.Equal(Code(DictionariesEligibility.GovernmentServiceAffiliationCode), mpi.Value(115, 3).StringValue);
            });
        }

        /// <summary>
        /// Returns the first key as the dictionary enumerates it, used as the code that the first
        /// list entry stands for.
        /// </summary>
        private static string Code(System.Collections.Generic.Dictionary<string, string> codes) => codes.Keys.First();

        [Fact]
        public void FindResponsesInTheDatabaseMarksWhetherTheMemberIsCovered()
        {
            InWindow((env, form, watcher) =>
            {
                Run(form, env.CopyRequests(), false, false);
                var grid = Workplace(form);
                var find = (Button)form.Controls.Find("btnFindResponses", true)[0];
                // Selects a grid row, runs Find Responses and reads value 1 of field 120 from
                // record row + 1, since the grid rows count from 0 and the colEBI keys are one
                // higher.
                string Found(int row)
                {
                    grid.Rows[row].Selected = true;
                    find.PerformClick();
                    return new DynamicArray(HandlerEligibility.colEBI[row + 1]).Value(120, 1).StringValue;
                }

                // Row 0, SMITH ANNA, is in the membership and is marked "1"; row 2, whose member
                // was not added, is marked "0".
                Assert.Equal("1", Found(0));
                Assert.Equal("0", Found(2));
            }, covered: true);
        }

        [Fact]
        public void ViewReportPreviewsTheAnsweredRequests()
        {
            InWindow((env, form, watcher) =>
            {
                Run(form, env.CopyRequests(), false, false);
                Workplace(form).Rows[0].Selected = true;
                ((Button)form.Controls.Find("btnFindResponses", true)[0]).PerformClick();
                var report = (Button)form.Controls.Find("btnReport", true)[0];
                // Finding responses for the selected row is what enables the report button.
                Assert.True(report.Enabled);
                report.PerformClick();
                Assert.True(Master999Env.WaitFor(() => watcher.Seen.Any(s => s.StartsWith("FrmHipaaPrintPreview")), 10), string.Join("\n", watcher.Seen));
            }, covered: true);
        }
    }
}
