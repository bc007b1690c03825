/*
 * Loads records from a header table and its linked detail tables into one in-memory DataSet, binds
 * them to the grids and text boxes of an ISQLDataForm, and writes grid edits back through adapters
 * whose update commands come from a command builder. OpenConnection must run first, because it
 * stores the database helper and creates the header and detail adapters that every later fill and
 * save uses. A typical load calls FillDataSet, then FillDgvClaimsWithColumnNames, then
 * FillDgvDetails, then FillDgv for each extra table, since each step needs the tables or relations
 * made by the one before. A grid of query rows is turned into SELECT text for the form's query
 * box, and ClearForm resets the DataSet so the same table names can be added again.
 */
using HIPAABase.Messages;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using static HIPAAUtilities.LogUtil;
using HIPAAUtilities.CustomDropDown;

namespace HIPAAUtilities.Database
{
    public class SQLDataFormProvider : IDisposable
    {
        /// <summary>
        /// Header and detail commands and adapters share the connection of _db; the command text is
        /// set just before each fill.
        /// </summary>
        private DbCommand _commandHeader;
        private DbCommand _commandDetails;
        private DbDataAdapter _adapterHeader;
        private DbDataAdapter _adapterDetails;
        /// <summary>
        /// One DataSet holds the header table, the detail table, any extra tables added by FillDgv,
        /// and the relations that link them.
        /// </summary>
        private readonly DataSet _dataSetClaims;
        private DatabaseUtil _db;
        /// <summary>
        /// Default query text built by CreateStrStandartQuery and put back into the query box by
        /// ClearQuery.
        /// </summary>
        private string _strStandartQuery;
        /// <summary>
        /// Maps a key to a header column name; the values are the column names written into SQL and
        /// bound to text boxes.
        /// </summary>
        private readonly Dictionary<string, string> _headerDict;
        private string _headerTable = "", _detailTable = "";
        private readonly ISQLDataForm DataForm;
        private readonly string _headerTableNameInDataSet;
        private readonly string _detailTableNameInDataSet;
        /// <summary>
        /// At most one drop-down is kept; ShowDropDown disposes the old one before opening the
        /// next.
        /// </summary>
        private CustomDropDown.CustomDropDown dropDown;

        /// <summary>
        /// Only stores the form and dictionary and fixes the in-DataSet table names; no database
        /// work happens until OpenConnection.
        /// </summary>
        public SQLDataFormProvider(ISQLDataForm form, Dictionary<string, string> headerDict)
        {
            DataForm = form;
            _headerDict = headerDict;
            _dataSetClaims = new DataSet();
            _headerTableNameInDataSet = "Header";
            _detailTableNameInDataSet = "Details";
        }

