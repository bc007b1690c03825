/*
 * Shows a paged, filterable view of the transaction log that DBHelper returns, in a read-only
 * grid. Each filter has a checkbox, and ShowResults reads only the checked filters. It passes them
 * with a skip/take window to GetTransLogDataTable, and FillDataGridViewRows copies each returned
 * DataRow into named grid cells, reformatting dates and times. The Show results, Next, Previous
 * and page-size handlers share recordsSkipCount, recordsTakeCount and currentPage, and each sets
 * all three before calling ShowResults. Picking a grid row enables buttons that open a modal HTML
 * view of that row's server log or file errors, looked up by payload ID.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using HIPAABase.Messages;

namespace HIPAAUtilities.Database
{
    public class FrmViewTransLog : Form
    {

        private System.ComponentModel.IContainer components;

        private GroupBox groupBoxActions;
        private Button buttonShowResults;
        private Button nextResultsBtn;
        private Button previusResultsBtn;
        private Button viewLogDetailsBtn;
        private Button viewFileErrorsBtn;
        private GroupBox groupBoxResults;
        private DataGridView dbLogsDGV;
        private GroupBox groupBoxFilters;
        private Label labelPayloadId;
        private TextBox textBoxPayloadId;
        private CheckBox checkBoxPayloadId;
        private Label labelTradingPartner;
        private TextBox textBoxTradingPartner;
        private CheckBox checkBoxTradingPartner;
        private Label labelTransactionType;
        private TextBox textBoxTransactionType;
        private CheckBox checkBoxTransactionType;
        private Label labelErrorCode;
        private CheckBox checkBoxErrorCode;
        private Label labelProcessDateFrom;
        private DateTimePicker dateTimePickerProcessStartDate;
        private CheckBox checkBoxProcessStartDate;
        private Label labelProcessEndDate;
        private DateTimePicker dateTimePickerProcessEndDate;
        private CheckBox checkBoxProcessEndDate;
        private TableLayoutPanel tableLayoutPanel1;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn PayloadID;
        private DataGridViewTextBoxColumn TradingPartner;
        private DataGridViewTextBoxColumn TransactionType;
        private DataGridViewTextBoxColumn OrigTransactionType;
        private DataGridViewTextBoxColumn ElapsedTime;
        private DataGridViewTextBoxColumn ProcessDate;
        private DataGridViewTextBoxColumn ProcessTime;
        private DataGridViewTextBoxColumn Operator;
        private DataGridViewTextBoxColumn RecordIds;
        private DataGridViewTextBoxColumn RecordCount;
        private DataGridViewTextBoxColumn CheckDate;
        private DataGridViewTextBoxColumn CheckTime;
        private DataGridViewTextBoxColumn CheckMessages;
        private DataGridViewTextBoxColumn ResponseFiles;
        private DataGridViewTextBoxColumn AcknowledgementFile;
        private DataGridViewTextBoxColumn ExitCode;
        private DataGridViewTextBoxColumn ErrorCode;
        private DataGridViewTextBoxColumn ErrorMessage;
        private ComboBox recordsCountComboBox;
        private Label label1;
        private Label currentPageLbl;
        private Label label2;
        /// <summary>
        /// Number of rows the query skips; every paging handler keeps it at (currentPage - 1) times
        /// the selected page size.
        /// </summary>
        private int recordsSkipCount;
        /// <summary>
        /// Page size sent as the query's take count, parsed from recordsCountComboBox, whose items
        /// are all numeric strings.
        /// </summary>
        private int recordsTakeCount;
        /// <summary>
        /// One-based page number shown in currentPageLbl; the Previous handler never lets it drop
        /// below 1.
        /// </summary>
        private int currentPage;
        private GroupBox groupBox1;
        private Button btnHelp;
        private Button btnCancel;
        private ComboBox errorCodesComboBox;

        /// <summary>
        /// Checking the start-date box raises its CheckedChanged handler, which enables the date
        /// picker, so the start-date filter is active from the first query.
        /// </summary>
        public FrmViewTransLog()
        {
            InitializeComponent();

            // Set the default values.
            checkBoxProcessStartDate.Checked = true;

            recordsSkipCount = 0;
            recordsTakeCount = 100;
            currentPage = 1;
            currentPageLbl.Text = currentPage.ToString();
            previusResultsBtn.Enabled = false;

            // Selecting "100" raises RecordsCountComboBox_SelectedIndexChanged, which calls
            // ShowResults. The first query therefore runs while the form is being built, filtered
            // by the start picker's initial value.
            recordsCountComboBox.SelectedItem = "100";
            errorCodesComboBox.SelectedItem = "Blank";
        }

        /// <summary>
        /// Starts again from page 1 with the currently selected page size, so a changed filter
        /// never reuses the skip count of an earlier page.
        /// </summary>
        private void ButtonShowResults_Click(object sender, EventArgs e)
        {
            recordsSkipCount = 0;
            recordsTakeCount = int.Parse(recordsCountComboBox.SelectedItem.ToString());
            currentPage = 1;
            currentPageLbl.Text = currentPage.ToString();
            previusResultsBtn.Enabled = false;

            ShowResults();
        }

        /// <summary>
        /// Fills and checks the payload ID, trading partner and transaction type filters. Each
        /// checkbox change enables its text box. Nothing is queried here, so the values take effect
        /// on the next ShowResults call.
        /// </summary>
        public void SetFilterValues(string trnId, string trnType, string tradinPartner)
        {
            textBoxPayloadId.Text = trnId;
            checkBoxPayloadId.Checked = true;
            textBoxTradingPartner.Text = tradinPartner;
            checkBoxTradingPartner.Checked = true;
            textBoxTransactionType.Text = trnType;
            checkBoxTransactionType.Checked = true;
        }

        /// <summary>
        /// Creates a new DBHelper on each call. Unchecked text filters are passed as empty strings,
        /// while an unchecked error code or date is passed as null.
        /// </summary>
        public void ShowResults()
        {
            DBHelper helper = new DBHelper(DatabaseSettings.GetCommonDatabaseSettings(""));

            string payloadId = checkBoxPayloadId.Checked ? textBoxPayloadId.Text : string.Empty;
            string tradingPartner = checkBoxTradingPartner.Checked ? textBoxTradingPartner.Text : string.Empty;
            string transactionType = checkBoxTransactionType.Checked ? textBoxTransactionType.Text : string.Empty;
            string errorCode = checkBoxErrorCode.Checked ? errorCodesComboBox.SelectedItem?.ToString() : null;
            DateTime? processStartDate = checkBoxProcessStartDate.Checked ? dateTimePickerProcessStartDate.Value : (DateTime?)null;
            DateTime? processEndDate = checkBoxProcessEndDate.Checked ? dateTimePickerProcessEndDate.Value : (DateTime?)null;

            DataTable dTable = helper.GetTransLogDataTable(payloadId, tradingPartner, transactionType, errorCode, processStartDate, processEndDate, recordsSkipCount, recordsTakeCount);

            // Next stays enabled only when a full page came back. With take 100 and exactly 100
            // rows returned, Next remains enabled even if no further rows exist, and the next page
            // then comes back empty.
            if (dTable.Rows.Count < recordsTakeCount)
            {
                nextResultsBtn.Enabled = false;
            }
            else
            {
                nextResultsBtn.Enabled = true;
            }

            FillDataGridViewRows(dTable);
        }

        /// <summary>
        /// Returns the number of rows added. The grid is cleared first, so an empty result leaves
        /// it blank. Any exception while reading columns shows an error box and returns 0, with
        /// whatever rows were already added left in the grid.
        /// </summary>
        private int FillDataGridViewRows(DataTable dTable)
        {

            try
            {
                dbLogsDGV.Rows.Clear();
                int rowsCount = dTable.Rows.Count;

                if (rowsCount == 0)
                {
                    return 0;
                }

                foreach (DataRow rowData in dTable.Rows)
                {
                    var index = dbLogsDGV.Rows.Add();
                    var rows = dbLogsDGV.Rows[index].Cells;

                    rows["ID"].Value = rowData["ID"].ToString();
                    rows["PayloadID"].Value = rowData["PayloadID"]?.ToString();
                    rows["TradingPartner"].Value = rowData["TRADING_PARTNER"]?.ToString();
                    rows["TransactionType"].Value = rowData["TRANSACTION_TYPE"]?.ToString();
                    rows["OrigTransactionType"].Value = rowData["ORIG_TRANSACTION_TYPE"]?.ToString();

                    // An empty value is shown as it is. A value that DateTime.TryParse accepts is
                    // shown as a short date in the current culture, and any other value becomes an
                    // empty string. PROCESS_TIME is shown in 24-hour HH:mm:ss form, so "2:05:09
                    // PM" appears as "14:05:09".
                    var processDate = string.IsNullOrEmpty(rowData["PROCESS_DATE"]?.ToString()) ? rowData["PROCESS_DATE"].ToString() : DateTime.TryParse(rowData["PROCESS_DATE"]?.ToString(), out DateTime dt) ? dt.ToShortDateString() : string.Empty;
                    var processTme = string.IsNullOrEmpty(rowData["PROCESS_TIME"]?.ToString()) ? rowData["PROCESS_TIME"].ToString() : DateTime.TryParse(rowData["PROCESS_TIME"]?.ToString(), out DateTime dt1) ? dt1.ToString("HH:mm:ss") : string.Empty;

                    // PROCESS_TIME is read again here, this time as a TimeSpan, to serve as the
                    // end of the elapsed interval.
                    var tmeStart = rowData["ProcessStartDateTime"]?.ToString();
                    var tmeEnd = rowData["PROCESS_TIME"]?.ToString();

                    // Both values must be non-blank and must parse; otherwise the ElapsedTime cell
                    // stays empty. Only the start's time of day is used.
                    if (!string.IsNullOrWhiteSpace(tmeStart) && !string.IsNullOrWhiteSpace(tmeEnd)
                        && DateTime.TryParse(tmeStart, out DateTime vstart) && TimeSpan.TryParse(tmeEnd, out TimeSpan ts))
                    {
                        TimeSpan elapsed = ts - vstart.TimeOfDay;
                        // The shown figure is the difference plus one second. For example, a start
                        // at 10:00:00 and an end of "10:00:04" give 4 + 1, shown as "5 s".
                        // TotalSeconds is a double, so fractional seconds can appear.
                        rows["ElapsedTime"].Value = $"{elapsed.TotalSeconds + 1} s";
                    }

                    rows["ProcessDate"].Value = processDate;
                    rows["ProcessTime"].Value = processTme;
                    rows["Operator"].Value = rowData["OPERATOR"]?.ToString();

                    rows["RecordIds"].Value = rowData["RECORD_IDS"]?.ToString();
                    rows["RecordCount"].Value = rowData["RECORD_COUNT"]?.ToString();

                    // Uses the same formatting rules as the process date and time above.
                    var chkDate = string.IsNullOrEmpty(rowData["CHECK_DATE"]?.ToString()) ? rowData["CHECK_DATE"]?.ToString() : DateTime.TryParse(rowData["CHECK_DATE"]?.ToString(), out DateTime dt2) ? dt2.ToShortDateString() : string.Empty;
                    var chkTme = string.IsNullOrEmpty(rowData["CHECK_TIME"]?.ToString()) ? rowData["CHECK_TIME"]?.ToString() : DateTime.TryParse(rowData["CHECK_TIME"]?.ToString(), out DateTime dt3) ? dt3.ToString("HH:mm:ss") : string.Empty;
                    rows["CheckDate"].Value = chkDate;
                    rows["CheckTime"].Value = chkTme;
                    rows["CheckMessages"].Value = rowData["CHECK_MESSAGES"]?.ToString();

                    rows["ResponseFiles"].Value = rowData["ResponseFile"]?.ToString();
                    rows["AcknowledgementFile"].Value = rowData["AcknowledgementFile"]?.ToString();
                    rows["ExitCode"].Value = rowData["ExitCode"]?.ToString();
                    rows["ErrorCode"].Value = rowData["ErrorCode"]?.ToString();
                    rows["ErrorMessage"].Value = rowData["ErrorMessage"]?.ToString();
                }

                // Removes the highlight from the freshly filled grid; the action buttons still
                // follow CurrentRow in dbLogsDGV_SelectionChanged.
                dbLogsDGV.ClearSelection();

                return rowsCount;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), "Fill Rows");
                return 0;
            }
        }

        /// <summary>
        /// Wraps the HTML fragment from SearchRealTimeLogHtml in a styled page titled with the
        /// payload ID and shows it in a modal FrmViewHTML. Any exception is reported with its
        /// message only.
        /// </summary>
        private void ShowRealTimeServerLogs(string payloadId)
        {
            try
            {
                var form = new FrmViewHTML();
                DBHelper helper = new DBHelper(DatabaseSettings.GetCommonDatabaseSettings(""));

                var html = $"<html><head><title>{payloadId}</title><style>body {{background-color:#f0f0f0; }}th {{background-color:#f3f9ff; }}table {{border-collapse: collapse;background-color:#fff; }}table, td, th {{ padding: 5px; border: 1px solid black; font-family: Tahoma, Geneva, sans-serif; font-size:1em;}}</style><script>function viewLog(title){{document.title =title;}}</script></head><body>{helper.SearchRealTimeLogHtml(payloadId)}</body><html/>";
                form.SetHtmlText(html);
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, string.Empty);
            }
        }

        /// <summary>
        /// Same page wrapper as ShowRealTimeServerLogs, but the body comes from
        /// SearchTransLogErrorsHtml.
        /// </summary>
        private void ShowtTransErrorLogs(string payloadId)
        {
            try
            {
                var form = new FrmViewHTML();
                DBHelper helper = new DBHelper(DatabaseSettings.GetCommonDatabaseSettings(""));

                var html = $"<html><head><title>{payloadId}</title><style>body {{background-color:#f0f0f0; }}th {{background-color:#f3f9ff; }}table {{border-collapse: collapse;background-color:#fff; }}table, td, th {{ padding: 5px; border: 1px solid black; font-family: Tahoma, Geneva, sans-serif; font-size:1em;}}</style><script>function viewLog(title){{document.title =title;}}</script></head><body>{helper.SearchTransLogErrorsHtml(payloadId)}</body><html/>";
                form.SetHtmlText(html);
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, string.Empty);
            }
        }

        /// <summary>
        /// Each checkbox handler only enables or disables its own input. ShowResults reads the
        /// checkbox, not the input's Enabled state, to decide whether a filter applies.
        /// </summary>
        private void CheckBoxPayloadId_CheckedChanged(object sender, EventArgs e)
        {
            textBoxPayloadId.Enabled = checkBoxPayloadId.Checked;
        }

        private void CheckBoxTradingPartner_CheckedChanged(object sender, EventArgs e)
        {
            textBoxTradingPartner.Enabled = checkBoxTradingPartner.Checked;
        }

        private void CheckBoxTransactionType_CheckedChanged(object sender, EventArgs e)
        {
            textBoxTransactionType.Enabled = checkBoxTransactionType.Checked;
        }

        private void CheckBoxErrorCode_CheckedChanged(object sender, EventArgs e)
        {
            // While unchecked, the error-code filter is sent as null no matter which item is
            // selected.
            errorCodesComboBox.Enabled = checkBoxErrorCode.Checked;
        }

        private void CheckBoxProcessStartDate_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerProcessStartDate.Enabled = checkBoxProcessStartDate.Checked;
        }

        private void CheckBoxProcessEndDate_CheckedChanged(object sender, EventArgs e)
        {
            dateTimePickerProcessEndDate.Enabled = checkBoxProcessEndDate.Checked;
        }

        /// <summary>
        /// Moves forward one page. For example, from page 1 with "100" selected, currentPage
        /// becomes 2, the skip becomes (2 - 1) * 100 = 100 and the take becomes 100.
        /// </summary>
        private void NextResultsBtn_Click(object sender, EventArgs e)
        {
            int take = int.Parse(recordsCountComboBox.SelectedItem.ToString());

            currentPage = currentPage + 1;
            recordsSkipCount = (currentPage - 1) * take;
            recordsTakeCount = take;

            // After the increment the page is at least 2, so Previous becomes enabled.
            if (currentPage > 1)
            {
                previusResultsBtn.Enabled = true;
            }

            ShowResults();

            // The label is updated only after the query returns; if the fill fails, the label
            // still shows the new page.
            currentPageLbl.Text = currentPage.ToString();
        }

        /// <summary>
        /// Moves back one page, clamping at 1. From page 3 with "50" selected, currentPage becomes
        /// 2 and the skip becomes 50. Reaching page 1 disables Previous again.
        /// </summary>
        private void PreviusResultsBtn_Click(object sender, EventArgs e)
        {
            int take = int.Parse(recordsCountComboBox.SelectedItem.ToString());

            currentPage = currentPage - 1;

            if (currentPage <= 1)
            {
                currentPage = 1;
                previusResultsBtn.Enabled = false;
            }

            recordsSkipCount = (currentPage - 1) * take;
            recordsTakeCount = take;

            ShowResults();

            currentPageLbl.Text = currentPage.ToString();
        }

        /// <summary>
        /// A new page size resets paging to page 1 and queries at once, because the old skip count
        /// was computed for a different size.
        /// </summary>
        private void RecordsCountComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            recordsSkipCount = 0;
            recordsTakeCount = int.Parse(recordsCountComboBox.SelectedItem.ToString());
            currentPage = 1;
            currentPageLbl.Text = currentPage.ToString();
            previusResultsBtn.Enabled = false;

            ShowResults();
        }

        /// <summary>
        /// Acts on CurrentRow, the row holding the current cell, not on the highlighted selection.
        /// A row whose payload ID cell is blank does nothing, and no warning is shown.
        /// </summary>
        private void viewLogDetailsBtn_Click(object sender, EventArgs e)
        {
            var row = dbLogsDGV.CurrentRow;

            if (row != null)
            {
                var PayloadID = row.Cells["PayloadID"].Value?.ToString();

                if (!string.IsNullOrWhiteSpace(PayloadID))
                {
                    ShowRealTimeServerLogs(PayloadID);
                }
            }
            else
            {
                HIPAAMessageBox.ShowWarning("Please select log item", string.Empty);
            }
        }

        /// <summary>
        /// The button is enabled only for rows whose error code is "Suspended", but this handler
        /// itself does not check the error code.
        /// </summary>
        private void viewFileErrorsBtn_Click(object sender, EventArgs e)
        {
            var row = dbLogsDGV.CurrentRow;

            if (row != null)
            {
                var PayloadID = row.Cells["PayloadID"].Value?.ToString();

                if (!string.IsNullOrWhiteSpace(PayloadID))
                {
                    ShowtTransErrorLogs(PayloadID);
                }
            }
            else
            {
                HIPAAMessageBox.ShowWarning("Please select log item", string.Empty);
            }
        }

        /// <summary>
        /// Both buttons are disabled first and then re-enabled from CurrentRow. Log details needs a
        /// non-blank payload ID. File errors also needs the ErrorCode cell to equal "Suspended"
        /// exactly, so "suspended" in another case does not qualify.
        /// </summary>
        private void dbLogsDGV_SelectionChanged(object sender, EventArgs e)
        {
            viewLogDetailsBtn.Enabled = false;
            viewFileErrorsBtn.Enabled = false;

            var row = dbLogsDGV.CurrentRow;

            if (row != null)
            {
                var PayloadID = row.Cells["PayloadID"].Value?.ToString();

                if (!string.IsNullOrWhiteSpace(PayloadID))
                {
                    viewLogDetailsBtn.Enabled = true;

                    if (row.Cells["ErrorCode"].Value?.ToString() == "Suspended")
                    {
                        viewFileErrorsBtn.Enabled = true;
                    }
                }
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Only shows a warning box.
            HIPAAMessageBox.ShowWarning("Not implemented", string.Empty);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form.
            Close();
        }

        /// <summary>
        /// Behaves like View Log Details, including the warning when no row is current.
        /// </summary>
        private void dbLogsDGV_DoubleClick(object sender, EventArgs e)
        {
            var row = dbLogsDGV.CurrentRow;

            if (row != null)
            {
                var PayloadID = row.Cells["PayloadID"].Value?.ToString();

                if (!string.IsNullOrWhiteSpace(PayloadID))
                {
                    ShowRealTimeServerLogs(PayloadID);
                }
            }
            else
            {
                HIPAAMessageBox.ShowWarning("Please select log item", string.Empty);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle cellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmViewTransLog));
            groupBoxActions = new GroupBox();
            recordsCountComboBox = new ComboBox();
            nextResultsBtn = new Button();
            previusResultsBtn = new Button();
            viewFileErrorsBtn = new Button();
            viewLogDetailsBtn = new Button();
            buttonShowResults = new Button();
            label1 = new Label();
            currentPageLbl = new Label();
            label2 = new Label();
            groupBoxResults = new GroupBox();
            dbLogsDGV = new DataGridView();
            groupBoxFilters = new GroupBox();
            errorCodesComboBox = new ComboBox();
            labelPayloadId = new Label();
            textBoxPayloadId = new TextBox();
            checkBoxPayloadId = new CheckBox();
            labelTradingPartner = new Label();
            textBoxTradingPartner = new TextBox();
            checkBoxTradingPartner = new CheckBox();
            labelTransactionType = new Label();
            textBoxTransactionType = new TextBox();
            checkBoxTransactionType = new CheckBox();
            labelErrorCode = new Label();
            checkBoxErrorCode = new CheckBox();
            labelProcessDateFrom = new Label();
            dateTimePickerProcessStartDate = new DateTimePicker();
            checkBoxProcessStartDate = new CheckBox();
            labelProcessEndDate = new Label();
            dateTimePickerProcessEndDate = new DateTimePicker();
            checkBoxProcessEndDate = new CheckBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            groupBox1 = new GroupBox();
            btnCancel = new Button();
            btnHelp = new Button();
            ID = new DataGridViewTextBoxColumn();
            PayloadID = new DataGridViewTextBoxColumn();
            TradingPartner = new DataGridViewTextBoxColumn();
            TransactionType = new DataGridViewTextBoxColumn();
            OrigTransactionType = new DataGridViewTextBoxColumn();
            ElapsedTime = new DataGridViewTextBoxColumn();
            ProcessDate = new DataGridViewTextBoxColumn();
            ProcessTime = new DataGridViewTextBoxColumn();
            Operator = new DataGridViewTextBoxColumn();
            RecordIds = new DataGridViewTextBoxColumn();
            RecordCount = new DataGridViewTextBoxColumn();
            CheckDate = new DataGridViewTextBoxColumn();
            CheckTime = new DataGridViewTextBoxColumn();
            CheckMessages = new DataGridViewTextBoxColumn();
            ResponseFiles = new DataGridViewTextBoxColumn();
            AcknowledgementFile = new DataGridViewTextBoxColumn();
            ExitCode = new DataGridViewTextBoxColumn();
            ErrorCode = new DataGridViewTextBoxColumn();
            ErrorMessage = new DataGridViewTextBoxColumn();
            groupBoxActions.SuspendLayout();
            groupBoxResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dbLogsDGV).BeginInit();
            groupBoxFilters.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxActions
            // 
            groupBoxActions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxActions.Controls.Add(recordsCountComboBox);
            groupBoxActions.Controls.Add(nextResultsBtn);
            groupBoxActions.Controls.Add(previusResultsBtn);
            groupBoxActions.Controls.Add(viewFileErrorsBtn);
            groupBoxActions.Controls.Add(viewLogDetailsBtn);
            groupBoxActions.Controls.Add(buttonShowResults);
            groupBoxActions.Controls.Add(label1);
            groupBoxActions.Controls.Add(currentPageLbl);
            groupBoxActions.Controls.Add(label2);
            groupBoxActions.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBoxActions.Location = new Point(3, 103);
            groupBoxActions.Name = "groupBoxActions";
            groupBoxActions.Size = new Size(1236, 54);
            groupBoxActions.TabIndex = 2;
            groupBoxActions.TabStop = false;
            groupBoxActions.Text = "Actions";
            // 
            // recordsCountComboBox
            // 
            recordsCountComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            recordsCountComboBox.FormattingEnabled = true;
            recordsCountComboBox.Items.AddRange(new object[] { "50", "100", "500", "1000" });
            recordsCountComboBox.Location = new Point(783, 17);
            recordsCountComboBox.Name = "recordsCountComboBox";
            recordsCountComboBox.Size = new Size(74, 21);
            recordsCountComboBox.TabIndex = 1;
            recordsCountComboBox.SelectedIndexChanged += RecordsCountComboBox_SelectedIndexChanged;
            // 
            // nextResultsBtn
            // 
            nextResultsBtn.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            nextResultsBtn.Location = new Point(581, 17);
            nextResultsBtn.Name = "nextResultsBtn";
            nextResultsBtn.Size = new Size(75, 23);
            nextResultsBtn.TabIndex = 0;
            nextResultsBtn.Text = "Next";
            nextResultsBtn.UseVisualStyleBackColor = true;
            nextResultsBtn.Click += NextResultsBtn_Click;
            // 
            // previusResultsBtn
            // 
            previusResultsBtn.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            previusResultsBtn.Location = new Point(500, 17);
            previusResultsBtn.Name = "previusResultsBtn";
            previusResultsBtn.Size = new Size(75, 23);
            previusResultsBtn.TabIndex = 0;
            previusResultsBtn.Text = "Previous";
            previusResultsBtn.UseVisualStyleBackColor = true;
            previusResultsBtn.Click += PreviusResultsBtn_Click;
            // 
            // viewFileErrorsBtn
            // 
            viewFileErrorsBtn.Enabled = false;
            viewFileErrorsBtn.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            viewFileErrorsBtn.Location = new Point(283, 16);
            viewFileErrorsBtn.Name = "viewFileErrorsBtn";
            viewFileErrorsBtn.Size = new Size(153, 29);
            viewFileErrorsBtn.TabIndex = 0;
            viewFileErrorsBtn.Text = "View File Errors";
            viewFileErrorsBtn.UseVisualStyleBackColor = true;
            viewFileErrorsBtn.Click += viewFileErrorsBtn_Click;
            // 
            // viewLogDetailsBtn
            // 
            viewLogDetailsBtn.Enabled = false;
            viewLogDetailsBtn.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            viewLogDetailsBtn.Location = new Point(122, 16);
            viewLogDetailsBtn.Name = "viewLogDetailsBtn";
            viewLogDetailsBtn.Size = new Size(153, 29);
            viewLogDetailsBtn.TabIndex = 0;
            viewLogDetailsBtn.Text = "View Log Details";
            viewLogDetailsBtn.UseVisualStyleBackColor = true;
            viewLogDetailsBtn.Click += viewLogDetailsBtn_Click;
            // 
            // buttonShowResults
            // 
            buttonShowResults.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 177);
            buttonShowResults.Location = new Point(6, 16);
            buttonShowResults.Name = "buttonShowResults";
            buttonShowResults.Size = new Size(110, 29);
            buttonShowResults.TabIndex = 0;
            buttonShowResults.Text = "Show results";
            buttonShowResults.UseVisualStyleBackColor = true;
            buttonShowResults.Click += ButtonShowResults_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(863, 22);
            label1.Name = "label1";
            label1.Size = new Size(110, 13);
            label1.TabIndex = 17;
            label1.Text = "Records Per Page";
            // 
            // currentPageLbl
            // 
            currentPageLbl.AutoSize = true;
            currentPageLbl.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            currentPageLbl.Location = new Point(749, 22);
            currentPageLbl.Name = "currentPageLbl";
            currentPageLbl.Size = new Size(15, 16);
            currentPageLbl.TabIndex = 17;
            currentPageLbl.Text = "1";
            currentPageLbl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(662, 23);
            label2.Name = "label2";
            label2.Size = new Size(81, 13);
            label2.TabIndex = 17;
            label2.Text = "Current Page";
            // 
            // groupBoxResults
            // 
            groupBoxResults.AutoSize = true;
            groupBoxResults.Controls.Add(dbLogsDGV);
            groupBoxResults.Dock = DockStyle.Fill;
            groupBoxResults.Location = new Point(3, 163);
            groupBoxResults.Name = "groupBoxResults";
            groupBoxResults.Size = new Size(1236, 395);
            groupBoxResults.TabIndex = 4;
            groupBoxResults.TabStop = false;
            groupBoxResults.Text = "Results";
            // 
            // dbLogsDGV
            // 
            dbLogsDGV.AllowUserToAddRows = false;
            dbLogsDGV.AllowUserToDeleteRows = false;
            dbLogsDGV.BackgroundColor = Color.White;
            cellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle2.BackColor = SystemColors.GradientInactiveCaption;
            cellStyle2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cellStyle2.ForeColor = SystemColors.WindowText;
            cellStyle2.SelectionBackColor = SystemColors.Highlight;
            cellStyle2.SelectionForeColor = SystemColors.HighlightText;
            cellStyle2.WrapMode = DataGridViewTriState.True;
            dbLogsDGV.ColumnHeadersDefaultCellStyle = cellStyle2;
            dbLogsDGV.ColumnHeadersHeight = 50;
            dbLogsDGV.Columns.AddRange(new DataGridViewColumn[] { ID, PayloadID, TradingPartner, TransactionType, OrigTransactionType, ElapsedTime, ProcessDate, ProcessTime, Operator, RecordIds, RecordCount, CheckDate, CheckTime, CheckMessages, ResponseFiles, AcknowledgementFile, ExitCode, ErrorCode, ErrorMessage });
            dbLogsDGV.Dock = DockStyle.Fill;
            dbLogsDGV.EnableHeadersVisualStyles = false;
            dbLogsDGV.Location = new Point(3, 16);
            dbLogsDGV.Name = "dbLogsDGV";
            dbLogsDGV.ReadOnly = true;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dbLogsDGV.RowsDefaultCellStyle = dataGridViewCellStyle1;
            dbLogsDGV.RowTemplate.Height = 25;
            dbLogsDGV.Size = new Size(1230, 376);
            dbLogsDGV.TabIndex = 0;
            dbLogsDGV.SelectionChanged += dbLogsDGV_SelectionChanged;
            dbLogsDGV.DoubleClick += dbLogsDGV_DoubleClick;
            // 
            // groupBoxFilters
            // 
            groupBoxFilters.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxFilters.Controls.Add(errorCodesComboBox);
            groupBoxFilters.Controls.Add(labelPayloadId);
            groupBoxFilters.Controls.Add(textBoxPayloadId);
            groupBoxFilters.Controls.Add(checkBoxPayloadId);
            groupBoxFilters.Controls.Add(labelTradingPartner);
            groupBoxFilters.Controls.Add(textBoxTradingPartner);
            groupBoxFilters.Controls.Add(checkBoxTradingPartner);
            groupBoxFilters.Controls.Add(labelTransactionType);
            groupBoxFilters.Controls.Add(textBoxTransactionType);
            groupBoxFilters.Controls.Add(checkBoxTransactionType);
            groupBoxFilters.Controls.Add(labelErrorCode);
            groupBoxFilters.Controls.Add(checkBoxErrorCode);
            groupBoxFilters.Controls.Add(labelProcessDateFrom);
            groupBoxFilters.Controls.Add(dateTimePickerProcessStartDate);
            groupBoxFilters.Controls.Add(checkBoxProcessStartDate);
            groupBoxFilters.Controls.Add(labelProcessEndDate);
            groupBoxFilters.Controls.Add(dateTimePickerProcessEndDate);
            groupBoxFilters.Controls.Add(checkBoxProcessEndDate);
            groupBoxFilters.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBoxFilters.Location = new Point(3, 3);
            groupBoxFilters.Name = "groupBoxFilters";
            groupBoxFilters.Size = new Size(1236, 94);
            groupBoxFilters.TabIndex = 1;
            groupBoxFilters.TabStop = false;
            groupBoxFilters.Text = "Filters";
            // 
            // errorCodesComboBox
            // 
            errorCodesComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            errorCodesComboBox.Enabled = false;
            errorCodesComboBox.FormattingEnabled = true;
            errorCodesComboBox.Items.AddRange(new object[] { "Blank", "Success", "Error", "Suspended" });
            errorCodesComboBox.Location = new Point(1080, 20);
            errorCodesComboBox.Name = "errorCodesComboBox";
            errorCodesComboBox.Size = new Size(121, 21);
            errorCodesComboBox.TabIndex = 26;
            // 
            // labelPayloadId
            // 
            labelPayloadId.AutoSize = true;
            labelPayloadId.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelPayloadId.Location = new Point(14, 22);
            labelPayloadId.Name = "labelPayloadId";
            labelPayloadId.Size = new Size(71, 16);
            labelPayloadId.TabIndex = 0;
            labelPayloadId.Text = "PayloadID";
            // 
            // textBoxPayloadId
            // 
            textBoxPayloadId.Enabled = false;
            textBoxPayloadId.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBoxPayloadId.Location = new Point(91, 21);
            textBoxPayloadId.Name = "textBoxPayloadId";
            textBoxPayloadId.Size = new Size(248, 20);
            textBoxPayloadId.TabIndex = 6;
            // 
            // checkBoxPayloadId
            // 
            checkBoxPayloadId.AutoSize = true;
            checkBoxPayloadId.Location = new Point(355, 21);
            checkBoxPayloadId.Name = "checkBoxPayloadId";
            checkBoxPayloadId.Size = new Size(15, 14);
            checkBoxPayloadId.TabIndex = 20;
            checkBoxPayloadId.UseVisualStyleBackColor = true;
            checkBoxPayloadId.CheckedChanged += CheckBoxPayloadId_CheckedChanged;
            // 
            // labelTradingPartner
            // 
            labelTradingPartner.AutoSize = true;
            labelTradingPartner.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelTradingPartner.Location = new Point(464, 23);
            labelTradingPartner.Name = "labelTradingPartner";
            labelTradingPartner.Size = new Size(100, 16);
            labelTradingPartner.TabIndex = 1;
            labelTradingPartner.Text = "Trading Partner";
            // 
            // textBoxTradingPartner
            // 
            textBoxTradingPartner.Enabled = false;
            textBoxTradingPartner.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBoxTradingPartner.Location = new Point(569, 21);
            textBoxTradingPartner.Name = "textBoxTradingPartner";
            textBoxTradingPartner.Size = new Size(162, 20);
            textBoxTradingPartner.TabIndex = 14;
            // 
            // checkBoxTradingPartner
            // 
            checkBoxTradingPartner.AutoSize = true;
            checkBoxTradingPartner.Location = new Point(737, 22);
            checkBoxTradingPartner.Name = "checkBoxTradingPartner";
            checkBoxTradingPartner.Size = new Size(15, 14);
            checkBoxTradingPartner.TabIndex = 21;
            checkBoxTradingPartner.UseVisualStyleBackColor = true;
            checkBoxTradingPartner.CheckedChanged += CheckBoxTradingPartner_CheckedChanged;
            // 
            // labelTransactionType
            // 
            labelTransactionType.AutoSize = true;
            labelTransactionType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelTransactionType.Location = new Point(803, 22);
            labelTransactionType.Name = "labelTransactionType";
            labelTransactionType.Size = new Size(113, 16);
            labelTransactionType.TabIndex = 2;
            labelTransactionType.Text = "Transaction Type";
            // 
            // textBoxTransactionType
            // 
            textBoxTransactionType.Enabled = false;
            textBoxTransactionType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            textBoxTransactionType.Location = new Point(922, 21);
            textBoxTransactionType.Name = "textBoxTransactionType";
            textBoxTransactionType.Size = new Size(42, 20);
            textBoxTransactionType.TabIndex = 19;
            // 
            // checkBoxTransactionType
            // 
            checkBoxTransactionType.AutoSize = true;
            checkBoxTransactionType.Location = new Point(970, 22);
            checkBoxTransactionType.Name = "checkBoxTransactionType";
            checkBoxTransactionType.Size = new Size(15, 14);
            checkBoxTransactionType.TabIndex = 22;
            checkBoxTransactionType.UseVisualStyleBackColor = true;
            checkBoxTransactionType.CheckedChanged += CheckBoxTransactionType_CheckedChanged;
            // 
            // labelErrorCode
            // 
            labelErrorCode.AutoSize = true;
            labelErrorCode.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelErrorCode.Location = new Point(1002, 23);
            labelErrorCode.Name = "labelErrorCode";
            labelErrorCode.Size = new Size(72, 16);
            labelErrorCode.TabIndex = 5;
            labelErrorCode.Text = "Error Code";
            // 
            // checkBoxErrorCode
            // 
            checkBoxErrorCode.AutoSize = true;
            checkBoxErrorCode.Location = new Point(1207, 20);
            checkBoxErrorCode.Name = "checkBoxErrorCode";
            checkBoxErrorCode.Size = new Size(15, 14);
            checkBoxErrorCode.TabIndex = 23;
            checkBoxErrorCode.UseVisualStyleBackColor = true;
            checkBoxErrorCode.CheckedChanged += CheckBoxErrorCode_CheckedChanged;
            // 
            // labelProcessDateFrom
            // 
            labelProcessDateFrom.AutoSize = true;
            labelProcessDateFrom.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelProcessDateFrom.Location = new Point(14, 60);
            labelProcessDateFrom.Name = "labelProcessDateFrom";
            labelProcessDateFrom.Size = new Size(119, 16);
            labelProcessDateFrom.TabIndex = 3;
            labelProcessDateFrom.Text = "Process Start Date";
            // 
            // dateTimePickerProcessStartDate
            // 
            dateTimePickerProcessStartDate.Enabled = false;
            dateTimePickerProcessStartDate.Location = new Point(139, 59);
            dateTimePickerProcessStartDate.Name = "dateTimePickerProcessStartDate";
            dateTimePickerProcessStartDate.Size = new Size(231, 20);
            dateTimePickerProcessStartDate.TabIndex = 15;
            // 
            // checkBoxProcessStartDate
            // 
            checkBoxProcessStartDate.AutoSize = true;
            checkBoxProcessStartDate.Location = new Point(385, 60);
            checkBoxProcessStartDate.Name = "checkBoxProcessStartDate";
            checkBoxProcessStartDate.Size = new Size(15, 14);
            checkBoxProcessStartDate.TabIndex = 24;
            checkBoxProcessStartDate.UseVisualStyleBackColor = true;
            checkBoxProcessStartDate.CheckedChanged += CheckBoxProcessStartDate_CheckedChanged;
            // 
            // labelProcessEndDate
            // 
            labelProcessEndDate.AutoSize = true;
            labelProcessEndDate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelProcessEndDate.Location = new Point(434, 60);
            labelProcessEndDate.Name = "labelProcessEndDate";
            labelProcessEndDate.Size = new Size(116, 16);
            labelProcessEndDate.TabIndex = 17;
            labelProcessEndDate.Text = "Process End Date";
            // 
            // dateTimePickerProcessEndDate
            // 
            dateTimePickerProcessEndDate.Enabled = false;
            dateTimePickerProcessEndDate.Location = new Point(557, 60);
            dateTimePickerProcessEndDate.Name = "dateTimePickerProcessEndDate";
            dateTimePickerProcessEndDate.Size = new Size(231, 20);
            dateTimePickerProcessEndDate.TabIndex = 18;
            // 
            // checkBoxProcessEndDate
            // 
            checkBoxProcessEndDate.AutoSize = true;
            checkBoxProcessEndDate.Location = new Point(806, 62);
            checkBoxProcessEndDate.Name = "checkBoxProcessEndDate";
            checkBoxProcessEndDate.Size = new Size(15, 14);
            checkBoxProcessEndDate.TabIndex = 25;
            checkBoxProcessEndDate.UseVisualStyleBackColor = true;
            checkBoxProcessEndDate.CheckedChanged += CheckBoxProcessEndDate_CheckedChanged;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(groupBoxFilters, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBoxResults, 0, 2);
            tableLayoutPanel1.Controls.Add(groupBoxActions, 0, 1);
            tableLayoutPanel1.Controls.Add(groupBox1, 0, 3);
            tableLayoutPanel1.Location = new Point(3, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            tableLayoutPanel1.Size = new Size(1242, 606);
            tableLayoutPanel1.TabIndex = 5;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.AutoSize = true;
            groupBox1.Controls.Add(btnCancel);
            groupBox1.Controls.Add(btnHelp);
            groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox1.Location = new Point(3, 564);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1236, 39);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Right;
            btnCancel.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnCancel.Location = new Point(1126, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Right;
            btnHelp.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnHelp.Location = new Point(1020, 6);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(100, 30);
            btnHelp.TabIndex = 8;
            btnHelp.Text = "Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // ID
            // 
            ID.HeaderText = "ID";
            ID.Name = "ID";
            ID.ReadOnly = true;
            ID.Width = 450;
            // 
            // PayloadID
            // 
            PayloadID.HeaderText = "Payload ID";
            PayloadID.Name = "PayloadID";
            PayloadID.ReadOnly = true;
            PayloadID.Width = 300;
            // 
            // TradingPartner
            // 
            TradingPartner.HeaderText = "Trading Partner";
            TradingPartner.Name = "TradingPartner";
            TradingPartner.ReadOnly = true;
            TradingPartner.Width = 128;
            // 
            // TransactionType
            // 
            TransactionType.HeaderText = "Trans Type";
            TransactionType.Name = "TransactionType";
            TransactionType.ReadOnly = true;
            TransactionType.Width = 50;
            // 
            // OrigTransactionType
            // 
            OrigTransactionType.HeaderText = "Orig. Trans Type";
            OrigTransactionType.Name = "OrigTransactionType";
            OrigTransactionType.ReadOnly = true;
            OrigTransactionType.Width = 90;
            // 
            // ElapsedTime
            // 
            ElapsedTime.HeaderText = "Elapsed Time";
            ElapsedTime.Name = "ElapsedTime";
            ElapsedTime.ReadOnly = true;
            ElapsedTime.Width = 80;
            // 
            // ProcessDate
            // 
            ProcessDate.HeaderText = "Process Date";
            ProcessDate.Name = "ProcessDate";
            ProcessDate.ReadOnly = true;
            // 
            // ProcessTime
            // 
            ProcessTime.HeaderText = "Process Time";
            ProcessTime.Name = "ProcessTime";
            ProcessTime.ReadOnly = true;
            // 
            // Operator
            // 
            Operator.HeaderText = "Operator";
            Operator.Name = "Operator";
            Operator.ReadOnly = true;
            Operator.Width = 93;
            // 
            // RecordIds
            // 
            RecordIds.HeaderText = "Record Ids";
            RecordIds.Name = "RecordIds";
            RecordIds.ReadOnly = true;
            RecordIds.Width = 99;
            // 
            // RecordCount
            // 
            RecordCount.HeaderText = "Record Count";
            RecordCount.Name = "RecordCount";
            RecordCount.ReadOnly = true;
            RecordCount.Width = 65;
            // 
            // CheckDate
            // 
            CheckDate.HeaderText = "Check Date";
            CheckDate.Name = "CheckDate";
            CheckDate.ReadOnly = true;
            // 
            // CheckTime
            // 
            CheckTime.HeaderText = "Check Time";
            CheckTime.Name = "CheckTime";
            CheckTime.ReadOnly = true;
            // 
            // CheckMessages
            // 
            CheckMessages.HeaderText = "Check Msg";
            CheckMessages.Name = "CheckMessages";
            CheckMessages.ReadOnly = true;
            CheckMessages.Width = 55;
            // 
            // ResponseFiles
            // 
            ResponseFiles.HeaderText = "Response Files";
            ResponseFiles.Name = "ResponseFiles";
            ResponseFiles.ReadOnly = true;
            ResponseFiles.Width = 500;
            // 
            // AcknowledgementFile
            // 
            AcknowledgementFile.HeaderText = "Acknowledgement File";
            AcknowledgementFile.Name = "AcknowledgementFile";
            AcknowledgementFile.ReadOnly = true;
            AcknowledgementFile.Width = 500;
            // 
            // ExitCode
            // 
            ExitCode.HeaderText = "Exit Code";
            ExitCode.Name = "ExitCode";
            ExitCode.ReadOnly = true;
            ExitCode.Width = 60;
            // 
            // ErrorCode
            // 
            ErrorCode.HeaderText = "Error Code";
            ErrorCode.Name = "ErrorCode";
            ErrorCode.ReadOnly = true;
            ErrorCode.Width = 80;
            // 
            // ErrorMessage
            // 
            ErrorMessage.HeaderText = "Error Message";
            ErrorMessage.Name = "ErrorMessage";
            ErrorMessage.ReadOnly = true;
            ErrorMessage.Width = 300;
            // 
            // FrmViewDatabaseLog
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            BackColor = SystemColors.Control;
            ClientSize = new Size(1244, 618);
            Controls.Add(tableLayoutPanel1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(935, 227);
            Name = "FrmViewDatabaseLog";
            ShowIcon = false;
            Text = "View database logs";
            groupBoxActions.ResumeLayout(false);
            groupBoxActions.PerformLayout();
            groupBoxResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dbLogsDGV).EndInit();
            groupBoxFilters.ResumeLayout(false);
            groupBoxFilters.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
