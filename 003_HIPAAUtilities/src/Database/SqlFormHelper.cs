/*
 * Backs a Windows Forms editor for one database table. A connection method (OpenConnection,
 * OpenConnectionWithOracle, or the CheckConnection variants that call them) must run first,
 * because it creates the shared command and adapter. GetData or CheckTableExists then fill the
 * shared DataTable through that adapter, and GetData binds the table to the form's BindingSource.
 * SetCurrentRow or SetNewRow picks the row that GetValue, SaveValue and SaveLine work on. A
 * separate query grid (field, use-checkbox, operator, value 1, value 2) is turned into a SELECT
 * with WHERE/AND/OR clauses by ConstructQuery. Deletes and saves push the DataTable's pending
 * changes back through the same adapter.
 */
using HipaaCustomControls;

using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using HIPAABase.Messages;

namespace HIPAAUtilities.Database
{
    public class SqlFormHelper
    {
        private readonly DatabaseUtil _db;
        private readonly string _tableName;
        /// <summary>
        /// Created by OpenConnection or OpenConnectionWithOracle and reused as the adapter's SELECT
        /// command; it is null until one of them has run.
        /// </summary>
        private DbCommand _command;
        /// <summary>
        /// Created together with _command. GetData later gives it command-builder UPDATE and DELETE
        /// commands, and SaveLine and DeleteLine push changes through it.
        /// </summary>
        private DbDataAdapter _adapter;
        /// <summary>
        /// Replaced by GetData with a fully loaded table, and by CheckTableExists with a
        /// schema-only table. Most other members assume it is set.
        /// </summary>
        private DataTable _table;
        /// <summary>
        /// The row that SaveValue writes into and GetValue reads from. After SetNewRow it is a
        /// detached row that SaveLine adds to _table.
        /// </summary>
        private DataRow _currentRow;
        /// <summary>
        /// True when the next SaveLine should insert _currentRow instead of updating an existing
        /// row.
        /// </summary>
        private bool _isNewRow;

        // Grid and controls
        private readonly DataGridView _dataGridViewQuery;
        private readonly EdiTextBox _txtQuery;
        private readonly BindingSource _bindingSource;
        /// <summary>
        /// Written into cell 0 of the first query-grid row by FillQueryTable. ConstructQuery uses
        /// cell 0 as the field name, so it must be a column name valid in SQL.
        /// </summary>
        private readonly string _headerTableId;

        public string DefaultQuery
        {
            // For table Payer this yields "SELECT *", a newline and "FROM Payer". ConstructQuery
            // appends its WHERE and AND lines to this text.
            get { return string.Format("SELECT *{0}FROM {1}", Environment.NewLine, _tableName); }
        }

        public DataRow CurrentRow
        {
            get { return _currentRow; }
        }

        public DatabaseUtil Db
        {
            get { return _db; }
        }

        /// <summary>
        /// Only stores references. No connection is opened here, and _command, _adapter and _table
        /// stay null until the connection and load methods run.
        /// </summary>
        public SqlFormHelper(DatabaseUtil db, string tableName, DataGridView dataGridViewQuery, EdiTextBox txtQuery,
            BindingSource bindingSource, string headerTableID = "ID")
        {
            _tableName = tableName;
            _dataGridViewQuery = dataGridViewQuery;
            _txtQuery = txtQuery;
            _bindingSource = bindingSource;
            _headerTableId = headerTableID;
            _db = db;
        }

        public bool OpenDataConnectionWithOracle(bool closeConnection = false)
        {
            // An already open connection is reused as is, so the settings lookup and open are
            // skipped.
            if (_db.CurrentConnection != null && _db.CurrentConnection.State == ConnectionState.Open) return true;
            try
            {
                try
                {
                    // Failures from reading the common settings or opening the connection are
                    // shown through LogUtil and give false. closeConnection is passed straight
                    // through.
                    _db.OpenSQLConnection(DatabaseSettings.GetCommonDatabaseSettings(""), closeConnection);
                }
                catch (Exception ex)
                {
                    LogUtil.MessageBoxWithException(ex);
                    return false;
                }
            }
            catch (NullReferenceException)
            {
                HIPAAMessageBox.ShowError(
                    "You need to configure the connection to database first (menu item Connection and Data Fields)!", "");
                return false;
            }

            return true;
        }

