/*
 * Loads a membership workbook through the Responder's Excel import window and checks what lands in
 * the covered members, benefits and plans tables. Every test starts from CoveredTables, then opens
 * the form with the workbook path filled in and presses its buttons. Each Press runs its click
 * inside a DialogWatcher of its own, so the watcher covers just that click. Table names are read
 * from the Responder's registry keys rather than written in the test.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using HIPAAEligibilityResponder;
using Security.Tests.Master999;
using Xunit;

namespace Security.Tests.Responder
{
    public class ExcelImportTests
    {
        /// <summary>
        /// The caller owns the returned env and disposes it, which the tests do in their using
        /// blocks.
        /// </summary>
        private static ResponderEnv CoveredTables()
        {
            var env = new ResponderEnv(true);
            env.CreateTables();
            return env;
        }

        /// <summary>
        /// The table name comes from the registry key; order is appended as it is, so it must begin
        /// with a space, as in " ORDER BY ID".
        /// </summary>
        private static DataTable Rows(ResponderEnv env, string key, string order = "") =>
            env.Query("SELECT * FROM " + env.Reg.RegistryValue(key) + order);

        /// <summary>Database > Load Membership from Excel with the workbook chosen.</summary>
        private static FrmImportFromExcel OpenForm()
        {
            var form = new FrmImportFromExcel();
            form.Show();
            form.Controls.Find("txtPath", true)[0].Text = ResponderEnv.DataFile("Responder", "Data", "membership.xls");
            return form;
        }

        /// <summary>
        /// The watcher is disposed as soon as the click returns.
        /// </summary>
        private static void Press(FrmImportFromExcel form, string button)
        {
            using (new DialogWatcher(form))
                ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        private static int Count(ResponderEnv env, string key) => Rows(env, key).Rows.Count;

        [Fact]
        public void TheWorkbookIsImportedAndWiped()
        {
            using (var env = CoveredTables())
            using (var form = OpenForm())
            {
                Press(form, "btnProcess");

                Assert.Equal(2, Count(env, "CoveredMembers"));
                var benefits = Rows(env, "CoveredBenefits", " ORDER BY ID");
                // the member sheet's rows from the last member on, then the plan sheet's
                Assert.Equal(new[] { "30:MEMBERS PLAN", "35:MEMBERS DENTAL", "98:MEMBERS PLAN", "30:MEMBERS PLAN", "98:MEMBERS PLAN" },
                    benefits.Rows.Cast<DataRow>().Select(r => r["ServiceTypeCode"] + ":" + r["PlanName"]));
                // Row 3, the first of the plan sheet's rows, is checked column by column; the
                // amounts must come back as the exact strings given, and the date as a DateTime.
                Assert.Equal(new object[] { "500", "0.00", "0.2", "0.4", "193", new DateTime(2024, 7, 1) },
                    new[] { "AnnualDedInNetworkIND", "AnnualDedOutNetworkIND", "CoInsuranceInNetwork", "CoInsuranceOutNetwork", "BenefitDateQual1", "BenefitDateFrom1" }
                        .Select(c => benefits.Rows[3][c]));
                Assert.Equal("N", benefits.Rows[4]["BenefitsInPlanNetwork"]);
                var plan = Rows(env, "CoveredPlans").Rows.Cast<DataRow>().Single();
                // Skip(1) drops the plan row's first column; the rest, joined with |, must match
                // the expected string, with the date formatted by the same DateTime.ToString that
                // the concatenation uses.
                Assert.Equal("MEMBERS PLAN|MBRP1|MBRG1|" + new DateTime(2024, 1, 1), string.Join("|", plan.ItemArray.Skip(1)));

                Press(form, "btnWipe");
                // Wipe empties all three tables; the sum of their counts is zero only if each one
                // is.
                Assert.Equal(0, Count(env, "CoveredMembers") + Count(env, "CoveredBenefits") + Count(env, "CoveredPlans"));
            }
        }

        [Fact]
        public void MembersMapTheirColumnsAndADependentPointsAtItsSubscriber()
        {
            using (var env = CoveredTables())
            using (var form = OpenForm())
            {
                // members only: the sheet not named like a member tab is left out
                ((CheckBox)form.Controls.Find("chkPlan", true)[0]).Checked = false;
                Press(form, "btnProcess");

                var members = Rows(env, "CoveredMembers", " ORDER BY ID").Rows.Cast<DataRow>().ToList();
                var columns = new[] { "MemberID", "MemberIDQual", "MemberName", "MemberFirstName", "MemberMiddleName", "MemberAddress1", "MemberCity",
                    "MemberState", "MemberZip", "MemberSex", "MemberBirthDate", "MemberOtherID1", "MemberOtherIDQual1", "SubscriberID" };
                // Null columns join as empty text, so the subscriber's empty SubscriberID shows as
                // the trailing |, while the dependent's last field holds the subscriber's
                // MemberID.
                Assert.Equal("MBRSUB01|MI|MEMBERSSMITH|JOHN|Q|1 MAIN ST|SPRINGFIELD|IL|62701|M|" + new DateTime(1980, 5, 17) + "|MBROTH01|3H|",
                    string.Join("|", columns.Select(c => members[0][c])));
                Assert.Equal("MBRDEP01|MI|MEMBERSSMITH|JANE||1 MAIN ST|SPRINGFIELD|IL|62701|F|" + new DateTime(2010, 2, 3) + "|||MBRSUB01",
                    string.Join("|", columns.Select(c => members[1][c])));
                // the benefits belong to the last member of the sheet; an undated row takes the sheet's first date
                var benefits = Rows(env, "CoveredBenefits", " ORDER BY ID").Rows.Cast<DataRow>().ToList();
                // The benefit's MemberID is read back as text equal to the dependent row's ID.
                Assert.All(benefits, b => Assert.Equal(members[1]["ID"].ToString(), b["MemberID"]));
                // Each row is read as four parts: two column pairs joined with "", so whichever
                // column of a pair is filled shows, then the date qualifier and the date; the
                // first row has neither of the last two.
                Assert.Equal(new[] { "250.5|1000||", "|50|348|" + new DateTime(2024, 1, 1), "75||348|" + new DateTime(2024, 1, 1) },
                    benefits.Select(b => string.Join("|", b["RemainingAnnualDedInNetworkIND"] + "" + b["RemainingBenefitDedOutNetworkIND"],
                        b["RemainingAnnualDedInNetworkFAM"] + "" + b["RemainingBenefitDedInNetworkIND"], b["BenefitDateQual1"], b["BenefitDateFrom1"])));
                // With chkPlan off, no plan row is written.
                Assert.Equal(0, Count(env, "CoveredPlans"));
            }
        }
    }
}