        /// <summary>
        /// Returns false, after a warning, when either table name is null or empty, and also when
        /// creating the provider objects throws; in that case some fields may already be set.
        /// </summary>
        public bool OpenConnection(DatabaseUtil db, string headerTable, string detailTable)
        {
            try
            {
                _db = db;
                _headerTable = headerTable;
                _detailTable = detailTable;

                if (string.IsNullOrEmpty(_headerTable) || string.IsNullOrEmpty(_detailTable))
                {
                    HIPAAMessageBox.ShowWarning("Tables in database are not defined!", "");
                    return false;
                }

                _adapterHeader = _db.provider.CreateDataAdapter();
                _commandHeader = _db.provider.CreateCommand();
                _commandHeader.Connection = _db.CurrentConnection;
                _adapterHeader.SelectCommand = _commandHeader;

                _adapterDetails = _db.provider.CreateDataAdapter();
                _commandDetails = _db.provider.CreateCommand();
                _commandDetails.Connection = _db.CurrentConnection;
                _adapterDetails.SelectCommand = _commandDetails;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes an adapter and command on the same connection for use with FillDgv and SaveDgv. It
        /// needs OpenConnection to have set _db; any exception, including a missing _db, yields
        /// false with both outputs left null.
        /// </summary>
        public bool CreateAdditionalAdapter(out DbDataAdapter adapter, out DbCommand command)
        {
            adapter = null;
            command = null;

            try
            {
                adapter = _db.provider.CreateDataAdapter();
                command = _db.provider.CreateCommand();
                command.Connection = _db.CurrentConnection;
                adapter.SelectCommand = command;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reset drops all tables and relations, which FillDataSet, FillDgvDetails and FillDgv
        /// need, because they add tables and relations by fixed names and adding a name twice
        /// throws.
        /// </summary>
        public void ClearForm()
        {
            _dataSetClaims.Clear();
            _dataSetClaims.Reset();
            DataForm.BindingSourceDetail.DataSource = null;
            DataForm.DgvHeader.Rows.Clear();
            DataForm.EnableBindingNavigatorButtons(false);
        }

        /// <summary>
        /// Builds a 20-row sample query whose limit syntax depends on the server type. For a SQL
        /// Server type it gives "SELECT TOP 20  * FROM H"; for Oracle "SELECT  * FROM H" then
        /// "WHERE ROWNUM &lt;= 20" on the next line; for an ODBC type the same with "LIMIT 20". Any
        /// other type gets no limit.
        /// </summary>
        public void CreateStrStandartQuery()
        {
            _strStandartQuery = @"SELECT ";

            if (_db.ServerType.Contains("SQL Server"))
            {
                _strStandartQuery += @"TOP 20 ";
            }

            _strStandartQuery = _strStandartQuery + @" * FROM " + _headerTable;

            // Oracle is tested before the ODBC text, so an Oracle connection never receives LIMIT.
            if (_db.IsOracle)
            {
                _strStandartQuery = _strStandartQuery
                                + Environment.NewLine
                                + @"WHERE ROWNUM <= 20";
            }
            else if (_db.ServerType.Contains("ODBC"))
            {
                _strStandartQuery = _strStandartQuery
                                    + Environment.NewLine
                                    + @"LIMIT 20";
            }

            DataForm.TxtQuery.Text = _strStandartQuery;
        }

        /// <summary>
        /// Runs the given SELECT into the "Header" table, loading its schema first so key and
        /// length information is present. It returns false when the result has no ID column,
        /// because FillDgvDetails and the relation join on ID, and also returns false, with a
        /// message, when no rows came back.
        /// </summary>
        public bool FillDataSet(string selectCommand)
        {
            _commandHeader.CommandText = selectCommand;
            // This throws if a "Header" table is still present, so ClearForm must run between two
            // loads.
            _dataSetClaims.Tables.Add(_headerTableNameInDataSet);
            _adapterHeader.FillSchema(_dataSetClaims.Tables[_headerTableNameInDataSet], SchemaType.Mapped);
            _adapterHeader.Fill(_dataSetClaims, _headerTableNameInDataSet);

            if (!_dataSetClaims.Tables[_headerTableNameInDataSet].Columns.Contains("ID"))
            {
                return false;
            }

            var noRecords = _dataSetClaims.Tables[_headerTableNameInDataSet].Rows.Count == 0;

            if (noRecords)
            {
                HIPAAMessageBox.ShowInformation(@"No records found in database", @"No records");
            }

            return !noRecords;
        }

        /// <summary>
        /// Does nothing until the header binding source has data. The header ID column is bound by
        /// its own name; any other name is looked up in _headerDict and bound to the mapped column,
        /// and a name missing from the dictionary leaves the box unbound.
        /// </summary>
        public void BindTextBox(TextBox txtBox, string columnName)
        {
            if (DataForm.BindingSourceHeader.DataSource == null)
            {
                return;
            }

            txtBox.DataBindings.Clear();

            if (columnName == DataForm.HeaderTableID)
            {
                txtBox.DataBindings.Add(@"Text", DataForm.BindingSourceHeader, columnName);

                return;
            }

            if (_headerDict.ContainsKey(columnName))
            {
                txtBox.DataBindings.Add(@"Text", DataForm.BindingSourceHeader, _headerDict[columnName]);
            }
        }

        /// <summary>
        /// Shows the header table turned on its side: one grid row per table column, with the
        /// column name in cell 0 and cell 1 typed to the column's data type. The grid is made
        /// editable only when the command builder can produce an update command; otherwise it is
        /// read-only and SaveDgvHeader skips it.
        /// </summary>
        public void FillDgvClaimsWithColumnNames(DataGridView dgvHeader)
        {
            foreach (DataColumn column in _dataSetClaims.Tables[_headerTableNameInDataSet].Columns)
            {
                int nRow = dgvHeader.Rows.Add(column.ColumnName);
                // The new row's index is used as the column index, which matches only when the
                // grid starts empty.
                dgvHeader.Rows[nRow].Cells[1].ValueType = _dataSetClaims.Tables[_headerTableNameInDataSet].Columns[nRow].DataType;
            }

            DataForm.BindingSourceHeader.DataSource = _dataSetClaims.Tables[_headerTableNameInDataSet];

            try
            {
                var cb = _db.provider.CreateCommandBuilder();
                cb.DataAdapter = _adapterHeader;
                _adapterHeader.UpdateCommand = cb.GetUpdateCommand();
                dgvHeader.ReadOnly = false;
            }
            catch
            {
                dgvHeader.ReadOnly = true;
            }
        }

        /// <summary>
        /// Loads every detail row whose foreign key is one of the loaded header IDs, then links the
        /// two tables so the detail binding source follows the selected header row. IDs are joined
        /// without quotes, so numeric keys are expected; IDs 5 and 7 give "IN (5, 7)".
        /// </summary>
        public void FillDgvDetails(DataGridView dgvDetails)
        {
            var strEnrollmentIDs = "";

            foreach (DataRow row in _dataSetClaims.Tables[_headerTableNameInDataSet].Rows)
            {
                strEnrollmentIDs = strEnrollmentIDs + row["ID"] + ", ";
            }

            // Removes the final ", " left by the loop, so "5, 7, " becomes "5, 7".
            strEnrollmentIDs = strEnrollmentIDs.TrimEnd(',', ' ');

            // With no headers the list holds NULL, which matches no rows but keeps the query valid.
            if (string.IsNullOrEmpty(strEnrollmentIDs))
            {
                strEnrollmentIDs = "NULL";
            }

            _commandDetails.CommandText = @"SELECT * FROM " + _detailTable + " WHERE " + DataForm.DetailTableFKtoHeader + " IN (" + strEnrollmentIDs + ")";
            _dataSetClaims.Tables.Add(_detailTableNameInDataSet);
            _adapterDetails.FillSchema(_dataSetClaims.Tables[_detailTableNameInDataSet], SchemaType.Mapped);
            _adapterDetails.Fill(_dataSetClaims, _detailTableNameInDataSet);

            // When update and insert commands cannot be built, for instance when the table has no
            // key, the grid is made read-only instead of failing.
            try
            {
                var cb = _db.provider.CreateCommandBuilder();
                cb.DataAdapter = _adapterDetails;
                _adapterDetails.UpdateCommand = cb.GetUpdateCommand();
                _adapterDetails.InsertCommand = cb.GetInsertCommand();
                dgvDetails.ReadOnly = false;
            }
            catch
            {
                dgvDetails.ReadOnly = true;
            }

            // The relation enforces default constraints, so every loaded detail key must match a
            // loaded header ID; the IN clause above ensures that.
            _dataSetClaims.Relations.Add("EnrollmentIDRelation", _dataSetClaims.Tables[_headerTableNameInDataSet].Columns["ID"], _dataSetClaims.Tables[_detailTableNameInDataSet].Columns[DataForm.DetailTableFKtoHeader]);
            // Binding the detail source to the header source through the relation name makes it
            // show only the children of the current header row.
            DataForm.BindingSourceDetail.DataSource = DataForm.BindingSourceHeader;
            DataForm.BindingSourceDetail.DataMember = @"EnrollmentIDRelation";
        }

        /// <summary>
        /// Loads an extra table from the detail table: rows with a null MemberID whose value in
        /// column additionalRow equals a value of that column in the loaded details. Values are
        /// quoted, escaped and taken once each, so details holding "A", "A", "B" give "IN ('A',
        /// 'B')". The adapter and command come from CreateAdditionalAdapter.
        /// </summary>
        public void FillDgv(DataGridView dgv, string additionalRow, BindingSource bindingSource, DbDataAdapter adapter, DbCommand command, string tableName, string relationName)
        {
            var strAdditionalIDs = "";
            var listAdditionalIDs = new List<string>();

            foreach (DataRow row in _dataSetClaims.Tables[_detailTableNameInDataSet].Rows)
            {
                // Null and empty values are skipped, so they never enter the IN list.
                if (row[additionalRow] == null)
                {
                    continue;
                }

                var additionalId = row[additionalRow].ToString();

                if (string.IsNullOrEmpty(additionalId))
                {
                    continue;
                }

                if (listAdditionalIDs.Contains(additionalId))
                {
                    continue;
                }

                strAdditionalIDs = strAdditionalIDs + "'" + EscapeSqlLiteral(additionalId) + "', ";
                listAdditionalIDs.Add(additionalId);
            }

            strAdditionalIDs = strAdditionalIDs.TrimEnd(',', ' ');

            // With no values the list holds NULL, which matches no rows but keeps the query valid.
            if (string.IsNullOrEmpty(strAdditionalIDs))
            {
                strAdditionalIDs = "NULL";
            }

            command.CommandText = @"SELECT * FROM " + _detailTable + " WHERE MemberID is NULL and " + additionalRow + " IN (" + strAdditionalIDs + ")";
            _dataSetClaims.Tables.Add(tableName);
            adapter.FillSchema(_dataSetClaims.Tables[tableName], SchemaType.Mapped);
            adapter.Fill(_dataSetClaims, tableName);

            try
            {
                var cb = _db.provider.CreateCommandBuilder();
                cb.DataAdapter = adapter;
                adapter.UpdateCommand = cb.GetUpdateCommand();
                adapter.InsertCommand = cb.GetInsertCommand();
                dgv.ReadOnly = false;
            }
            catch
            {
                dgv.ReadOnly = true;
            }

            // Constraints are turned off because a value can repeat among the detail rows, so the
            // parent column is not unique.
            _dataSetClaims.Relations.Add(relationName, _dataSetClaims.Tables[_detailTableNameInDataSet].Columns[additionalRow], _dataSetClaims.Tables[tableName].Columns[additionalRow], false);
            // Chaining through the detail binding source makes this grid follow the current detail
            // row, which in turn follows the header row.
            bindingSource.DataSource = DataForm.BindingSourceDetail;
            bindingSource.DataMember = relationName;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: it's becomes
        /// it''s. A null value yields null.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value)?.Replace("'", "''");
        }

        /// <summary>
        /// Rebuilds the query box text from the query grid, where each row holds a column name in
        /// cell 0, an enabled flag in cell 1, an operator in cell 2 and up to two values in cells 3
        /// and 4. Only rows that are enabled and have an operator add conditions; the first
        /// condition opens WHERE and later ones join with AND.
        /// </summary>
        private void ConstructQuery()
        {
            var query = "SELECT *"
                        + Environment.NewLine
                        + "FROM "
                        + _headerTable;
            var bFirstCondition = true;

            foreach (DataGridViewRow row in DataForm.DgvQuery.Rows)
            {
                if (Convert.ToBoolean(row.Cells[1].Value) && !string.IsNullOrEmpty(row.Cells[2].Value.ToString()))
                {
                    var subStart = " '";
                    var subEnd = "'";

                    // With the like operator the value is wrapped in percent signs, so a is
                    // written as like '%a%' and matches anywhere in the column.
                    if (row.Cells[2].Value.ToString() == @"like")
                    {
                        subStart = " '%";
                        subEnd = "%'";
                    }

                    // This becomes true when the first value was written. It decides whether the
                    // second value is appended with OR or starts its own condition.
                    var firstValueWritten = false;

                    if (row.Cells[3].Value != null && !string.IsNullOrEmpty(row.Cells[3].Value.ToString()))
                    {
                        if (bFirstCondition)
                        {
                            query = query
                                    + Environment.NewLine
                                    + "WHERE "
                                    + row.Cells[0].Value
                                    + " "
                                    + row.Cells[2].Value
                                    + subStart
                                    + EscapeSqlLiteral(row.Cells[3].Value)
                                    + subEnd;
                            bFirstCondition = false;
                        }
                        else
                        {
                            query = query
                                    + Environment.NewLine
                                    + "AND "
                                    + row.Cells[0].Value
                                    + " "
                                    + row.Cells[2].Value
                                    + subStart
                                    + EscapeSqlLiteral(row.Cells[3].Value)
                                    + subEnd;
                        }

                        firstValueWritten = true;
                    }

                    if (row.Cells[4].Value != null && !string.IsNullOrEmpty(row.Cells[4].Value.ToString()))
                    {
                        // The first condition was the last text appended, so cutting its length
                        // from the end of the query removes exactly it before the bracketed form
                        // is written.
                        if (firstValueWritten)
                        {
                            // The OR is added to the same line, bracketed with the first value. For
                            // example, (Name = 'a' OR Name = 'b').
                            string firstCondition = row.Cells[0].Value + " " + row.Cells[2].Value + subStart + EscapeSqlLiteral(row.Cells[3].Value) + subEnd;
                            query = query.Substring(0, query.Length - firstCondition.Length) + "(" + firstCondition + " OR " + row.Cells[0].Value + " " + row.Cells[2].Value + subStart + EscapeSqlLiteral(row.Cells[4].Value) + subEnd + ")";
                        }
                        else
                        {
                            if (bFirstCondition)
                            {
                                query = query
                                        + Environment.NewLine
                                        + "WHERE "
                                        + row.Cells[0].Value
                                        + " "
                                        + row.Cells[2].Value
                                        + subStart
                                        + EscapeSqlLiteral(row.Cells[4].Value)
                                        + subEnd;
                                bFirstCondition = false;
                            }
                            else
                            {
                                query = query
                                        + Environment.NewLine
                                        + "AND "
                                        + row.Cells[0].Value
                                        + " "
                                        + row.Cells[2].Value
                                        + subStart
                                        + EscapeSqlLiteral(row.Cells[4].Value)
                                        + subEnd;
                            }
                        }
                    }
                }
            }

            DataForm.TxtQuery.Text = query;
        }

        /// <summary>
        /// Fills the query grid with the header ID column in row 0, then one row per dictionary
        /// value in enumeration order, so row i + 1 holds value i.
        /// </summary>
        public void FillQueryTable()
        {
            DataForm.DgvQuery.Rows.Clear();
            DataForm.DgvQuery.Rows.Add(DataForm.HeaderTableID);

            var listOfString = new string[_headerDict.Values.Count];
            _headerDict.Values.CopyTo(listOfString, 0);

            for (var i = 0; i < _headerDict.Values.Count; i++)
            {
                DataForm.DgvQuery.Rows.Add();
                DataForm.DgvQuery.Rows[i + 1].Cells[0].Value = listOfString[i];
            }

            // Past 12 rows the grid gets a vertical scroll bar.
            if (_headerDict.Values.Count > 12)
            {
                DataForm.DgvQuery.ScrollBars = ScrollBars.Vertical;
            }
        }

        /// <summary>
        /// Puts back the default query, which is null if CreateStrStandartQuery has not run, and
        /// empties every row's flag, operator and values.
        /// </summary>
        public void ClearQuery()
        {
            DataForm.TxtQuery.Text = _strStandartQuery;

            foreach (DataGridViewRow row in DataForm.DgvQuery.Rows)
            {
                row.Cells[1].Value = false;
                row.Cells[2].Value = "";
                row.Cells[3].Value = "";
                row.Cells[4].Value = "";
            }
        }

        /// <summary>
        /// Keeps the query box in step with edits. Unticking the flag clears that row and rebuilds
        /// the query; ticking it only sets the operator to "=". Editing the operator or either
        /// value rebuilds only when the first value is set, and then also ticks the flag and fills
        /// in "=" if no operator was chosen.
        /// </summary>
        public void DataGridViewQuery_CellEndEdit(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                if (!Convert.ToBoolean(DataForm.DgvQuery.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue))
                {
                    DataForm.DgvQuery.Rows[e.RowIndex].Cells[2].Value = "";
                    DataForm.DgvQuery.Rows[e.RowIndex].Cells[3].Value = "";
                    DataForm.DgvQuery.Rows[e.RowIndex].Cells[4].Value = "";
                    ConstructQuery();
                }
                else
                {
                    DataForm.DgvQuery.Rows[e.RowIndex].Cells[2].Value = "=";
                }
            }

            if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {
                if (DataForm.DgvQuery.Rows[e.RowIndex].Cells[3].Value != null && !string.IsNullOrEmpty(DataForm.DgvQuery.Rows[e.RowIndex].Cells[3].Value.ToString()))
                {
                    if (!Convert.ToBoolean(DataForm.DgvQuery.Rows[e.RowIndex].Cells[1].FormattedValue))
                    {
                        DataForm.DgvQuery.Rows[e.RowIndex].Cells[1].Value = true;
                    }

                    if (DataForm.DgvQuery.Rows[e.RowIndex].Cells[2].Value == null || string.IsNullOrEmpty(DataForm.DgvQuery.Rows[e.RowIndex].Cells[2].Value.ToString()))
                    {
                        DataForm.DgvQuery.Rows[e.RowIndex].Cells[2].Value = "=";
                    }

                    ConstructQuery();
                }
            }
        }

        /// <summary>
        /// The field must be the header ID or a key in _headerDict, otherwise a warning is shown
        /// and nothing changes. The form is cleared and the query box gets a single equality query
        /// on the mapped column; the query is written but not run here.
        /// </summary>
        public void QuickQuery(TextBox txt, string field, string value)
        {
            if (field != DataForm.HeaderTableID)
            {
                if (!_headerDict.ContainsKey(field))
                {
                    HIPAAMessageBox.ShowWarning(@"Field " + field + @" is not found in Header table", "");
                    return;
                }
            }

            ClearForm();
            txt.Text = value;

            var fieldInTable = field;

            if (_headerDict.ContainsKey(field))
            {
                fieldInTable = _headerDict[field];
            }

            DataForm.TxtQuery.Text = "SELECT *"
                                     + Environment.NewLine
                                     + "FROM "
                                     + _headerTable
                                     + Environment.NewLine
                                     + "WHERE "
                                     + fieldInTable
                                     + "='" + EscapeSqlLiteral(value) + "'";
        }

        /// <summary>
        /// Writes header changes only when the grid is editable, which FillDgvClaimsWithColumnNames
        /// set only after an update command was built; the header adapter has no insert command.
        /// </summary>
        public void SaveDgvHeader()
        {
            if ((_dataSetClaims == null) || !_dataSetClaims.Tables.Contains(_headerTableNameInDataSet))
            {
                return;
            }

            if (!DataForm.DgvHeader.ReadOnly)
            {
                _adapterHeader.Update(_dataSetClaims, _headerTableNameInDataSet);
            }
        }

        /// <summary>
        /// Saves whichever of the header and detail grids has focus; when neither has it, nothing
        /// is saved.
        /// </summary>
        public void CheckFocusedTables()
        {
            if (DataForm.DgvHeader.Focused)
            {
                SaveDgvHeader();
            }

            if (DataForm.DgvDetail.Focused)
            {
                SaveDgvDetails();
            }
        }

        /// <summary>
        /// Same guard as SaveDgvHeader; the detail adapter has both update and insert commands, so
        /// new rows are also written.
        /// </summary>
        public void SaveDgvDetails()
        {
            if ((_dataSetClaims == null) || !_dataSetClaims.Tables.Contains(_detailTableNameInDataSet))
            {
                return;
            }

            if (!DataForm.DgvDetail.ReadOnly)
            {
                _adapterDetails.Update(_dataSetClaims, _detailTableNameInDataSet);
            }
        }

        /// <summary>
        /// Saves an extra table filled by FillDgv, using the same adapter that filled it.
        /// </summary>
        public void SaveDgv(DataGridView dgv, DbDataAdapter adapter, string tableName)
        {
            if ((_dataSetClaims == null) || !_dataSetClaims.Tables.Contains(tableName))
            {
                return;
            }

            if (!dgv.ReadOnly)
            {
                adapter.Update(_dataSetClaims, tableName);
            }
        }

        /// <summary>
        /// Disposes any previous drop-down before creating a new one for the current cell. Any
        /// exception is shown in an error box rather than passed on.
        /// </summary>
        private void ShowDropDown(DataGridView dgv, int maxLength)
        {
            try
            {
                if (dropDown != null)
                {
                    dropDown.Dispose();
                    dropDown = null;
                }

                dropDown = new CustomDropDown.CustomDropDown(dgv.CurrentCell, maxLength);
                dropDown.Show();
            }
            catch (Exception exc)
            {
                HIPAAMessageBox.ShowError(MessageFromException(exc), exc.GetType().ToString());
            }
        }

        /// <summary>
        /// The header grid has one row per table column, so the row index picks the column whose
        /// length limit applies.
        /// </summary>
        public void ShowDropDownHeader(DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid's own editor is hidden so the drop-down takes its place.
            e.Control.Visible = false;
            ShowDropDown(DataForm.DgvHeader, _dataSetClaims.Tables[_headerTableNameInDataSet].Columns[DataForm.DgvHeader.CurrentCell.RowIndex].MaxLength);
        }

        /// <summary>
        /// The detail grid has one grid column per table column, so the column index picks the
        /// length limit.
        /// </summary>
        public void ShowDropDownDetail(DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.Visible = false;
            ShowDropDown(DataForm.DgvDetail, _dataSetClaims.Tables[_detailTableNameInDataSet].Columns[DataForm.DgvDetail.CurrentCell.ColumnIndex].MaxLength);
        }

        /// <summary>
        /// As ShowDropDownDetail, for a table added by FillDgv and named by dataTableName.
        /// </summary>
        public void ShowDropDownDgv(DataGridView dgv, string dataTableName, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.Visible = false;
            ShowDropDown(dgv, _dataSetClaims.Tables[dataTableName].Columns[dgv.CurrentCell.ColumnIndex].MaxLength);
        }

        /// <summary>
        /// Also closes the current connection of _db, which the adapters made here share with it.
        /// </summary>
        public void Dispose()
        {
            _db?.CurrentConnection?.Close();
            _commandHeader?.Dispose();
            _commandDetails?.Dispose();
            _adapterHeader?.Dispose();
            _adapterDetails?.Dispose();
            _dataSetClaims?.Dispose();
        }
    }
}