        public bool OpenConnection()
        {
            try
            {
                // The bool result is not checked: success here only means the command and adapter
                // were created. This is why CheckConnection also tests CurrentConnection for null.
                OpenDataConnectionWithOracle();
                _command = _db.provider.CreateCommand();
                _command.Connection = _db.CurrentConnection;
                _adapter = _db.provider.CreateDataAdapter();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public bool OpenConnectionWithOracle()
        {
            try
            {
                // Opens through DatabaseUtil's own method with a LogUtil built from two nulls. The
                // provider then creates the command and adapter exactly as in OpenConnection.
                _db.OpenDataConnectionWithOracle(new LogUtil(null, null), false);
                _command = _db.provider.CreateCommand();
                _command.Connection = _db.CurrentConnection;
                _adapter = _db.provider.CreateDataAdapter();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The result is inverted: true means the connection failed and the form has already been
        /// closed, so the caller should stop loading it. The cursor is reset because a wait cursor
        /// may still be showing.
        /// </summary>
        public bool CheckConnection(Form form)
        {
            // Check connection before opening the form
            if (!OpenConnection())
            {
                HIPAAMessageBox.ShowWarning("Can't connect to database. Please check connection settings!", "");
                form.Close();
                Cursor.Current = Cursors.Default;
                return true;
            }

            if (_db.CurrentConnection == null)
            {
                HIPAAMessageBox.ShowWarning("Can't connect to database. Please check connection settings!", "");
                form.Close();
                Cursor.Current = Cursors.Default;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same contract as CheckConnection (true means failed and form closed), but it opens
        /// through OpenConnectionWithOracle.
        /// </summary>
        public bool CheckConnectionWithOracle(Form form)
        {
            // Check connection before opening the form
            if (!OpenConnectionWithOracle())
            {
                HIPAAMessageBox.ShowWarning("Can't connect to database. Please check connection settings!", "");
                form.Close();
                Cursor.Current = Cursors.Default;
                return true;
            }

            if (_db.CurrentConnection == null)
            {
                HIPAAMessageBox.ShowWarning("Can't connect to database. Please check connection settings!", "");
                form.Close();
                Cursor.Current = Cursors.Default;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs FillSchema only, so no rows are read. Any exception counts as "does not exist". As
        /// a side effect, _table becomes an empty schema-only table.
        /// </summary>
        public bool CheckTableExists(string queryText)
        {
            string sqlQuery = queryText;

            _command.CommandText = sqlQuery;

            _adapter.SelectCommand = _command;

            try
            {
                _table = new DataTable(_tableName);
                _adapter.FillSchema(_table, SchemaType.Mapped);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the data from the database.
        /// </summary>
        /// <param name="queryText">The query text.</param>
        /// <param name="tsbNew">Toolstrip bottun New.</param>
        /// <param name="btnSave">The button Save.</param>
        public void GetData(string queryText, ToolStripButton tsbNew, Button btnSave)
        {
            // Does nothing without a connection, so the buttons keep their current state.
            if (_db.CurrentConnection == null) return;

            try
            {
                string sqlQuery = queryText;

                _command.CommandText = sqlQuery;

                _adapter.SelectCommand = _command;

                // The table is loaded into a local first, so a failing FillSchema or Fill leaves
                // the previous _table in place.
                var table = new DataTable(_tableName);
                _adapter.FillSchema(table, SchemaType.Mapped);
                _adapter.Fill(table);
                _table = table;

                try
                {
                    // The command builder derives UPDATE and DELETE from the SELECT and its key
                    // schema. No InsertCommand is assigned, so the inserts made by SaveLine rely
                    // on the builder staying attached to the adapter.
                    var builder = _db.provider.CreateCommandBuilder();
                    builder.DataAdapter = _adapter;

                    _adapter.UpdateCommand = builder.GetUpdateCommand();
                    tsbNew.Enabled = true;
                    // Save needs an existing row to act on, so it is enabled only when the query
                    // returned rows. SetNewRow enables it for inserts.
                    btnSave.Enabled = _table.Rows.Count > 0;
                    _adapter.DeleteCommand = builder.GetDeleteCommand();
                }
                catch (Exception)
                {
                    // When the builder cannot produce commands (for example, the query has no
                    // usable key), both New and Save are disabled, which leaves the loaded data
                    // read-only.
                    tsbNew.Enabled = false;
                    btnSave.Enabled = false;
                    // Enable save only if the table is editable.
                }

                // The binding is replaced even when the builder failed, so the grid still shows
                // the loaded rows.
                _bindingSource.DataSource = _table;
            }
            catch (Exception ex)
            {
                // Errors from the query or the load are shown to the user and block editing. The
                // binding source keeps its previous data.
                Cursor.Current = Cursors.Default;
                HIPAAMessageBox.ShowError(ex.Message, ex.GetType().ToString());
                tsbNew.Enabled = false;
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Field names to construct the right sql query
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DataGridViewQuery_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The grid columns are 0 field name, 1 use-checkbox, 2 operator, 3 value 1 and 4 value
            // 2.
            if (e.ColumnIndex == 1) // Checkbox for fields to use in query
            {
                // Unchecking clears the operator and both values and rebuilds the query at once.
                // Checking only defaults the operator to "=", because the query changes only once
                // a value is entered.
                if (!Convert.ToBoolean(_dataGridViewQuery.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue))
                {
                    _dataGridViewQuery.Rows[e.RowIndex].Cells[2].Value = "";
                    _dataGridViewQuery.Rows[e.RowIndex].Cells[3].Value = "";
                    _dataGridViewQuery.Rows[e.RowIndex].Cells[4].Value = "";
                    _txtQuery.Text = ConstructQuery();
                }
                else
                {
                    _dataGridViewQuery.Rows[e.RowIndex].Cells[2].Value = "=";
                }
            }

            // An edit in columns 2 to 4 rebuilds the query only when value 1 is filled. An edit to
            // value 2 alone leaves the query text unchanged.
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {
                if (_dataGridViewQuery.Rows[e.RowIndex].Cells[3].Value != null &&
                    !string.IsNullOrEmpty(_dataGridViewQuery.Rows[e.RowIndex].Cells[3].Value.ToString()))
                {
                    if (!Convert.ToBoolean(
                        _dataGridViewQuery.Rows[e.RowIndex].Cells[1].FormattedValue))
                    {
                        // Typing a value 1 implies the field should be used, so the row is checked
                        // automatically and gets "=" if it has no operator.
                        _dataGridViewQuery.Rows[e.RowIndex].Cells[1].Value = true;
                    }
                    
                    if (_dataGridViewQuery.Rows[e.RowIndex].Cells[2].Value == null ||
                        string.IsNullOrEmpty(_dataGridViewQuery.Rows[e.RowIndex].Cells[2].Value.ToString()))
                    {
                        _dataGridViewQuery.Rows[e.RowIndex].Cells[2].Value = "=";
                    }

                    _txtQuery.Text = ConstructQuery();
                }
            }
        }

        /// <summary>
        /// Fill the query and display the available fields
        /// </summary>
        public void FillQueryTable()
        {
            // Row 0 holds the header ID name, and rows 1 to n hold the columns of _table in order.
            // That is why column i goes to row i + 1.
            _dataGridViewQuery.Rows.Clear();
            _dataGridViewQuery.Rows.Add(_headerTableId);

            int numberFields = _table.Columns.Count;

            for (var i = 0; i < numberFields; i++)
            {
                _dataGridViewQuery.Rows.Add();
                // The DataColumn object itself is stored. ConstructQuery concatenates the cell
                // value, so the column's string form becomes the SQL field name.
                _dataGridViewQuery.Rows[i + 1].Cells[0].Value = _table.Columns[i];
            }

            // Vertical scrolling is switched on above 12 fields. It is never switched back off by
            // a later call with fewer fields.
            if (numberFields > 12)
            {
                _dataGridViewQuery.ScrollBars = ScrollBars.Vertical;
            }
        }

        /// <summary>
        /// Resets every row, the header row included. _txtQuery is not rebuilt here.
        /// </summary>
        public void ClearQueryTable()
        {
            foreach (DataGridViewRow row in _dataGridViewQuery.Rows)
            {
                row.Cells[1].Value = false;
                row.Cells[2].Value = "";
                row.Cells[3].Value = "";
                row.Cells[4].Value = "";
            }
        }

        private static string EscapeValue(object value)
        {
            // Doubles single quotes so a value stays inside its SQL literal: O'Brien becomes
            // O''Brien. A null value returns null, which adds nothing when concatenated.
            return value?.ToString().Replace("'", "''");
        }

        public string ConstructQuery()
        {
            // Starts from the bare SELECT. Each qualifying grid row adds a condition, and
            // isFirstField decides whether WHERE or AND opens it.
            string sqlQuery = DefaultQuery;
            var isFirstField = true;

            foreach (DataGridViewRow row in _dataGridViewQuery.Rows)
            {
                // A row contributes only when it is checked and has an operator.
                if (Convert.ToBoolean(row.Cells[1].Value) &&
                    !string.IsNullOrEmpty(row.Cells[2].Value.ToString()))
                {
                    string condition1 = " '";
                    string condition2 = "'";

                    // Only the operator "like" wraps the value in wildcards: field Name, "like"
                    // and abc give Name like '%abc%'. Any other operator gives Name = 'abc'.
                    if (row.Cells[2].Value.ToString() == "like")
                    {
                        condition1 = " '%";
                        condition2 = "%'";
                    }

                    var isCondition1 = false;
                    // The first value's condition is built once, so a second value can bracket
                    // exactly the text that was appended.
                    string firstCondition = row.Cells[0].Value + " " + row.Cells[2].Value +
                                            condition1 + EscapeValue(row.Cells[3].Value) + condition2;

                    // Value 1 is appended only when non-empty. isCondition1 then tells the value-2
                    // step that firstCondition is at the very end of sqlQuery.
                    if (row.Cells[3].Value != null && !string.IsNullOrEmpty(row.Cells[3].Value.ToString()))
                    {
                        // Condition1
                        if (isFirstField)
                        {
                            sqlQuery = sqlQuery + Environment.NewLine + "WHERE " + firstCondition;
                            isFirstField = false;
                        }
                        else
                        {
                            sqlQuery = sqlQuery + Environment.NewLine + "AND " + firstCondition;
                        }

                        isCondition1 = true;
                    }

                    // When value 1 is empty, value 2 is used on its own as if it were value 1,
                    // opening with WHERE or AND.
                    if (row.Cells[4].Value != null && !string.IsNullOrEmpty(row.Cells[4].Value.ToString()))
                    {
                        // Condition2
                        if (isCondition1)
                        {
                            // A second value on the same field is appended with OR, bracketed with
                            // the first. Values 1 and 2 on A, then 3 on B, give WHERE (A = '1' OR
                            // A = '2') followed by AND B = '3'.
                            sqlQuery = sqlQuery.Substring(0, sqlQuery.Length - firstCondition.Length) + "(" +
                                       firstCondition + " OR " + row.Cells[0].Value + " " +
                                       row.Cells[2].Value +
                                       condition1 + EscapeValue(row.Cells[4].Value) +
                                       condition2 + ")";
                        }
                        else if (isFirstField)
                        {
                            sqlQuery = sqlQuery + Environment.NewLine + "WHERE " + row.Cells[0].Value + " " +
                                       row.Cells[2].Value +
                                       condition1 +
                                       EscapeValue(row.Cells[4].Value) + condition2;
                            isFirstField = false;
                        }
                        else
                        {
                            sqlQuery = sqlQuery + Environment.NewLine + "AND " + row.Cells[0].Value + " " +
                                       row.Cells[2].Value +
                                       condition1 +
                                       EscapeValue(row.Cells[4].Value) + condition2;
                        }
                    }
                }
            }

            return sqlQuery;
        }

        /// <summary>
        /// Clears input controls so the form can take a new entry. TextBox, MaskedTextBox,
        /// DatePickerWithNull and GroupBox are matched by exact type, so derived types are skipped.
        /// ComboBox and DataGridView are matched with "is", so subclasses are cleared too.
        /// </summary>
        public void ClearContainerCntrl(Control grp)
        {
            try
            {
                foreach (Control cntrl in grp.Controls)
                {
                    if (cntrl.GetType() == typeof(TextBox) || cntrl.GetType() == typeof(DatePickerWithNull) ||
                        cntrl.GetType() == typeof(MaskedTextBox))
                        cntrl.Text = "";
                    else if (cntrl is ComboBox box)
                        box.SelectedIndex = -1;
                    else if (cntrl is DataGridView view)
                        view.Rows.Clear();
                    else if (cntrl.GetType() == typeof(GroupBox))
                        ClearContainerCntrl(cntrl);
                }
            }
            catch (Exception e)
            {
                // The container's name is shown in the title so the failing group can be told
                // apart.
                HIPAAMessageBox.ShowError(e.Message, "Clear form " + grp.Name);
            }
        }

        public string GetValue(string fieldName)
        {
            // Gives an empty string when the column is missing or reading fails, for example when
            // no current row is set. A DBNull field also becomes "" through ToString.
            if (_table.Columns.Contains(fieldName))
            {
                try
                {
                    return _currentRow[fieldName].ToString().Trim();
                }
                catch
                {
                }
            }

            return "";
        }

        public void SetCurrentRow()
        {
            // Maps the binding position straight onto _table.Rows, which assumes the bound view
            // keeps the table's row order. An out-of-range position, such as -1 on an empty
            // source, switches to new-row mode but leaves _currentRow unchanged.
            if (_bindingSource.Position >= 0 && _table.Rows.Count > _bindingSource.Position)
            {
                _currentRow = _table.Rows.Count == 0 ? null : _table.Rows[_bindingSource.Position];
                _isNewRow = false;
            }
            else
                _isNewRow = true;
        }

        public void SetCurrentRow(int pos)
        {
            // Out-of-range positions are ignored, so both the current row and the new-row flag
            // stay as they were.
            if (pos < 0 || pos >= _table.Rows.Count)
                return;

            _currentRow = _table.Rows[pos];
            _isNewRow = false;
        }

        public void SetNewRow(Button btnSave)
        {
            // NewRow gives a detached row with the table's schema. It only joins the table when
            // SaveLine adds it.
            _currentRow = _table.NewRow();
            _isNewRow = true;
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Saves the line.
        /// </summary>
        /// <param name="sequenceName">Name of the sequence.</param>
        /// <param name="tsbNew">The TSB new.</param>
        /// <param name="btnSave">The button Save.</param>
        /// <param name="log">The log.</param>
        /// <returns></returns>
        public bool SaveLine(string sequenceName, ToolStripButton tsbNew, Button btnSave, LogUtil log)
        {
            // The position is kept so the same record can be selected again after the update or
            // reload.
            var position = _bindingSource.Position;
            var isNewRow = _isNewRow;

            if (isNewRow)
            {
                // On Oracle the ID comes from the named sequence before the insert. On SQL Server
                // the identity column is left to the database.
                if (_db.IsOracle)
                {
                    // No need for SqlServer to call NextVal because Identity column is populated automatically 
                    CurrentRow["ID"] = _db.NextVal(sequenceName);
                }

                _table.Rows.Add(CurrentRow);
                position = _bindingSource.Count;
            }

            try
            {
                // Sends every pending insert, update and delete in _table through the adapter's
                // commands.
                _adapter.Update(_table);
            }
            catch (Exception ex)
            {
                // RejectChanges reverts every uncommitted change in _table, not only this row. An
                // added row is removed again.
                _table.RejectChanges();
                log.ErrorMessage(ex.Message, ex.GetType().ToString());
                if (isNewRow)
                {
                    // A failed insert starts a fresh detached row so the form stays in new-entry
                    // mode. Values written into the old row are not copied across.
                    SetNewRow(btnSave);
                }
                return false;
            }

            //When CurrentRow = NewRow the Identity column is not populated properly and the table get define again
            if (isNewRow && !_db.IsOracle)
            {
                // Reloads with the same SELECT so the new row shows its database-assigned key.
                // This also rebuilds the adapter commands and the binding.
                GetData(_adapter.SelectCommand.CommandText, tsbNew, btnSave);
            }

            _bindingSource.Position = position;
            return true;
        }

        /// <summary>
        /// A name that is not a column of _table is silently skipped, so controls without a
        /// matching column can be passed in freely.
        /// </summary>
        public void SaveValue(string name, Control cntrl)
        {
            // Check if column exist in the table
            if (!_table.Columns.Contains(name)) return;

            // Get data type for the column
            var type = _table.Columns[name].DataType;

            // Get value from control
            string value;
            if (cntrl is ComboBox box)
                value = StringFunc.GetCode(box);
            else value = cntrl.Text;

            // Non-string columns have '/', ':' and spaces trimmed from both ends only. For
            // example, " 42 " becomes "42" before it is converted with StringFunc.EngCulture.
            var newValue = type == typeof(string) ? value : value.Trim(new char[] {'/', ':', ' '});

            try
            {
                // Save value from control
                CurrentRow[name] = string.IsNullOrEmpty(newValue)
                    ? DBNull.Value
                    : Convert.ChangeType(newValue, type, StringFunc.EngCulture);
            }
            catch (Exception)
            {
                HIPAAMessageBox.ShowError(
                    "Value " + newValue + " has wrong format! Please enter a valid value",
                    type.ToString());
                cntrl.Focus();
            }
        }

        /// <summary>
        /// Unlike the control overload, this one does not check the column. A missing column throws
        /// inside the try and is reported as a format error.
        /// </summary>
        public void SaveValue(string name, string value)
        {
            try
            {
                CurrentRow[name] = string.IsNullOrEmpty(value)
                    ? DBNull.Value
                    : Convert.ChangeType(value, typeof(string), StringFunc.EngCulture);
            }
            catch (Exception)
            {
                HIPAAMessageBox.ShowError(
                    "Value " + value + " has wrong format! Please enter a valid value", "Error");
            }
        }

        /// <summary>
        /// Appends a tab-indented name for an empty combo so the caller can list every missing
        /// field in one message.
        /// </summary>
        public static void CheckRequiredCombo(StringBuilder strMessage, ComboBox cmb, string fullComboName)
        {
            if (cmb.SelectedIndex == -1)
            {
                strMessage.AppendLine("\t" + fullComboName);
            }
        }

        /// <summary>
        /// Only a null or empty Text counts as missing, so whitespace passes.
        /// </summary>
        public static void CheckRequiredText(StringBuilder strMessage, Control cntrl, string fullCntrlName)
        {
            if (string.IsNullOrEmpty(cntrl.Text))
            {
                strMessage.AppendLine("\t" + fullCntrlName);
            }
        }

        /// <summary>
        /// Checks the before delete line.
        /// </summary>
        /// <param name="dgv">DataGridView on the form (such as DataGridViewCpid).</param>
        /// <returns></returns>
        private static bool CheckBeforeDeleteLine(DataGridView dgv)
        {
            if (dgv.SelectedRows.Count == 0)
            {
                HIPAAMessageBox.ShowWarning("No line is selected", "No lines");
                return true;
            }

            return HIPAAMessageBox.ShowConfirmation("Do you really want to delete the selected line" +
                                                    (dgv.SelectedRows.Count > 1 ? "s" : "") + "?", "Delete",
                       MessageBoxButtons.YesNo) !=
                   DialogResult.Yes;
        }

        /// <summary>
        /// Deletes the line.
        /// </summary>
        /// <param name="clearForm">Clear Control on the form.</param>
        /// <param name="dgv">DataGridView on the form (such as DataGridViewCpid).</param>
        /// <param name="btnSave">Save button on the form.</param>
        /// <param name="log">The log.</param>
        public void DeleteLine(Action clearForm,
            DataGridView dgv, Button btnSave, LogUtil log)
        {
            // Only the first selected grid row is deleted. Its grid index is used as the _table
            // row index, which assumes the grid shows the table in the same order.
            if (CheckBeforeDeleteLine(dgv))
                return;
            try
            {
                _table.Rows[dgv.SelectedRows[0].Index].Delete();
                clearForm.Invoke();
                // Update sends the DELETE, and AcceptChanges then drops the deleted row so the row
                // count below is current.
                _adapter.Update(_table);
                _table.AcceptChanges();
                btnSave.Enabled = _table.Rows.Count > 0;
            }
            catch (Exception ex)
            {
                log.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Deletes the line.
        /// </summary>
        /// <param name="clearForm">Clear Control on the form.</param>
        /// <param name="dgv">DataGridView on the form (such as DataGridViewCpid).</param>
        /// <param name="btnSave">Save button on the form.</param>
        /// <param name="log">The log.</param>
        public bool DeleteLineWithResult(Action clearForm,
            DataGridView dgv, Button btnSave, LogUtil log)
        {
            if (CheckBeforeDeleteLine(dgv))
            {
                // On cancel every pending change in _table is discarded, not only a deletion.
                _table.RejectChanges();
                return false;
            }
            try
            {
                // The guard skips the row delete on an empty table, but the form is still cleared
                // and the adapter still runs.
                if (_table.Rows.Count > 0)
                    _table.Rows[dgv.SelectedRows[0].Index].Delete();
                clearForm.Invoke();
                _adapter.Update(_table);
                _table.AcceptChanges();
                btnSave.Enabled = _table.Rows.Count > 0;
                return true;
            }
            catch (Exception ex)
            {
                log.ErrorMessage(ex);
                return false;
            }
        }
    }
}
