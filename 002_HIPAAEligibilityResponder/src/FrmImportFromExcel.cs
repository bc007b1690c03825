/*
 * Imports eligibility test data from an .xls workbook into three database tables whose names come
 * from the registry: covered members, covered benefits and covered plans. It can also empty those
 * tables. BtnProcess_Click checks the path and options, resolves the table names through
 * HasUndefinedTable, sorts worksheets into member and plan sheets, opens one database connection
 * and runs ExportMembers before ExportHealthPlanBenefits. Both exporters first confirm that their
 * target fields exist, then read fixed row and column positions into a field-to-text dictionary
 * per record via GetValue and AddValue, and pass it to CreateDbRecord for one INSERT. Progress
 * goes to the results box through LogEvent, and choosing Cancel on any insert error prompt ends
 * the run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

using EDI_Exchange.Classes;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;
using HIPAAUtilities.Database;
using HIPAAUtilities;
using System.Data;

namespace HIPAAEligibilityResponder
{
    public class FrmImportFromExcel : Form
    {
        /// <summary>
        /// ID of the most recent subscriber row, written and read only by SetSubscriberID. It is
        /// not reset between sheets or runs, so a dependent row takes the ID of whichever
        /// subscriber row was processed before it.
        /// </summary>
        private string _subMemberID;
        /// <summary>
        /// Table names read from the registry by HasUndefinedTable. They are valid only after that
        /// call returns false, and both BtnProcess_Click and BtnWipe_Click make it before touching
        /// the database.
        /// </summary>
        private string _coveredMembersTable;
        private string _coveredBenefitsTable;
        private string _coveredPlansTable;

        #region Constructor

        public FrmImportFromExcel()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs when the path box loses focus. A blank path passes, so the user can leave the
        /// field, while a missing file or any extension other than exactly '.xls' cancels the focus
        /// change. The comparison is case-sensitive, so 'DATA.XLS' is rejected.
        /// </summary>
        private void TxtPath_Validating(object sender, CancelEventArgs e)
        {
            if (txtPath.Text == "")
            {
                return;
            }

            if (!File.Exists(txtPath.Text))
            {
                HIPAAMessageBox.ShowWarning("File doesn't exist!", "");
                e.Cancel = true;
                return;
            }
            var info = new FileInfo(txtPath.Text);
            if (info.Extension != ".xls")
            {
                HIPAAMessageBox.ShowWarning("Only Excel files with extenstion 'xls' are allowed!", "Error");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows a two-item popup menu just below the '...' button, offering either a file browser
        /// or the bundled sample workbook.
        /// </summary>
        private void BtnChooseFile_Click(object sender, EventArgs e)
        {
            var item1 = new MenuItem("Select File", OnSelectFileClick);
            MenuItem item2 = new MenuItem("Choose sample file", OnChooseSampleClick);

            ContextMenu menu = new ContextMenu(new[] {item1, item2});
            Point p = new Point(0, btnChooseFile.Height);
            menu.Show(btnChooseFile, p);
        }

        private void OnChooseSampleClick(object sender, EventArgs eventArgs)
        {
            // The shared application-data folder for this product is tried first, and the
            // Resources folder beside the executable is the fallback.
            string dataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                              + @"\HIPAASuite\" + Application.ProductName + @"\Samples\";

            if (!Directory.Exists(dataPath))
            {
                dataPath = Application.StartupPath + @"\Resources\";
            }

            if (!Directory.Exists(dataPath))
            {
                HIPAAMessageBox.ShowWarning("Can't find folder with sample file!" + dataPath, "");
                return;
            }

            var file = dataPath + @"Clean CORE PII-Master-Test-Bed-Data.xls";
            if (!File.Exists(file))
            {
                HIPAAMessageBox.ShowWarning("Can't find sample file", "");
                return;
            }
            // The path box is filled only when the sample file was found, so a failed lookup
            // leaves the previous path untouched.
            txtPath.Text = file;
        }

        private void OnSelectFileClick(object sender, EventArgs eventArgs)
        {
            // Browsing is limited to .xls files, matching the extension checks elsewhere in the
            // form.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Excel files (*.xls)|*.xls";

            if (txtPath.Text != "")
            {
                // The start folder is the typed path up to its last backslash; a path without one,
                // or starting with one, keeps the dialog's default folder.
                var index = txtPath.Text.LastIndexOf('\\');
                if (index > 0)
                {
                    dialog.InitialDirectory = txtPath.Text.Substring(0, index);
                }
            }
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                txtPath.Text = dialog.FileName;
            }
        }

        private void BtnProcess_Click(object sender, EventArgs e)
        {
            // The checks are repeated here because a blank path passes Validating, and File.Exists
            // is false for a blank path.
            if (!File.Exists(txtPath.Text))
            {
                HIPAAMessageBox.ShowWarning("File doesn't exist!", "");
                return;
            }
            var info = new FileInfo(txtPath.Text);
            if (info.Extension != ".xls")
            {
                HIPAAMessageBox.ShowWarning("Incorrect file extension!", "");
                return;
            }

            // At least one import must be selected; table names are resolved next, and the method
            // stops if any is undefined.
            if (!chkMembers.Checked && !chkPlan.Checked)
            {
                HIPAAMessageBox.ShowWarning("No action chosen!", "");
                return;
            }

            if (HasUndefinedTable())
            {
                return;
            }

            try
            {
                ExcelLibrary.SpreadSheet.Workbook workbook = ExcelLibrary.SpreadSheet.Workbook.Load(txtPath.Text);

                // Both dictionaries map a worksheet's position in the workbook to its name; the
                // exporters use that position to fetch the sheet again.
                Dictionary<int, string> providers = new Dictionary<int, string>();
                Dictionary<int, string> members = new Dictionary<int, string>();
                int index = 0;
                // Tab matching is a case-insensitive substring test against the trimmed text. The
                // default 'Case #' matches a tab named 'CASE #12', and a blank box matches every
                // tab, making every sheet a member sheet.
                string mTabText = txtMemberTabText.Text.Trim().ToLower();

                foreach (ExcelLibrary.SpreadSheet.Worksheet sheet in workbook.Worksheets)
                {
                    string sheetName = sheet.Name;
                    // With tab checking on, a matching sheet is a member sheet and any other sheet
                    // a plan sheet, each kept only if its option is checked. With it off, every
                    // sheet goes to members if that option is checked, otherwise to plans.
                    if (chkTabs.Checked)
                    {
                        if (sheetName.ToLower().Contains(mTabText))
                        {
                            if (chkMembers.Checked)
                            {
                                members.Add(index, sheetName);
                            }
                        }
                        else if (chkPlan.Checked)
                        {
                            providers.Add(index, sheetName);
                        }
                    }
                    else if (chkMembers.Checked)
                    {
                        members.Add(index, sheetName);
                    }
                    else if (chkPlan.Checked)
                    {
                        providers.Add(index, sheetName);
                    }
                    // The index advances for every sheet, including skipped ones, so it always
                    // equals the sheet's position.
                    index++;
                }

                DatabaseEligibility db = new DatabaseEligibility();
                if (!db.OpenDataConnection(false))
                {
                    LogEligibility.Instance.ErrorMessage("No connection with database");
                    return;
                }

                // The results box starts disabled from the designer and is cleared and enabled
                // only once a connection exists.
                txtResults.Text = "";
                txtResults.Enabled = true;

                // ExportMembers returns true only when the user cancels an insert error, so true
                // stops the run. ExportHealthPlanBenefits uses the opposite sense and returns
                // false to stop.
                if (chkMembers.Checked)
                {
                    if (ExportMembers(members, workbook, db))
                    {
                        return;
                    }
                }
                if (chkPlan.Checked)
                {
                    if (!ExportHealthPlanBenefits(providers, workbook, db))
                    {
                        return;
                    }
                }

                // The finish message appears only when neither exporter asked to stop.
                HIPAAMessageBox.ShowInformation("Import finished", "");
                LogEvent(Environment.NewLine + "Process finished");
            }
            catch (IOException ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, ex.GetType().ToString());
                LogEvent("Process aborted");
            }
            catch (Exception ex)
            {
                LogUtil.MessageBoxWithException(ex);
                LogEvent("Process aborted");
            }
        }

        /// <summary>
        /// Imports plan sheets, where rows from index 3 down list one plan's benefits by service
        /// type. Returns false when a required Benefits field is missing or the user cancels an
        /// insert error. Otherwise it returns true, even when individual rows fail and are only
        /// logged.
        /// </summary>
        private bool ExportHealthPlanBenefits(Dictionary<int, string> providers,
            ExcelLibrary.SpreadSheet.Workbook workbook, DatabaseEligibility db)
        {
            // Maps fixed column numbers to logical field names. The amount columns 10 to 17 are
            // translated through coveredFields to the keys used in the insert; the other entries
            // are only checked for existence.
            Dictionary<int, string> databaseMapping = new Dictionary<int, string>
                                                          {
                                                              {0, "PlanName"},
                                                              {2, "ServiceTypeCode"},
                                                              {8, "EligibilityStatus"},
                                                              {10, "AnnualDedInNetworkIND"},
                                                              {11, "AnnualDedInNetworkFAM"},
                                                              {12, "AnnualDedOutNetworkIND"},
                                                              {13, "AnnualDedOutNetworkFAM"},
                                                              {14, "CoPayInNetwork"},
                                                              {15, "CoPayOutNetwork"},
                                                              {16, "CoInsuranceInNetwork"},
                                                              {17, "CoInsuranceOutNetwork"}
                                                          };
            DatabaseFieldsEligibility df = new DatabaseFieldsEligibility();
            df.LoadCoveredBenefitsCollection();
            Dictionary<string, string> coveredFields = df.DictCoveredBenefitsFields;
            StringBuilder message = new StringBuilder();
            // Every logical name must be a key of the loaded Benefits field dictionary, or the
            // import stops before any row is written.
            foreach (string dbName in databaseMapping.Values)
            {
                if (!coveredFields.ContainsKey(dbName))
                {
                    message.AppendLine("\t" + dbName);
                }
            }
            if (message.Length > 0)
            {
                message.Insert(0, "Following fields are missing in Benefits table: " + Environment.NewLine);
                HIPAAMessageBox.ShowWarning(message.ToString(), "Error");
                LogEvent("Health Plan Import aborted.");
                LogEvent(message.ToString());
                return false;
            }

            LogEvent("Loading Health Plan Benefits...");
            foreach (KeyValuePair<int, string> pair in providers)
            {
                ExcelLibrary.SpreadSheet.Worksheet sheet = workbook.Worksheets[pair.Key];

                bool first = true;
                int cnt = 0;
                // Data starts at row index 3, and rows without a plan name in column 0 are skipped
                // entirely.
                for (int i = 3; i <= sheet.Cells.LastRowIndex; i++)
                {
                    ExcelLibrary.SpreadSheet.Row row = sheet.Cells.Rows[i];
                    Dictionary<string, string> valuesToAdd = new Dictionary<string, string>();

                    ExcelLibrary.SpreadSheet.Cell nameCell = row.GetCell(0);
                    if (nameCell.IsEmpty)
                    {
                        continue;
                    }
                    // Only the first named row of each sheet creates the plan record, from columns
                    // 0, 3, 5 and 6. Later rows on the same sheet add benefits only, even if their
                    // column 0 holds a different name.
                    if (first)
                    {
                        LogEvent("Health Plan: " + nameCell.StringValue);
                        Dictionary<string, string> valuesToAddPlan = new Dictionary<string, string>
                                                                         {
                                                                             {"PlanName", nameCell.StringValue.ToUpper()}
                                                                         };
                        ExcelLibrary.SpreadSheet.Cell tempCell = row.GetCell(3);
                        if (!tempCell.IsEmpty)
                        {
                            valuesToAddPlan.Add("BaseDeductBeginDate", GetValue(tempCell));
                        }
                        tempCell = row.GetCell(5);
                        if (!tempCell.IsEmpty)
                        {
                            valuesToAddPlan.Add("PlanID", GetValue(tempCell));
                        }
                        tempCell = row.GetCell(6);
                        if (!tempCell.IsEmpty)
                        {
                            valuesToAddPlan.Add("GroupID", GetValue(tempCell));
                        }
                        // If the user accepts a failed plan insert with OK, the failure is logged
                        // and benefit rows still follow; Cancel aborts the whole import.
                        try
                        {
                            string tempId;
                            if (!CreateDbRecord(db, _coveredPlansTable, valuesToAddPlan, out tempId, false))
                            {
                                LogEvent("\tCan't add Health Plan record to a database. Plan: " + nameCell.StringValue);
                            }
                        }
                        catch (AbortProcessingException)
                        {
                            LogEvent("\tCan't add Health Plan record to a database. Plan: " + nameCell.StringValue);
                            LogEvent("Process aborted");
                            return false;
                        }
                        first = false;
                    }

                    // A benefit needs both a service type in column 2 and an eligibility status in
                    // column 8, so the first row can create the plan yet be skipped as a benefit.
                    ExcelLibrary.SpreadSheet.Cell typeCell = row.GetCell(2);
                    if (typeCell.IsEmpty)
                    {
                        continue;
                    }
                    ExcelLibrary.SpreadSheet.Cell statusCell = row.GetCell(8);
                    if (statusCell.IsEmpty)
                    {
                        continue;
                    }

                    // Amount columns: the exact trimmed text 'none' stores 0.00, a percentage
                    // becomes a fraction, and anything else is kept only if it parses as a number.
                    // For example '20%' is cut to '20' and stored as 0.2, '150' stays 150, and
                    // unparsable text is dropped without a log entry.
                    for (int j = 10; j <= 17; j++)
                    {
                        ExcelLibrary.SpreadSheet.Cell tempCell = row.GetCell(j);
                        if (!tempCell.IsEmpty)
                        {
                            double d;
                            string val = tempCell.StringValue.Trim();
                            if (val == "none")
                            {
                                valuesToAdd.Add(coveredFields[databaseMapping[j]], "0.00");
                            }
                            else
                            {
                                if (val.Contains("%"))
                                {
                                    int index = val.IndexOf('%');
                                    // A '%' at position 0 is not cut, so '%20' fails to parse and
                                    // the value is dropped.
                                    if (index > 0)
                                    {
                                        val = val.Substring(0, index);
                                    }

                                    // Parsing uses the current culture while the stored text uses
                                    // the invariant culture, so the decimal separator always
                                    // becomes '.'.
                                    if (double.TryParse(val, out d))
                                    {
                                        valuesToAdd.Add(coveredFields[databaseMapping[j]],
                                            (d/100).ToString(CultureInfo.InvariantCulture));
                                    }
                                }
                                else
                                {
                                    if (double.TryParse(tempCell.StringValue, out d))
                                    {
                                        valuesToAdd.Add(coveredFields[databaseMapping[j]],
                                            d.ToString(CultureInfo.InvariantCulture));
                                    }
                                }
                            }
                        }
                    }

                    // Service type, status and plan name are stored upper-cased under fixed keys
                    // rather than through coveredFields.
                    valuesToAdd.Add("ServiceTypeCode", typeCell.StringValue.ToUpper());
                    valuesToAdd.Add("EligibilityStatus", statusCell.StringValue.ToUpper());
                    valuesToAdd.Add("PlanName", nameCell.StringValue.ToUpper());

                    // count numbers the date field pair; plan benefits only ever fill the first
                    // pair, from column 4 with qualifier 193.
                    int count = 1;
                    ExcelLibrary.SpreadSheet.Cell benefitCell = row.GetCell(4);
                    if (!benefitCell.IsEmpty)
                    {
                        valuesToAdd.Add("BenefitDateQual" + count, "193");
                        valuesToAdd.Add("BenefitDateFrom" + count, GetValue(benefitCell));
                    }

                    ExcelLibrary.SpreadSheet.Cell availabilityCell = row.GetCell(9);
                    if (!availabilityCell.IsEmpty)
                    {
                        // Only the text 'not covered', in any letter case, sets the in-network
                        // flag to 'N'; any other value leaves the field unset.
                        if (availabilityCell.StringValue.ToLower() == "not covered")
                        {
                            valuesToAdd.Add("BenefitsInPlanNetwork", "N");
                        }
                    }
                    try
                    {
                        string tempId;
                        // The new key is not read back, because benefit rows need no ID
                        // afterwards.
                        if (CreateDbRecord(db, _coveredBenefitsTable, valuesToAdd, out tempId, false))
                        {
                            cnt++;
                        }
                        else
                        {
                            LogEvent("\tCan't add benefit record to a database. ServiceTypeCode: " + typeCell.StringValue);
                        }
                    }
                    catch (AbortProcessingException)
                    {
                        LogEvent("\tCan't add benefit record to a database. ServiceTypeCode: " + typeCell.StringValue);
                        LogEvent("Process aborted");
                        return false;
                    }
                }
                LogEvent("\t" + cnt + " benefits are added to a database" + Environment.NewLine);
            }
            return true;
        }

        /// <summary>
        /// Reads the three table names from the registry into the fields and warns about the first
        /// blank one; true means the caller must stop. The names are read again on every call, so
        /// registry changes apply on the next click.
        /// </summary>
        private bool HasUndefinedTable()
        {
            RegistryEligibility reg = RegistryEligibility.GetRegistryWrapper();
            _coveredMembersTable = reg.StringValue("CoveredMembers");
            if (_coveredMembersTable == "")
            {
                HIPAAMessageBox.ShowWarning("Covered Members table is not defined!", "");
                return true;
            }
            _coveredBenefitsTable = reg.StringValue("CoveredBenefits");
            if (_coveredBenefitsTable == "")
            {
                HIPAAMessageBox.ShowWarning("Covered Benefits table is not defined!", "");
                return true;
            }
            _coveredPlansTable = reg.StringValue("CoveredPlans");
            if (_coveredPlansTable == "")
            {
                HIPAAMessageBox.ShowWarning("Covered Plans table is not defined!", "");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every entry starts with a newline, so the first one in a run appears below an empty
        /// line.
        /// </summary>
        private void LogEvent(string text)
        {
            txtResults.AppendText(Environment.NewLine + text);
        }

        /// <summary>
        /// Imports member sheets. Rows 2 to 4 of each sheet may each hold a member, marked by a
        /// value in column 0, and each becomes one member record. The rows from the last of them
        /// down become benefits of the last member created. Returns true only when the user cancels
        /// an insert error; a missing field returns false, which still lets the plan import run.
        /// </summary>
        private bool ExportMembers(Dictionary<int, string> members, ExcelLibrary.SpreadSheet.Workbook workbook,
            DatabaseEligibility db)
        {
            int subCount = 0;

            List<Mapping> databaseMapping = DbMappingMembers();

            Dictionary<int, string> databaseMappingBenefits = DbMappingBenefits();

            // lastID receives the key of each newly inserted member, because this CreateDbRecord
            // call keeps checkForID on.
            string lastID = null;

            //Covered member & benefits fields (name & corresponding DB value)
            DatabaseFieldsEligibility df = new DatabaseFieldsEligibility();
            df.LoadMembershipCollections();
            Dictionary<string, string> coveredMemberFields = df.DictCoveredMembersFields;
            Dictionary<string, string> coveredBenefitsFields = df.DictCoveredBenefitsFields;

            StringBuilder message = new StringBuilder();

            // Every member field named in the mapping must exist, checked before any row is read.
            foreach (Mapping databaseName in databaseMapping)
            {
                if (!coveredMemberFields.ContainsKey(databaseName.DbName))
                {
                    message.AppendLine("\t" + databaseName.DbName);
                }
            }

            if (message.Length > 0)
            {
                message.Insert(0, "Following fields are missing in Members table: " + Environment.NewLine);
                HIPAAMessageBox.ShowWarning(message.ToString(), "Error");
                LogEvent("Members Import aborted.");
                LogEvent(message.ToString());
                return false;
            }

            // The same builder is reused for benefit fields; it is empty here, since any earlier
            // entry already returned.
            foreach (string dbName in databaseMappingBenefits.Values)
            {
                if (!coveredBenefitsFields.ContainsKey(dbName))
                {
                    message.AppendLine("\t" + dbName);
                }
            }
            if (message.Length > 0)
            {
                message.Insert(0, "Following fields are missing in Benefits table: " + Environment.NewLine);
                HIPAAMessageBox.ShowWarning(message.ToString(), "Error");
                LogEvent("Members Import aborted.");
                LogEvent(message.ToString());
                return false;
            }

            foreach (KeyValuePair<int, string> pair in members)
            {
                // memberID, lastID and subCount restart for each sheet, so one sheet's benefits
                // never attach to another sheet's member.
                string memberID = "";
                lastID = null;
                subCount = 0;
                ExcelLibrary.SpreadSheet.Worksheet sheet = workbook.Worksheets[pair.Key];

                // subCount ends as the index of the last of rows 2 to 4 with a value in column 0.
                // For example, members on rows 2 and 3 give subCount 3, and benefit rows then
                // start at row 3.
                for (int i = 2; i <= 4; i++)
                {
                    Dictionary<string, string> valuesToAdd = new Dictionary<string, string>();
                    ExcelLibrary.SpreadSheet.Row row = sheet.Cells.Rows[i];

                    ExcelLibrary.SpreadSheet.Cell memberCell = row.GetCell(0);
                    if (!memberCell.IsEmpty)
                    {
                        memberID = memberCell.StringValue.ToUpper();
                        subCount = i;

                        // Each non-empty column is written through its direct mapping, the one
                        // without a dependency. A column without one is skipped by the continue
                        // below, which also skips its value-free dependents.
                        for (int p = row.FirstColIndex;
                            p <= row.LastColIndex;
                            p++)
                        {
                            //write members
                            ExcelLibrary.SpreadSheet.Cell cell = row.GetCell(p);
                            if (!cell.IsEmpty)
                            {
                                var map = databaseMapping.FirstOrDefault(m =>
                                    m.ColumnNo == p &&
                                    m.DependsOnColumnNo < 0);
                                if (map == null)
                                {
                                    continue;
                                }

                                AddValue(valuesToAdd, GetValue(cell), map);

                                var pos = p;
                                // Dependents that need a value run only when this column has one.
                                // Each reads its own column, if it names one, and also receives
                                // this column's value.
                                foreach (var map2 in databaseMapping.Where(m => m.DependsOnColumnNo == pos && m.NeedValue))
                                {
                                    string val = "";
                                    if (map2.ColumnNo >= 0)
                                    {
                                        var cell2 = row.GetCell(map2.ColumnNo);
                                        if (cell2 != null)
                                        {
                                            val = GetValue(cell2);
                                        }
                                    }
                                    AddValue(valuesToAdd, GetValue(cell), map2, val);
                                }
                            }

                            //process fields that have dependencies on current 'cell' and don't need the value.
                            var posM = p;
                            foreach (var depMap in databaseMapping.Where(m => m.DependsOnColumnNo == posM && !m.NeedValue))
                            {
                                string val = "";
                                if (depMap.ColumnNo >= 0)
                                {
                                    var cell2 = row.GetCell(depMap.ColumnNo);
                                    if (cell2 != null)
                                    {
                                        val = GetValue(cell2);
                                    }
                                }
                                AddValue(valuesToAdd, GetValue(cell), depMap, val);
                            }
                        }

                        try
                        {
                            // CreateDbRecord clears lastID before inserting, so a failed insert
                            // accepted with OK leaves it empty. If that was the sheet's last
                            // member row, the benefits below are skipped.
                            if (!CreateDbRecord(db, _coveredMembersTable, valuesToAdd, out lastID))
                            {
                                LogEvent("Can't create record for Member: " + MemberNameText(valuesToAdd));
                                continue;
                            }
                        }
                        catch (AbortProcessingException)
                        {
                            LogEvent("Can't create record for Member: " + MemberNameText(valuesToAdd));
                            LogEvent("Process aborted");
                            return true;
                        }
                        LogEvent("Record created for Member: " + MemberNameText(valuesToAdd));
                    }
                }

                if (!string.IsNullOrEmpty(lastID) && subCount != 0)
                {
                    //write benefits
                    int cnt = 0;
                    string seekingDate = "";
                    // A benefit row needs a service type in column 21. Columns 16 to 25, other
                    // than 21, supply remaining-amount fields when they parse as numbers; column
                    // 20 has no mapping and is ignored.
                    for (int i = subCount; i <= sheet.Cells.LastRowIndex; i++)
                    {
                        Dictionary<string, string> valuesToAdd = new Dictionary<string, string>();
                        ExcelLibrary.SpreadSheet.Row row = sheet.Cells.Rows[i];
                        ExcelLibrary.SpreadSheet.Cell serviceCell = row.GetCell(21);
                        if (!serviceCell.IsEmpty)
                        {
                            for (int j = 16; j <= 25; j++)
                            {
                                if (j != 21 && databaseMappingBenefits.ContainsKey(j))
                                {
                                    ExcelLibrary.SpreadSheet.Cell tempCell = row.GetCell(j);
                                    double d;
                                    if (!tempCell.IsEmpty && double.TryParse(tempCell.StringValue, out d))
                                    {
                                        valuesToAdd.Add(databaseMappingBenefits[j],
                                            d.ToString(CultureInfo.InvariantCulture));
                                    }
                                }
                            }
                            ExcelLibrary.SpreadSheet.Cell benefitCell = row.GetCell(1);
                            // A row is written if it has any amount, is the first benefit row, or
                            // carries a date in column 1; any other row with only a service type
                            // is dropped.
                            if (valuesToAdd.Count > 0 || i == subCount || !benefitCell.IsEmpty)
                            {
                                valuesToAdd.Add("ServiceTypeCode", serviceCell.StringValue);
                                // Member benefits always get status '1', and lastID is stored
                                // under MemberID for the last member created on this sheet.
                                valuesToAdd.Add("EligibilityStatus", "1");
                                valuesToAdd.Add("MemberID", lastID);

                                int count = 1;
                                // A dated row uses column 1 with qualifier 348 and the plan name
                                // from column 0 if present, and the first date on the sheet is
                                // kept in seekingDate. An undated row gets the member ID as plan
                                // name and, through the count check below, the kept date if there
                                // is one.
                                if (!benefitCell.IsEmpty)
                                {
                                    valuesToAdd.Add("BenefitDateQual" + count, "348");
                                    string val = GetValue(benefitCell);
                                    valuesToAdd.Add("BenefitDateFrom" + count, val);
                                    count++;
                                    if (string.IsNullOrEmpty(seekingDate))
                                    {
                                        seekingDate = val;
                                    }
                                    ExcelLibrary.SpreadSheet.Cell planCell = row.GetCell(0);
                                    if (!planCell.IsEmpty)
                                    {
                                        valuesToAdd.Add("PlanName", planCell.StringValue.ToUpper());
                                    }
                                }
                                else
                                {
                                    valuesToAdd.Add("PlanName", memberID);
                                }
                                if (count == 1 && seekingDate != "")
                                {
                                    valuesToAdd.Add("BenefitDateQual" + count, "348");
                                    valuesToAdd.Add("BenefitDateFrom" + count, seekingDate);
                                }

                                try
                                {
                                    string tempId;
                                    if (CreateDbRecord(db, _coveredBenefitsTable, valuesToAdd, out tempId, false))
                                    {
                                        cnt++;
                                    }
                                    else
                                    {
                                        LogEvent("\tCan't add Benefits record. Service type code: " +
                                                       serviceCell.StringValue);
                                    }
                                }
                                catch (AbortProcessingException)
                                {
                                    LogEvent("\tCan't add Benefits record. Service type code: " +
                                                   serviceCell.StringValue);
                                    LogEvent("Process aborted");
                                    return true;
                                }
                            }
                        }
                    }
                    LogEvent("\t" + cnt + " benefits are added to a database" + Environment.NewLine);
                }
            }
            return false;
        }

        /// <summary>
        /// Builds 'last first' for log lines; a missing part comes back null and joins as empty, so
        /// the result is at least one space.
        /// </summary>
        private static string MemberNameText(Dictionary<string, string> valuesToAdd)
        {
            string last, first;
            valuesToAdd.TryGetValue("MemberName", out last);
            valuesToAdd.TryGetValue("MemberFirstName", out first);
            return last + " " + first;
        }

        /// <summary>
        /// Converts a cell into the upper-cased text stored in the database. A date, date-time or
        /// percentage cell whose format string is 'yyyymmdd' and whose text is an integer is read
        /// as an Excel serial day number and written as yyyyMMdd. Every other cell, including such
        /// cells with other format strings, keeps its text.
        /// </summary>
        private string GetValue(ExcelLibrary.SpreadSheet.Cell cell)
        {
            if (cell.IsEmpty)
            {
                return "";
            }

            if (cell.Format.FormatType == ExcelLibrary.SpreadSheet.CellFormatType.DateTime ||
                cell.Format.FormatType == ExcelLibrary.SpreadSheet.CellFormatType.Date ||
                cell.Format.FormatType == ExcelLibrary.SpreadSheet.CellFormatType.Percentage)
            {
                int i;
                if (cell.FormatString.ToLower() == "yyyymmdd" && int.TryParse(cell.StringValue, out i))
                {
                    // The offset of 2 accounts for Excel counting its base day as 1 and including
                    // a leap day that year lacked. Serial 61, for example, gives the base day plus
                    // 59 days.
                    DateTime baseDate = new DateTime(1900, 1, 1);
                    return baseDate.AddDays(i - 2).ToString("yyyyMMdd");
                }

                return cell.StringValue.ToUpper();
            }
            return cell.StringValue.ToUpper();
        }

        /// <summary>
        /// Builds one INSERT from the dictionary: keys form the column list and values the value
        /// list, which line up because both are enumerated from the same dictionary. Every value is
        /// single-quoted text with embedded quotes doubled, so {A: x'y, B: 2} gives INSERT INTO T
        /// (A, B) VALUES ('x''y', '2'). Zero affected rows or an exception prompts the user: OK
        /// returns false so the caller logs and goes on, while Cancel throws
        /// AbortProcessingException.
        /// </summary>
        private bool CreateDbRecord(DatabaseEligibility db, string tableName, Dictionary<string, string> valuesToAdd, out string id,
            bool checkForID = true)
        {
            id = "";
            var sqlCommand = string.Format(
                "INSERT INTO {0} ({1}) VALUES ('{2}')",
                tableName,
                string.Join(", ", valuesToAdd.Select(v => v.Key)),
                string.Join("', '", valuesToAdd.Select(v => v.Value.Replace("'", "''"))));

            try
            {
                if (db.ExecuteCommand(sqlCommand, true) == 0)
                {
                    if (LogEligibility.Instance.ErrorMessage("Could not add record into " + tableName + "!\r\n" + sqlCommand, "Error",
                         MessageBoxButtons.OKCancel, MessageBoxIcon.Error) != DialogResult.OK)
                    {
                        throw new AbortProcessingException("");
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (LogEligibility.Instance.ErrorMessage("Could not add record into " + tableName + "!\r\nError: " + ex.Message + "\r\n" + sqlCommand, "Error",
                         MessageBoxButtons.OKCancel, MessageBoxIcon.Error) != DialogResult.OK)
                {
                    throw new AbortProcessingException("");
                }
                return false;
            }
            // Only the member insert asks for the new key, which is read from the same table right
            // after the insert.
            if (checkForID)
            {
                id = db.GetLastID(true, tableName, "");
            }
            return true;
        }

        /// <summary>
        /// Picks one field's value in priority order. First comes a fixed default value. Next is
        /// the two-argument dependency function, added only when it yields non-empty text. Then the
        /// one-argument converter, added whatever it returns. Last is the raw cell text, if
        /// non-empty. The dependency function gets the dependent column's text first and the
        /// triggering cell's text second.
        /// </summary>
        private static void AddValue(Dictionary<string, string> valuesToAdd, string cell, Mapping map, string cell2="")
        {
            // A field written twice is announced in a message box. If a value is then added for
            // it, Dictionary.Add throws, and BtnProcess_Click reports the run as aborted.
            if (valuesToAdd.ContainsKey(map.DbName))
            {
                 HIPAAMessageBox.ShowInformation(map.DbName,"");
            }

            if (!string.IsNullOrEmpty(map.DefaultValue))
            {
                valuesToAdd.Add(map.DbName, map.DefaultValue);
            }
            else if (map.GetCurrentValueDep != null)
            {
                if (!string.IsNullOrEmpty(map.GetCurrentValueDep(cell2, cell)))
                {
                    valuesToAdd.Add(map.DbName, map.GetCurrentValueDep(cell2, cell));
                }
            }
            else
            {
                if (map.GetCurrentValue != null)
                {
                    valuesToAdd.Add(map.DbName, map.GetCurrentValue(cell));
                }
                else
                {
                    if (!string.IsNullOrEmpty(cell))
                        valuesToAdd.Add(map.DbName, cell);
                }
            } 
        }

        /// <summary>
        /// Maps benefit-row columns of a member sheet to remaining-amount fields; column 20 and the
        /// service type column 21 have no entry.
        /// </summary>
        private Dictionary<int, string> DbMappingBenefits()
        {
            return new Dictionary<int, string>
                       {
                           {16, "RemainingAnnualDedInNetworkIND"},
                           {17, "RemainingAnnualDedInNetworkFAM"},
                           {18, "RemainingAnnualDedOutNetworkIND"},
                           {19, "RemainingAnnualDedOutNetworkFAM"},
                           {22, "RemainingBenefitDedInNetworkIND"},
                           {23, "RemainingBenefitDedInNetworkFAM"},
                           {24, "RemainingBenefitDedOutNetworkIND"},
                           {25, "RemainingBenefitDedOutNetworkFAM"}
                       };
        }

        private List<Mapping> DbMappingMembers()
        {

            // GetValue has already upper-cased the text, so 'Female' arrives as 'FEMALE' and is
            // stored as 'F'; empty or null text passes through unchanged.
            Func<string, string> getSex = (s) =>
            {
                if (string.IsNullOrEmpty(s))
                {
                    return s;
                }
                return s.Substring(0, 1);
            };

            // Plain entries copy a column to a field. The qualifier entries carry a fixed value
            // and refer to column 11 or 12. The SubscriberID entry refers to columns 15 and 11 and
            // is resolved by SetSubscriberID.
            return new List<Mapping>
                       {
                           new Mapping(6, "MemberName"),
                           new Mapping(4, "MemberFirstName"),
                           new Mapping(5, "MemberMiddleName"),

                           new Mapping(11, "MemberID"),
                           new Mapping("MemberIDQual", "MI", 11),

                           new Mapping(12, "MemberOtherID1"),
                           new Mapping("MemberOtherIDQual1", "3H", 12),

                           new Mapping(7, "MemberAddress1"),
                           new Mapping(8, "MemberCity"),
                           new Mapping(9, "MemberState"),
                           new Mapping(10, "MemberZip"),
                           new Mapping(14, "MemberSex", getSex),
                           new Mapping(13, "MemberBirthDate"),
                           new Mapping(15, "SubscriberID", 11, false,
                                       SetSubscriberID)
                       };
        }

        /// <summary>
        /// Receives the dependent column's text first and the member ID second, in the argument
        /// order AddValue uses. 'S', in any case, records this member as the current subscriber and
        /// returns empty text, so no SubscriberID is written for that row. Any other row gets the
        /// last recorded subscriber's ID, or null before the first one, which AddValue treats as
        /// empty.
        /// </summary>
        private string SetSubscriberID(string sub, string memberID)
        {
            if (sub.ToUpper() == "S")
            {
                _subMemberID = memberID;
                return "";
            }
            return _subMemberID;
        }

        #endregion

        private void ChkMembers_CheckedChanged(object sender, EventArgs e)
        {
            CheckedTabs();
        }

        private void ChkPlan_CheckedChanged(object sender, EventArgs e)
        {
            CheckedTabs();
        }

        /// <summary>
        /// While both imports are selected, tab checking is forced on and locked, because otherwise
        /// every sheet would go to the member import. With one option it becomes editable again but
        /// keeps its current state.
        /// </summary>
        private void CheckedTabs()
        {
            if (chkMembers.Checked && chkPlan.Checked)
            {
                chkTabs.Checked = true;
                chkTabs.Enabled = false;
            }
            else
            {
                chkTabs.Enabled = true;
            }
        }

        private void ChkTabs_CheckedChanged(object sender, EventArgs e)
        {
            // The member tab text is only editable while tab checking is on, since it is read only
            // then.
            txtMemberTabText.Enabled = chkTabs.Checked;
        }

        /// <summary>
        /// Empties the benefits, members and plans tables in that order, stopping at the first
        /// table that fails, and closes the connection afterwards.
        /// </summary>
        private void BtnWipe_Click(object sender, EventArgs e)
        {
            if (HasUndefinedTable())
            {
                return;
            }
            DatabaseEligibility db = new DatabaseEligibility();
            if (!db.OpenDataConnection(false))
            {
                LogEligibility.Instance.ErrorMessage("No connection with database");
                return;
            }
            if (DeleteDataFromTable(db, _coveredBenefitsTable))
            {
                if (DeleteDataFromTable(db, _coveredMembersTable))
                {
                    DeleteDataFromTable(db, _coveredPlansTable);
                }
            }
            db.CloseConnection();
        }

        /// <summary>
        /// TRUNCATE removes every row. The result of ExecuteCommand is not checked, so only an
        /// exception counts as failure, and the user's choice in the error prompt does not change
        /// the false result.
        /// </summary>
        private static bool DeleteDataFromTable(DatabaseEligibility db, string tableName)
        {
            string command = "TRUNCATE TABLE " + tableName;

            try
            {
                db.ExecuteCommand(command, false);
                HIPAAMessageBox.ShowSuccess("Successfully deleted data in " + tableName, "Success");
            }
            catch (Exception ex)
            {
                LogEligibility.Instance.ErrorMessage("Could not wipe data record from "+tableName+"!\r\nError: " + ex.Message + "\r\nCommand: " + command, "Error",
                         MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void ShowHelp()
        {
            // Opens the help topic that describes loading the test-bed data, with this form as
            // owner.
            HIPAABase.HelpBase.ShowHelp(this, "Loading_the_Core_test_bed_data.htm");
        }

        #region Designer

        private IContainer components;
        private Button btnProcess;
        private Button btnChooseFile;
        private TextBox txtPath;
        private Label lblLoad;
        private RichTextBox txtResults;
        private CheckBox chkMembers;
        private CheckBox chkPlan;
        private CheckBox chkTabs;
        private Label label1;
        private TextBox txtMemberTabText;
        private Button btnWipe;
        private Button btnHelp;

        /// <summary>
        /// Disposes the designer container's components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All three options start checked, tab checking starts disabled to match
        /// CheckedTabs, the results box stays disabled until a run, and the member tab text
        /// defaults to 'Case #'.
        /// </summary>
        private void InitializeComponent()
        {
            btnProcess = new Button();
            btnChooseFile = new Button();
            txtPath = new TextBox();
            lblLoad = new Label();
            txtResults = new RichTextBox();
            chkMembers = new CheckBox();
            chkPlan = new CheckBox();
            chkTabs = new CheckBox();
            label1 = new Label();
            txtMemberTabText = new TextBox();
            btnWipe = new Button();
            btnHelp = new Button();
            SuspendLayout();
            // 
            // btnProcess
            // 
            btnProcess.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnProcess.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            btnProcess.Location = new Point(698, 12);
            btnProcess.Name = "btnProcess";
            btnProcess.Size = new Size(136, 30);
            btnProcess.TabIndex = 6;
            btnProcess.Text = "Process File";
            btnProcess.UseVisualStyleBackColor = true;
            btnProcess.Click += BtnProcess_Click;
            // 
            // btnChooseFile
            // 
            btnChooseFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnChooseFile.FlatStyle = FlatStyle.Popup;
            btnChooseFile.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnChooseFile.Location = new Point(661, 12);
            btnChooseFile.Name = "btnChooseFile";
            btnChooseFile.Size = new Size(31, 20);
            btnChooseFile.TabIndex = 4;
            btnChooseFile.Text = "...";
            btnChooseFile.TextAlign = ContentAlignment.TopCenter;
            btnChooseFile.UseVisualStyleBackColor = true;
            btnChooseFile.Click += BtnChooseFile_Click;
            // 
            // txtPath
            // 
            txtPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtPath.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            txtPath.AutoCompleteSource = AutoCompleteSource.FileSystem;
            txtPath.BorderStyle = BorderStyle.FixedSingle;
            txtPath.Location = new Point(123, 12);
            txtPath.Name = "txtPath";
            txtPath.Size = new Size(539, 20);
            txtPath.TabIndex = 5;
            txtPath.Validating += TxtPath_Validating;
            // 
            // lblLoad
            // 
            lblLoad.AutoSize = true;
            lblLoad.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblLoad.Location = new Point(8, 15);
            lblLoad.Name = "lblLoad";
            lblLoad.Size = new Size(111, 15);
            lblLoad.TabIndex = 7;
            lblLoad.Text = "Excel file with data:";
            // 
            // txtResults
            // 
            txtResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtResults.BorderStyle = BorderStyle.FixedSingle;
            txtResults.Enabled = false;
            txtResults.Location = new Point(11, 38);
            txtResults.Name = "txtResults";
            txtResults.Size = new Size(681, 473);
            txtResults.TabIndex = 8;
            txtResults.Text = "";
            // 
            // chkMembers
            // 
            chkMembers.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkMembers.AutoSize = true;
            chkMembers.Checked = true;
            chkMembers.CheckState = CheckState.Checked;
            chkMembers.Location = new Point(700, 50);
            chkMembers.Name = "chkMembers";
            chkMembers.Size = new Size(122, 17);
            chkMembers.TabIndex = 9;
            chkMembers.Text = "Load Members Data";
            chkMembers.UseVisualStyleBackColor = true;
            chkMembers.CheckedChanged += ChkMembers_CheckedChanged;
            // 
            // chkPlan
            // 
            chkPlan.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkPlan.AutoSize = true;
            chkPlan.Checked = true;
            chkPlan.CheckState = CheckState.Checked;
            chkPlan.Location = new Point(700, 73);
            chkPlan.Name = "chkPlan";
            chkPlan.Size = new Size(134, 17);
            chkPlan.TabIndex = 10;
            chkPlan.Text = "Load Health Plan Data";
            chkPlan.UseVisualStyleBackColor = true;
            chkPlan.CheckedChanged += ChkPlan_CheckedChanged;
            // 
            // chkTabs
            // 
            chkTabs.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkTabs.AutoSize = true;
            chkTabs.Checked = true;
            chkTabs.CheckState = CheckState.Checked;
            chkTabs.Enabled = false;
            chkTabs.Location = new Point(700, 96);
            chkTabs.Name = "chkTabs";
            chkTabs.Size = new Size(129, 43);
            chkTabs.TabIndex = 11;
            chkTabs.Text = "Check Tab Names to\r\ndefine what info is on \r\nthem";
            chkTabs.UseVisualStyleBackColor = true;
            chkTabs.CheckedChanged += ChkTabs_CheckedChanged;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(715, 141);
            label1.Name = "label1";
            label1.Size = new Size(114, 13);
            label1.TabIndex = 12;
            label1.Text = "Text on Member Tabs:";
            // 
            // txtMemberTabText
            // 
            txtMemberTabText.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtMemberTabText.Location = new Point(718, 158);
            txtMemberTabText.Name = "txtMemberTabText";
            txtMemberTabText.Size = new Size(116, 20);
            txtMemberTabText.TabIndex = 13;
            txtMemberTabText.Text = "Case #";
            // 
            // btnWipe
            // 
            btnWipe.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnWipe.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            btnWipe.Location = new Point(700, 191);
            btnWipe.Name = "btnWipe";
            btnWipe.Size = new Size(134, 43);
            btnWipe.TabIndex = 14;
            btnWipe.Text = "Wipe all Covered Data";
            btnWipe.UseVisualStyleBackColor = true;
            btnWipe.Click += BtnWipe_Click;
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnHelp.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            btnHelp.Location = new Point(698, 481);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(136, 30);
            btnHelp.TabIndex = 15;
            btnHelp.Text = "Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // FrmImportFromExcel
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            ClientSize = new Size(842, 523);
            Controls.Add(btnHelp);
            Controls.Add(btnWipe);
            Controls.Add(txtMemberTabText);
            Controls.Add(label1);
            Controls.Add(chkTabs);
            Controls.Add(chkPlan);
            Controls.Add(chkMembers);
            Controls.Add(txtResults);
            Controls.Add(btnProcess);
            Controls.Add(btnChooseFile);
            Controls.Add(txtPath);
            Controls.Add(lblLoad);
            Name = "FrmImportFromExcel";
            Text = "Export From Excel";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
