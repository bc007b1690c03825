/*
 * Runs the eligibility programs end to end on a sample 270 request. The request is parsed into one
 * record per patient, exported to the request tables and read back. Patients are matched against
 * covered-member tables, answered in 271 interchanges and archived by age, and the code lists are
 * loaded. All tests but the last open an EligibilityEnv in a using block, and the helpers below
 * depend on its tables, inserts and queries. Tests that need a connection get one from Open and
 * close it themselves. Variant request files written to the temp folder are deleted afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using Xunit;

namespace Security.Tests.Eligibility
{
    public class EligibilityJobsTests
    {
        /// <summary>
        /// The sample request resolved once for all tests; tests that need a variant copy its text
        /// and edit that copy rather than the file.
        /// </summary>
        private static readonly string Request = EligibilityEnv.DataFile("Eligibility", "Data", "request.270");

        [Fact]
        public void Handler270MakesOneRecordForEachPatientWithItsInquiries()
        {
            // The environment is disposed at the end of the block, so nothing it sets up is seen
            // by the next test.
            using (new EligibilityEnv())
            {
                var records = EligibilityEnv.Parse(Request);

                // Two patients in the request give two records: the subscriber first, then the
                // dependent.
                Assert.Equal(2, records.Count);
                // the subscriber who is the patient
                Assert.Equal("Y", records[0].Field(60).StringValue);
                Assert.Equal("ELGM0001", records[0].Value(43, 6).StringValue);
                // Values turns field 65 into one string per value, so this checks three values in
                // order.
                Assert.Equal(new[] { "30", "1", "88" }, Values(records[0], 65));
                // the dependent, with her subscriber's data carried over
                Assert.Equal("N", records[1].Field(60).StringValue);
                Assert.Equal("ROE", records[1].Value(43, 1).StringValue);
                Assert.Equal("ANNA", records[1].Value(75, 2).StringValue);
                // The dependent's first value holds two subvalues, "30" and "35", joined by the
                // subvalue mark; "AL" is a separate second value.
                Assert.Equal(new[] { "30" + Unidata.SVM + "35", "AL" }, Values(records[1], 65));
                Assert.Equal("ELGPAYER", records[1].Value(20, 6).StringValue);
            }
        }

        [Fact]
        public void Handler270MakesOneRecordForEachOfTwoDependents()
        {
            using (new EligibilityEnv())
            {
                // A fixed name in the temp folder; the finally block removes it even when an
                // assertion fails.
                var twoDependents = Path.Combine(Path.GetTempPath(), "two-dependents.270");
                // Adds a second dependent (HL 6 under parent HL 4) after the first dependent's
                // last EQ, using six segments (HL, TRN, NM1, DMG, INS, EQ), so the SE count goes
                // from 27 to 33 to keep the transaction's count consistent.
                File.WriteAllText(twoDependents, File.ReadAllText(Request)
                    .Replace("EQ*AL~", "EQ*AL~HL*6*4*23*0~TRN*1*ELGTRACE4*9877281234~NM1*03*1*ROE*BEN~DMG*D8*20120101*M~INS*N*19~EQ*1~")
                    .Replace("SE*27*1401~", "SE*33*1401~"));
                try
                {
                    var records = EligibilityEnv.Parse(twoDependents);

                    // Subscriber plus two dependents gives three records.
                    Assert.Equal(3, records.Count);
                    Assert.Equal("ANNA", records[1].Value(75, 2).StringValue);
                    Assert.Equal(new[] { "30" + Unidata.SVM + "35", "AL" }, Values(records[1], 65));
                    // the second dependent starts again from her subscriber's data
                    Assert.Equal("BEN", records[2].Value(75, 2).StringValue);
                    Assert.Equal("ROE", records[2].Value(43, 1).StringValue);
                    // The second dependent's field 65 holds only its own EQ*1, with nothing of the
                    // first dependent's "30", "35" or "AL" left over.
                    Assert.Equal(new[] { "1" }, Values(records[2], 65));
                }
                finally
                {
                    File.Delete(twoDependents);
                }
            }
        }

        [Fact]
        public void SQLExport270StoresTheRequestsAndSqlToArray270ReadsOneBack()
        {
            using (var env = new EligibilityEnv())
            {
                // Creates the request and response tables under the environment's prefix;
                // env.Table resolves each plain name to its prefixed one in the queries below.
                env.CreateTables("EligRequestHeader", "EligRequestDetail", "EligRequestValidation", "EligResponseHeader", "EligResponseMembers", "EligResponseBenefits");
                var records = EligibilityEnv.Parse(Request);
                var export = new SQLExport270();
                // Initialize returns false when the export cannot start, so the test stops here
                // rather than on the first write.
                Assert.True(export.Initialize(""));
                foreach (var record in records)
                    Assert.True(export.WriteSQLEligibilityRecord(record, "request.270", false, HandlerEligibility.version));
                // Finish is called once, after every record has been written.
                export.Finish();

                var headers = env.Query("SELECT EligRequestID, SubscriberID, DependentFirstName FROM " + env.Table("EligRequestHeader") + " ORDER BY EligRequestID");
                // The subscriber's header has no dependent first name, hence "ELGM0001:" with
                // nothing after the colon.
                Assert.Equal(new[] { "ELGM0001:", "ELGM0002:ANNA" }, headers.Rows.Cast<DataRow>().Select(r => r[1] + ":" + r[2]));
                Assert.Equal(5, env.Query("SELECT * FROM " + env.Table("EligRequestDetail")).Rows.Count);
                var db = Open();
                // Rebuilds the dependent's record from the stored header and detail rows, keyed by
                // her EligRequestID.
                var stored = SqlToArray270.GetRequestWithEligibilityInfo(db, headers.Rows[1][0].ToString());
                db.CloseConnection();
                Assert.Equal("ROE", stored.Value(75, 1).StringValue);
                Assert.Equal("MARY", stored.Value(43, 2).StringValue);
                Assert.Equal(records[1].Field(58).StringValue, stored.Field(58).StringValue);
                // Field 65 must come back with the same values and subvalues it was exported with.
                Assert.Equal(Values(records[1], 65), Values(stored, 65));
                // the subscriber's trace and the dependent's, each loop with its number in one value
                Assert.Equal(records[1].Field(40).StringValue, stored.Field(40).StringValue);
            }
        }

        [Fact]
        public void SQLExport270StoresTheHeaderWithTheGroupsApplicationCodes()
        {
            using (var env = new EligibilityEnv())
            {
                env.CreateTables("EligRequestHeader", "EligRequestDetail");
                // the connection setup with the optional file level fields (GS02, GS03, ...) checked too
                using (var tree = new TreeView())
                {
                    // Fills the tree with the header fields as the setup screen shows them; the
                    // loop then checks each top node together with its own child nodes.
                    SQLSetupEligUtil.FillRequestHeaderNodes(tree);
                    foreach (TreeNode node in tree.Nodes)
                        foreach (TreeNode field in node.Nodes.Cast<TreeNode>().Append(node))
                            field.Checked = true;
                    // The checked field lists are stored under the setting the export reads to
                    // choose which header columns to fill.
                    env.SetFieldInArray("EligRequestHeaderFields", SQLSetupUtil.CheckedNodesInArrays(tree));
                }
                // as the command line <file>,X stores it
                LogEligibility.Instance.WithoutMessage = true;
                var export = new SQLExport270();
                Assert.True(export.Initialize(""));
                // Only the subscriber's record is written, so the query below finds a single
                // header row.
                export.WriteSQLEligibilityRecord(EligibilityEnv.Parse(Request)[0], "request.270", false, HandlerEligibility.version);
                export.Finish();

                // Single fails if the export wrote no header row or more than one.
                var header = env.Query("SELECT AppSenderCode, AppRecieverCode FROM " + env.Table("EligRequestHeader")).Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "ELGSUBMITTER", "ELGPAYER" }, header.ItemArray);
            }
        }

        [Fact]
        public void SqlToArrayCoveredFindsACoveredMemberByTheDefaultSearchOptionsAndRejectsAnother()
        {
            using (var env = new EligibilityEnv())
            {
                // Only ELGM0001 is in the covered tables, so the subscriber can be found and the
                // dependent cannot.
                var db = CoverTheFirstSubscriber(env);
                var records = EligibilityEnv.Parse(Request);
                var covered = new SqlToArrayCovered(db);

                Assert.Equal(CoveredMembersSearchResults.Success, covered.FindMember(records[0], new CoveredMemberSearchParams(records[0])));
                // A successful search leaves field 101 empty.
                Assert.Equal("", records[0].Field(101).StringValue);
                Assert.Equal(CoveredMembersSearchResults.PatientnotFound, covered.FindMember(records[1], new CoveredMemberSearchParams(records[1])));
                // A failed search writes reject code 67 into field 101, value 1, which the 271
                // later sends in its AAA segment.
                Assert.Equal("67", records[1].Value(101, 1).StringValue);
                db.CloseConnection();
            }
        }

        [Fact]
        public void SqlToArrayCoveredKeepsTheDependentsAddressApartFromHerSubscribers()
        {
            using (var env = new EligibilityEnv())
            {
                env.CreateTables("CoveredMembers", "CoveredBenefits", "CoveredPlans");
                // The subscriber's row carries MemberID, and the dependent's row below is linked
                // only through SubscriberID.
                env.Insert("CoveredMembers", "MemberID", "ELGM0002", "MemberIDQual", "MI", "MemberName", "ROE", "MemberFirstName", "MARY",
                    "MemberBirthDate", "1975-05-20", "MemberSex", "F", "MemberAddress1", "1 MAIN ST", "MemberCity", "SPRINGFIELD");
                env.Insert("CoveredMembers", "SubscriberID", "ELGM0002", "MemberName", "ROE", "MemberFirstName", "ANNA",
                    "MemberBirthDate", "2010-03-10", "MemberSex", "F", "MemberAddress1", "2 OAK AVE", "MemberCity", "SHELBYVILLE");
                var db = Open();
                var dependent = EligibilityEnv.Parse(Request)[1];

                Assert.Equal(CoveredMembersSearchResults.Success, new SqlToArrayCovered(db).FindMember(dependent, new CoveredMemberSearchParams(dependent)));
                db.CloseConnection();

                // The dependent's own address ends up in fields 83 and 84.
                Assert.Equal(new[] { "2 OAK AVE", "SHELBYVILLE" }, new[] { dependent.Value(83, 1).StringValue, dependent.Value(84, 1).StringValue });
                // The subscriber's address goes to fields 51 and 52, so the two are not
                // overwritten by each other.
                Assert.Equal(new[] { "1 MAIN ST", "SPRINGFIELD" }, new[] { dependent.Value(51, 1).StringValue, dependent.Value(52, 1).StringValue });
            }
        }

        [Fact]
        public void Create271StringAnswersAFoundMemberAndRejectsAPatientNotFound()
        {
            using (var env = new EligibilityEnv())
            {
                var db = CoverTheFirstSubscriber(env);
                var records = EligibilityEnv.Parse(Request);
                var covered = new SqlToArrayCovered(db);
                var company = Company(env, db);

                var answer = new Create271String();
                // A null trading partner is accepted; the interchange header is built from the
                // company setup and the first record.
                Assert.True(answer.Start271(company, null, records[0], HandlerEligibility.version));
                foreach (var record in records)
                    answer.AutoresponseTransaction(record, covered.FindMember);
                answer.WrapUp();
                db.CloseConnection();

                // Trimming removes any line breaks between segments, and the text after the last
                // "~" becomes an empty last item.
                var segments = answer.ResultString.Split('~').Select(s => s.Trim()).ToList();
                // ISA is fixed width, so its first 70 characters run through the padded receiver
                // ID and its separator; the date and time fields after it are left out because
                // they change per run.
                Assert.Equal("ISA*00*          *00*          *ZZ*ELGPAYER       *ZZ*ELGSUBMITTER   *", segments[0].Substring(0, 70));
                // Index 0 is ISA and index 1 is GS, so the transaction header is third.
                Assert.Equal("ST*271*0001*005010X279A1", segments[2]);
                // the subscriber found, with his inquiry answered in his 2110C loop; the envelope counts its segments
                var john = segments.IndexOf("NM1*IL*1*DOE*JOHN****MI*ELGM0001");
                Assert.Equal(new[] { "DMG*D8*19800115*M", "EB" }, new[] { segments[john + 1], segments[john + 2].Substring(0, 2) });
                // the dependent not found: rejected in her 2100D loop
                var anna = segments.IndexOf("NM1*03*1*ROE*ANNA");
                Assert.Equal("AAA*Y**67*C", segments[anna + 1]);
                // X12 counts ST through SE in SE01; of the non-empty segments, ISA, GS, GE and IEA
                // lie outside the set, hence the minus 4, and the empty last item is excluded by
                // the filter.
                Assert.Equal("SE*" + (segments.Count(s => s != "") - 4) + "*0001", segments.First(s => s.StartsWith("SE*")));
            }
        }

        /// <summary>
        /// With the source verified against the company setup (the Responder's default), one run that answers file after file
        /// with one Create271String (as auto reads an inbox) rejects the 270 from another payer and answers the next one, from
        /// the company's payer, with its member loops.
        /// </summary>
        [Fact]
        public void TheVerifiedSourceRejectsAnotherPayerAndAnswersTheCompanysInTheNextFileOfTheRun()
        {
            using (var env = new EligibilityEnv())
            {
                var db = CoverTheFirstSubscriber(env);
                // With this setting on, the source in the request is compared with the company's
                // own values set below.
                env["VerifySourceAgainstCompanySetuptable"] = true;
                var company = Company(env, db);
                company.EDINO = "ELGPAYER";
                company.SourceName = "Eligibility Health Plan";
                company.SourceIDQual = "PI";
                company.SourceID = "ELGPAYER";
                var partner = new TradingPartnerUtility { Status = "Test only" };
                partner.EdiIdentification.ReceiverIDQualifier = "ZZ";
                partner.EdiIdentification.ReceiverID = "ELGSUBMITTER";
                partner.EdiIdentification.ReceiverAppCode = "ELGSUBMITTER";
                var otherPayer = Path.Combine(Path.GetTempPath(), "other-payer.270");
                // Changes only the payer ID, so this file's source no longer matches the
                // company's.
                File.WriteAllText(otherPayer, File.ReadAllText(Request).Replace("*PI*ELGPAYER~", "*PI*ELGOTHER~"));

                var answer = new Create271String();
                // The one Create271String is reused for both files; ToList runs them in order,
                // each through Start271, answering and WrapUp.
                var answers = new[] { otherPayer, Request }.Select(file =>
                {
                    var request = EligibilityEnv.Parse(file)[0];
                    Assert.True(answer.Start271(company, partner, request, HandlerEligibility.version));
                    answer.AutoresponseTransaction(request, new SqlToArrayCovered(db).FindMember);
                    answer.WrapUp();
                    return answer.ResultString;
                }).ToList();
                // both requests in one 271: the company's payer after the rejected one is answered too
                var both = new[] { otherPayer, Request }.Select(file => EligibilityEnv.Parse(file)[0]).ToList();
                Assert.True(answer.Start271(company, partner, both[0], HandlerEligibility.version));
                foreach (var request in both)
                    answer.AutoresponseTransaction(request, new SqlToArrayCovered(db).FindMember);
                answer.WrapUp();
                answers.Add(answer.ResultString);
                db.CloseConnection();
                File.Delete(otherPayer);

                // Reject code 79 for the unmatched source, with no subscriber loop after it.
                Assert.Contains("~AAA*N**79*C~", answers[0]);
                Assert.DoesNotContain("NM1*IL*", answers[0]);
                // no rejection in its 2000A loop, and the company's source in 2100A
                Assert.Contains("~HL*1**20*1~NM1*PR*2*Eligibility Health Plan*****PI*ELGPAYER~", answers[1]);
                Assert.Contains("~NM1*IL*1*DOE*JOHN****MI*ELGM0001~", answers[1]);
                Assert.Contains("~AAA*N**79*C~", answers[2]);
                Assert.Contains("~NM1*IL*1*DOE*JOHN****MI*ELGM0001~", answers[2]);
            }
        }

        /// <summary>
        /// An auto response closes its transaction set after each thousandth inquiry, and its group counts the sets;
        /// the next set opens its own receiver loop under its own payer, also for the same receiver. The same
        /// instance starts its count again for the next interchange; the time is the 24-hour one.
        /// </summary>
        [Fact]
        public void Create271StringOpensANewReceiverLoopInTheSetAfterTheThousandthTransaction()
        {
            using (var env = new EligibilityEnv())
            {
                var db = CoverTheFirstSubscriber(env);
                var record = EligibilityEnv.Parse(Request)[0];
                var covered = new SqlToArrayCovered(db);
                // Counts segments whose tag is exactly the given one, using the "*" after it and
                // ordinal comparison.
                int Count(string text, string segment) => text.Split('~').Count(s => s.StartsWith(segment + "*", StringComparison.Ordinal));

                var answer = new Create271String();
                var before = DateTime.Now.ToString("HHmmss");
                Assert.True(answer.Start271(Company(env, db), null, record, HandlerEligibility.version));
                // Exactly 1000 inquiries still fit in a single transaction set.
                for (int i = 0; i < 1000; i++)
                    answer.AutoresponseTransaction(record, covered.FindMember);
                answer.WrapUp();
                var after = DateTime.Now.ToString("HHmmss");
                // After splitting on "*", index 5 is GS05, the group time.
                string gs05 = answer.ResultString.Split('~').Single(s => s.StartsWith("GS*", StringComparison.Ordinal)).Split('*')[5];
                // HHmmss has a fixed width, so ordinal comparison follows the clock; the group
                // time must lie between the two readings taken around the run.
                Assert.InRange(string.CompareOrdinal(gs05, before), 0, int.MaxValue);
                Assert.InRange(string.CompareOrdinal(gs05, after), int.MinValue, 0);
                Assert.Equal(new[] { 1, 1 }, new[] { Count(answer.ResultString, "ST"), Count(answer.ResultString, "SE") });
                Assert.Contains("~GE*1*", answer.ResultString);

                // Starting the same instance again begins a new interchange, and the counts below
                // cover only this one.
                Assert.True(answer.Start271(Company(env, db), null, record, HandlerEligibility.version));
                // The loop condition runs 1001 times, so the last inquiry opens a second set.
                for (int i = 0; i <= 1000; i++)
                    answer.AutoresponseTransaction(record, covered.FindMember);
                answer.WrapUp();
                db.CloseConnection();

                Assert.Equal(new[] { 2, 2 }, new[] { Count(answer.ResultString, "ST"), Count(answer.ResultString, "SE") });
                Assert.Contains("~GE*2*", answer.ResultString);
                // The text from the last ST onwards is the second set only.
                string secondSet = answer.ResultString.Substring(answer.ResultString.LastIndexOf("ST*271*", StringComparison.Ordinal));
                // HL numbers start again at 1 in the new set: the source at level 20, the receiver
                // at 21 under it, and the subscriber at 22 under that.
                Assert.Contains("~HL*1**20*1~", secondSet);
                Assert.Contains("~HL*2*1*21*1~", secondSet);
                Assert.Contains("~HL*3*2*22*0~", secondSet);
            }
        }

        [Fact]
        public void ArchiveServiceMovesTheOldRequestsToTheArchiveTables()
        {
            using (var env = new EligibilityEnv())
            {
                env.CreateTables("EligRequestHeader", "EligRequestDetail");
                // Each archive table copies the layout of its source table so that rows can be
                // moved across.
                env.CreateTableLike("EligRequestHeader", EligibilityEnv.Prefix + "EligRequestHeaderArchive");
                env.CreateTableLike("EligRequestDetail", EligibilityEnv.Prefix + "EligRequestDetailArchive");
                env.SaveArchive();
                var records = EligibilityEnv.Parse(Request);
                // the first request was processed two years ago
                records[0].Field(9).StringValue = (DateTime.Today.AddYears(-2) - new DateTime(1967, 12, 31)).Days.ToString();
                var export = new SQLExport270();
                Assert.True(export.Initialize(""));
                foreach (var record in records)
                    Assert.True(export.WriteSQLEligibilityRecord(record, "request.270", false, HandlerEligibility.version));
                export.Finish();

                using (Responder.ArchivingTests.IsoDates())
                    new ArchiveService().ArchiveRequestsForCmd(DateTime.Today.AddDays(-30));

                Assert.Equal(new object[] { "ELGM0002" }, Column(env, "SELECT SubscriberID FROM " + env.Table("EligRequestHeader")));
                Assert.Equal(new object[] { "ELGM0001" }, Column(env, "SELECT SubscriberID FROM " + EligibilityEnv.Prefix + "EligRequestHeaderArchive"));
                // The three detail rows move with their header and keep their order.
                Assert.Equal(new object[] { "30", "1", "88" },
                    Column(env, "SELECT ServiceTypeCode FROM " + EligibilityEnv.Prefix + "EligRequestDetailArchive ORDER BY EligibilityDetailId"));
                // The dependent's two detail rows stay in the live table.
                Assert.Equal(2, env.Query("SELECT * FROM " + env.Table("EligRequestDetail")).Rows.Count);
            }
        }

        [Fact]
        public void TheCodeListsLoadFromTheShippedCodesets()
        {
            // The path is static, so it is saved here and restored in finally for the tests that
            // follow.
            var path = DictionariesUtil.filePath;
            try
            {
                // Points the code-set path at the test's Configuration folder, ending in a
                // directory separator.
                DictionariesUtil.filePath = EligibilityEnv.DataFile("Configuration") + Path.DirectorySeparatorChar;
                // The flag is cleared so that only errors raised by this load count.
                LogUtil.ErrorsHappened = false;
                // The constructor loads the static code dictionaries that are checked below.
                new DictionariesEligibility();

                Assert.False(LogUtil.ErrorsHappened);
                Assert.Equal("Health Benefit Plan Coverage", DictionariesEligibility.ServiceType["30"]);
                Assert.Equal("Active Coverage", DictionariesEligibility.EligibilityCode["1"]);
                // A reject code's entry holds its text and its loop separated by a tab.
                Assert.Equal(new[] { "Subscriber/Insured Not Found", "2100C" }, DictionariesEligibility.RejectCode["75"].Split('\t'));
                Assert.Equal("Please Correct and Resubmit", DictionariesEligibility.FollowUpCode["C"]);
            }
            finally
            {
                DictionariesUtil.filePath = path;
            }
        }

        /// <summary>The covered tables with the first subscriber of the request in them; an open connection.</summary>
        private static DatabaseEligibility CoverTheFirstSubscriber(EligibilityEnv env)
        {
            // Builds the covered tables afresh and adds one subscriber, whose ID, name, birth date
            // and sex match the request's first patient.
            env.CreateTables("CoveredMembers", "CoveredBenefits", "CoveredPlans");
            env.Insert("CoveredMembers", "MemberID", "ELGM0001", "MemberIDQual", "MI", "MemberName", "DOE", "MemberFirstName", "JOHN",
                "MemberBirthDate", "1980-01-15", "MemberSex", "M");
            return Open();
        }

        /// <summary>The company as the setup stores it: every field filled in, empty where not given.</summary>
        private static CompanySetup Company(EligibilityEnv env, DatabaseEligibility db)
        {
            var company = new CompanySetup(env, LogEligibility.Instance, db);
            // Every public settable string property starts as "" rather than null, as a stored
            // setup would read.
            foreach (var property in typeof(CompanySetup).GetProperties().Where(p => p.PropertyType == typeof(string) && p.GetSetMethod() != null))
                property.SetValue(company, "");
            company.Name = "Eligibility Health Plan";
            company.SenderIDQualifier = "ZZ";
            company.SenderID = "ELGPAYER";
            return company;
        }

        private static DatabaseEligibility Open()
        {
            var db = new DatabaseEligibility();
            // The test fails here if no connection opens, before any query runs.
            Assert.True(db.OpenDataConnection(false));
            return db;
        }

        /// <summary>
        /// The first column of every row returned by the query.
        /// </summary>
        private static object[] Column(EligibilityEnv env, string sql) => env.Query(sql).Rows.Cast<DataRow>().Select(r => r[0]).ToArray();

        /// <summary>
        /// Values are numbered from 1, so the range runs from 1 through the field's value count.
        /// </summary>
        private static string[] Values(DynamicArray record, int field) =>
            Enumerable.Range(1, record.Field(field).count).Select(i => record.Value(field, i).StringValue).ToArray();
    }
}
