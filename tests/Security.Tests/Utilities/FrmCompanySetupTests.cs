/*
 * Fills in the Company Setup window as a user would and checks that CompanySetup.ReadCompany reads
 * back what was saved. This runs once with the database feature switched off in the settings and
 * once with a MariaDB company table. Save opens the form modally while two DialogDrivers run: one
 * fills the fields and presses Save, the other dismisses the message box that follows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HIPAABase.License;
using HIPAAEligibility.Classes;
using HIPAAUtilities;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.Utilities
{
    public class FrmCompanySetupTests
    {
        [Fact]
        public void WithTheDatabaseOffTheCompanyIsSavedInTheSettingsAndReadBack()
        {
            var log = new RecordingLog();
            using (var settings = new TestSettings())
            {
                // The user switched the database feature off.
                settings["DatabaseFeature"] = "0";
                // The licence is created after the switch is written, so it is built from that
                // setting.
                ProgramLicenseCreator.License999(log, settings);

                Save(settings, log, null, null);

                Assert.True(CompanySetup.ReadCompany(settings, log, out CompanySetup company));
                // The name is typed in mixed case and read back in capitals, and SelectedIndex 0
                // of the state list gives "AL".
                Assert.Equal("ACME CLINIC", company.Name);
                Assert.Equal("AL", company.State);
                Assert.Equal("ZZ", company.SenderIDQualifier);
                Assert.Equal("P", company.TP);
                Assert.Equal("0", company.ACK);
                Assert.Equal(new[] { "ACME HEALTH PLAN", "PI", "ACMEPAYER" }, new[] { company.SourceName, company.SourceIDQual, company.SourceID });
            }
        }

        [Fact]
        public void InTheDatabaseTheCompanyIsSavedWithItsEntityType()
        {
            var log = new RecordingLog();
            // Saved because DictionariesEligibility is loaded from the Configuration folder; the
            // path is put back right after.
            var path = DictionariesUtil.filePath;
            using (var settings = new MariaDbSettings("COMPANY_SETUP"))
            {
                // Only the tables are needed, so the returned connection is closed at once.
                settings.CreateTables("CompanySetup").CloseConnection();
                ProgramLicenseCreator.License270(log, settings);
                DictionariesUtil.filePath = AppDomain.CurrentDomain.BaseDirectory + "/Configuration/";
                // Created only for what its constructor loads; the object itself is discarded
                // before the list is passed to Save.
                new DictionariesEligibility();
                DictionariesUtil.filePath = path;

                // the Responder's Setup > Company Setup, with an entity type of its list chosen (its code is saved)
                Save(settings, log, DictionariesEligibility.EntityCodeCompany, "2B - ");

                Assert.True(CompanySetup.ReadCompany(settings, log, out CompanySetup company));
                Assert.Equal("ACME CLINIC", company.Name);
                // FindString returns the first item starting with "2B - ", and the value stored is
                // the code "2B".
                Assert.Equal("2B", company.EntityType);
            }
        }

        /// <summary>Company Setup filled in as a user does (the required fields, a state, the entity type if given) and saved.</summary>
        private static void Save(RegistryUtil settings, RecordingLog log, Dictionary<string, string> entityTypes, string entityType)
        {
            // the message box that tells the outcome
            using (new DialogDriver<Form>(box => { }))
            using (new DialogDriver<FrmCompanySetup>(form =>
            {
                // Each entry "name:value" is split on ':', so "EIN:123456789" fills txtEIN with
                // 123456789; only the text before a second colon would be used.
                foreach (var field in new[] { "Name:Acme Clinic", "City:Springfield", "EIN:123456789", "EDINO:99", "SenderIDQualifier:ZZ",
                             "SenderID:ACME", "Contact:Jane Roe", "Tel:8005550100", "Email:jane@clinic.example",
                             "SourceName:ACME HEALTH PLAN", "SourceIDQual:PI", "SourceID:ACMEPAYER" })
                    DialogDriver<Form>.Find<TextBox>(form, "txt" + field.Split(':')[0]).Text = field.Split(':')[1];
                DialogDriver<Form>.Find<ComboBox>(form, "cboState").SelectedIndex = 0;
                var types = DialogDriver<Form>.Find<ComboBox>(form, "cboEntityType");
                // -1 leaves the entity type unselected when none is given.
                types.SelectedIndex = entityType == null ? -1 : types.FindString(entityType);
                DialogDriver<Form>.Find<Button>(form, "btnSave").PerformClick();
            }))
            using (var frm = new FrmCompanySetup(settings, log, "", entityTypes, false))
            {
                // ShowDialog blocks while the drivers' timers fill and close the form and then
                // dismiss the result box. The message-box driver matches the exact type Form, so
                // it never picks up FrmCompanySetup itself.
                frm.ShowDialog();
            }
        }
    }
}
