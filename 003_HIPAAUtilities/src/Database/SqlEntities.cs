/*
 * Serves as a base for classes that load and save single rows of one named table through a
 * provider-created command and DbDataAdapter, and that also feed autocomplete lists. Initialize
 * must succeed before the adapter is used: it opens the connection, checks that the table exists,
 * and creates the shared command and adapter. It caches both success and a failed connection. The
 * load and save methods build a select from a WHERE condition supplied by the caller and refill
 * the shared _entitiesTable through FillTable. They then act on its first row, and saves write
 * changes back through the adapter. _idField and _nameField feed SetConditionsForLoading and the
 * autocomplete sources.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase.Messages;

namespace HIPAAUtilities.Database
{
    /// <summary>
    /// Implements IComponent, so Dispose closes the database connection and then raises Disposed
    /// for any listeners.
    /// </summary>
    public class SqlEntities : IComponent, IDisposable
    {
        protected readonly DatabaseUtil _db;
        protected readonly string _tableName;
        protected string EntityName;

        /// <summary>
        /// This flag and _unableToConnect cache the outcome of Initialize; once either is set,
        /// later calls return at once without touching the database again.
        /// </summary>
        private bool _successfullyInitialized;
        private bool _unableToConnect;

        /// <summary>
        /// Replaced on every FillTable call, so it holds only the result of the latest load or save
        /// query; GetCellValueStr and WriteInCell check column names against it.
        /// </summary>
        protected DataTable _entitiesTable;
        protected DbCommand _command;
        protected DbDataAdapter _adapter;
        protected readonly string _sequenceName;
        public bool UserAbortedProcess { get; private set; }
        private readonly LogUtil _log;
        /// <summary>
        /// Set by the load methods whenever a matching row was found.
        /// </summary>
        protected bool _loadedArray;
        protected string _idField;
        protected string _nameField;
        /// <summary>
        /// When true and the log form is visible, saving over an existing row asks the user first;
        /// when false, the row is overwritten without a prompt.
        /// </summary>
        protected bool AskAboutUpdate = true;

        protected SqlEntities(DatabaseUtil db, string tableName, string sequenceName, LogUtil log)
        {
            _db = db;
            _tableName = tableName;
            _sequenceName = sequenceName;
            _log = log;
        }

        public bool SuccessfullyInitialized
        {
            get { return _successfullyInitialized; }
        }

        /// <summary>
        /// Runs a select with WHERE 1=0, which returns no rows but fails if the table or its ID
        /// column is missing. The connection stays open on success and is closed on failure.
        /// </summary>
        public bool CheckDBConnection(string tableName)
        {
            try
            {
                _db.OpenSQLConnection(_db.DbSettings, false);
                _db.ExecuteCommand("SELECT ID FROM " + tableName + " WHERE 1=0", false);
                return true;
            }
            catch (Exception)
            {
                _log.ErrorMessage("Unable to find database table: " + _tableName);
                _db.CloseSQLConnection();
                return false;
            }
        }

        /// <summary>
        /// Runs any query into a new DataTable and closes the connection afterwards; on any
        /// exception it logs the message and returns null instead of throwing.
        /// </summary>
        public DataTable QueryToDT(string query)
        {
            try
            {
                _db.OpenSQLConnection(_db.DbSettings, false);
                var patientDt = new DataTable("StoredPatient");

                using (var conn = _db.provider.CreateDataAdapter())
                {
                    using (var com = _db.provider.CreateCommand())
                    {
                        com.CommandText = query;
                        com.Connection = _db.CurrentConnection;
                        conn.SelectCommand = com;

                        // FillSchema before Fill brings column types, lengths and keys into the
                        // table, not only the data.
                        conn.FillSchema(patientDt, SchemaType.Mapped);
                        conn.Fill(patientDt);
                    }
                }

                _db.CloseSQLConnection();
                return patientDt;
            }
            catch (Exception e)
            {
                _log.ErrorMessage("Something went wrong while querying the database " + e.Message);
                _db.CloseSQLConnection();
            }
            return null;
        }

        /// <summary>
        /// Returns quickly on a cached result; otherwise connects, checks the table and builds the
        /// command and adapter. Only a full pass sets _successfullyInitialized.
        /// </summary>
        protected bool Initialize()
        {
            if ( _successfullyInitialized )
                return true;
            if ( _unableToConnect )
                return false;
            // A failed connection is remembered, so every later call fails at once without
            // retrying.
            if ( !_db.OpenDataConnectionWithOracle(_log) )
            {
                _unableToConnect = true;
                return false;
            }
            try
            {
                // WHERE 1=0 returns no rows, so this only checks that the table and its ID column
                // can be queried.
                _db.ExecuteCommand("SELECT ID FROM " + _tableName + " WHERE 1=0", false);
            }
            catch
            {
                _unableToConnect = true;
                _log.ErrorMessage("Unable to find database table: " + _tableName);
                return false;
            }

            try
            {
                // Failures here are logged but do not set _unableToConnect, so a later call will
                // try again.
                if ( !CreateCommandAndAdapter() )
                    return false;
            }
            catch ( Exception e )
            {
                _log.ErrorMessage(e);
                return false;
            }
            _successfullyInitialized = true;
            return true;
        }

        /// <summary>
        /// Rejects a null entity or one whose StringValue is blank after trimming. It then wraps
        /// saveRows so InternalSaveEntity can call it with only the row. Exceptions are logged and
        /// reported as false.
        /// </summary>
        protected bool SaveEntity(Action<DataRow, DynamicArray> saveRows, DynamicArray entity, string searchFor)
        {
            try
            {
                if ( entity == null || string.IsNullOrEmpty(entity.StringValue.Trim()) )
                {
                    _log.ErrorMessage("No information to save");
                    return false;
                }
                return InternalSaveEntity(row => saveRows(row, entity), searchFor);
            }
            catch ( Exception e )
            {
                _log.ErrorMessage(e);
                return false;
            }
        }

        /// <summary>
        /// Same flow as SaveEntity, but emptiness comes from IEntity.IsEmpty and saveRows already
        /// captures whatever it needs, so it is passed through unchanged.
        /// </summary>
        protected bool SaveEntityObject(Action<DataRow> saveRows, IEntity entity, string searchFor)
        {
            try
            {
                if ( entity == null || entity.IsEmpty )
                {
                    _log.ErrorMessage("No information to save");
                    return false;
                }
                return InternalSaveEntity(saveRows, searchFor);
            }
            catch ( Exception e )
            {
                _log.ErrorMessage(e);
                return false;
            }
        }

        /// <summary>
        /// Writes one row for searchFor: the first matching row is updated in place; with no match,
        /// a new row is created, filled and added, and the adapter pushes the change. A declined
        /// update also returns true, with UserAbortedProcess set so callers can tell that case
        /// apart.
        /// </summary>
        private bool InternalSaveEntity(Action<DataRow> saveRows, string searchFor)
        {
            // An empty condition, or one comparing a field with an empty quoted string, is refused
            // before any database work, so nothing is matched or written on a blank key.
            if ( string.IsNullOrEmpty(searchFor) || searchFor.Contains("=''") )
            {
                string message = "Incorrect query condition for " + EntityName;
                if ( !string.IsNullOrEmpty(EntityName) )
                    message += string.Format("\r\n{0} will not be saved into {1} table", EntityName, _entitiesTable);
                message = message + "\r\nQuery condition: \r\n" + searchFor;
                _log.ErrorMessage(message);
                return false;
            }
            if ( !Initialize() )
                return false;
            string strQuery = "select * from " + _tableName + " where " + searchFor;
            DbCommandBuilder builder;
            if ( !FillTable(strQuery, out builder) )
                return false;
            // Reset before the prompt so an abort from an earlier save is not reported again.
            UserAbortedProcess = false;
            DataRow newRow;
            bool newRowFlag;
            if ( _entitiesTable.Rows.Count > 0 )
            {
                if ( LogUtil.FormIsVisible && AskAboutUpdate
                   && HIPAAMessageBox.ShowConfirmation("Table " + _tableName + " already contains record with " +
                    searchFor + Environment.NewLine + "Do you want to update record?", "", MessageBoxButtons.YesNo)
                    != DialogResult.Yes )
                {
                    UserAbortedProcess = true;
                    return true;
                }
                // Only the first matching row is updated, even when the condition matches several.
                newRow = _entitiesTable.Rows[0];
                newRowFlag = false;
            }
            else
            {
                    newRow = _entitiesTable.NewRow();
                    // On Oracle the ID is filled from the next value of _sequenceName before
                    // saveRows runs; on other types the ID is left to saveRows or the database.
                    if ( _db.IsOracle )
                        newRow["ID"] = _db.NextVal(_sequenceName);
                    newRowFlag = true;
            }
            saveRows(newRow);
            // The new row is added only after saveRows has set its values; an existing row is
            // already in the table and only changes to modified.
            if ( newRowFlag )
                _entitiesTable.Rows.Add(newRow);
            // Update uses the command builder bound to the adapter in FillTable to produce the
            // INSERT or UPDATE; updates depend on the key that FillSchema loaded.
            _adapter.Update(_entitiesTable);
            builder.Dispose();
            return true;
        }

        /// <summary>
        /// Returns the mapped first matching row, or null when initialization or the fill fails or
        /// nothing matches.
        /// </summary>
        protected DynamicArray LoadEntity(Func<DataRow, DynamicArray> loadEntityFromDb, string searchFor)
        {
            if ( !Initialize() )
                return null;
            string strQuery = "select * from " + _tableName + " where " + searchFor;
            DbCommandBuilder builder;
            if ( !FillTable(strQuery, out builder) )
                return null;
            if ( _entitiesTable.Rows.Count <= 0 )
                return null;
            DataRow row = _entitiesTable.Rows[0];
            _loadedArray = true;

            return loadEntityFromDb(row);
        }

        /// <summary>
        /// Same flow as LoadEntity, but the delegate maps the row to an IEntity.
        /// </summary>
        protected IEntity LoadEntityObject(Func<DataRow, IEntity> loadEntityFromDb, string searchFor)
        {
            if (!Initialize())
                return null;
            string strQuery = "select * from " + _tableName + " where " + searchFor;
            DbCommandBuilder builder;
            if (!FillTable(strQuery, out builder))
                return null;
            if (_entitiesTable.Rows.Count <= 0)
                return null;
            DataRow row = _entitiesTable.Rows[0];
            _loadedArray = true;

            return loadEntityFromDb(row);
        }

        /// <summary>
        /// Returns the raw first matching row; it stays attached to _entitiesTable until the next
        /// fill replaces that table.
        /// </summary>
        protected DataRow LoadEntity(string searchFor)
        {
            if ( !Initialize() )
                return null;
            string strQuery = "select * from " + _tableName + " where " + searchFor;
            DbCommandBuilder builder;
            if ( !FillTable(strQuery, out builder) )
                return null;
            if ( _entitiesTable.Rows.Count <= 0 )
                return null;
            DataRow row = _entitiesTable.Rows[0];
            _loadedArray = true;

            return row;
        }

        /// <summary>
        /// Builds a WHERE condition from whichever of ID and name are given and doubles single
        /// quotes inside the values. Example: entityID A1 and entityName O'Neil give _idField='A1'
        /// AND _nameField='O''Neil'. Both empty give an empty string, which InternalSaveEntity
        /// rejects.
        /// </summary>
        protected string SetConditionsForLoading(string entityID, string entityName)
        {
            string strCondition = "";
            if ( !string.IsNullOrEmpty(entityID) )
                strCondition += _idField + "='" + entityID.Replace("'", "''") + "'";
            if ( !string.IsNullOrEmpty(entityName) )
            {
                if ( strCondition.Length > 0 )
                    strCondition += " AND ";
                strCondition += _nameField + "='" + entityName.Replace("'", "''") + "'";
            }
            return strCondition;
        }

        /// <summary>
        /// Points the shared command at the query, replaces _entitiesTable with freshly filled
        /// schema and rows, and binds a new command builder to the adapter so a later Update can
        /// generate its commands.
        /// </summary>
        private bool FillTable(string strQuery, out DbCommandBuilder builder)
        {
            _command.CommandText = strQuery;
            _adapter.SelectCommand = _command;
            _entitiesTable = new DataTable(_tableName);
            _adapter.FillSchema(_entitiesTable, SchemaType.Mapped);
            _adapter.Fill(_entitiesTable);
            builder = _db.provider.CreateCommandBuilder();
            // A provider that returns no command builder makes the fill count as failed, even
            // though the table was already filled.
            if ( builder == null )
                return false;
            builder.DataAdapter = _adapter;
            if ( _entitiesTable == null )
                return false;
            return true;
        }

        /// <summary>
        /// Creates the command and adapter that every later query reuses; the command is bound to
        /// the connection current at this moment.
        /// </summary>
        private bool CreateCommandAndAdapter()
        {
            _command = _db.provider.CreateCommand();
            if ( _command == null )
            {
                _log.ErrorMessage("Can't create command!");
                return false;
            }
            _command.Connection = _db.CurrentConnection;
            _adapter = _db.provider.CreateDataAdapter();
            if ( _adapter == null )
            {
                _log.ErrorMessage("Can't create database adapter!");
                return false;
            }
            return true;
        }

        protected bool GetCellValue(DataRow row, string currentField, DynamicArrayElement element)
        {
            string strValue;
            if ( !GetCellValueStr(row, currentField, out strValue) )
                return false;
            element.StringValue = strValue;
            return true;
        }

        /// <summary>
        /// Returns false both when the column is missing and when the trimmed value is empty (a
        /// DBNull cell turns into an empty string); value is an empty string in those cases.
        /// </summary>
        protected bool GetCellValueStr(DataRow row, string currentField, out string value)
        {
            value = "";
            if ( !_entitiesTable.Columns.Contains(currentField) )
                return false;
            value = row[currentField].ToString().Trim();
            if ( string.IsNullOrEmpty(value) )
                return false;
            return true;
        }

        /// <summary>
        /// Converts a text value to the column's type and stores it in the row, logging rather than
        /// throwing when the column is missing or the value does not fit.
        /// </summary>
        protected void WriteInCell(DataRow newRow, string currentField, string currentValue)
        {
            if ( !_entitiesTable.Columns.Contains(currentField) )
            {
                _log.ErrorMessage("Table " + _tableName + " does not contain field " + currentField + ".");
                return;
            }

            DataColumn column = _entitiesTable.Columns[currentField];
            currentValue = currentValue.Trim();
            // Blank input clears the cell only when the column allows nulls; otherwise the
            // existing value is kept.
            if ( string.IsNullOrEmpty(currentValue) )
            {
                if ( column.AllowDBNull )
                    newRow[currentField] = DBNull.Value;
                return;
            }
            currentValue = currentValue.Trim();
            if ( column.DataType == typeof(string) )
            {

                int len = column.MaxLength;
                // MaxLength is -1 when unknown, so the len > 0 test skips the check then. Example:
                // MaxLength 5 and value ABCDEFG logs an error and stores ABCDE.
                if ( len > 0 && len < currentValue.Length )
                {
                    ErrorMessageWhileUpdate("Length of value exceeds the length of field", currentField, currentValue);
                    currentValue = currentValue.Substring(0, len);
                }
                newRow[currentField] = string.IsNullOrEmpty(currentValue) ? null : currentValue;
            }
            else
            {
                try
                {
                    // TimeSpan is parsed on its own because Convert.ChangeType cannot turn a
                    // string into a TimeSpan.
                    if ( column.DataType == typeof(TimeSpan) )
                    {
                        object val = TimeSpan.Parse(currentValue.Trim());
                        newRow[currentField] = val;
                    }
                    else
                    {
                        object val = Convert.ChangeType(currentValue.Trim(), column.DataType);
                        newRow[currentField] = val;
                    }
                }
                catch ( Exception )
                {
                    // When conversion fails, the cell is set to null where the column allows it,
                    // otherwise the old value stays, and the error is logged with the field and
                    // value.
                    if ( column.AllowDBNull )
                        newRow[currentField] = DBNull.Value;
                    ErrorMessageWhileUpdate("Value is not in a format recognized by " + column.DataType, currentField,
                        currentValue);
                }
            }
        }

        /// <summary>
        /// Builds a multi-line message with tab-indented Error, Field and Value lines, leaving out
        /// Field and Value when they are empty, and passes the short error text separately.
        /// </summary>
        private void ErrorMessageWhileUpdate(string errorMessage, string currentField, string currentValue)
        {
            string message = "Error while updating table '" + _tableName + "'" + Environment.NewLine;
            message += "\t    Error: " + errorMessage + "." + Environment.NewLine;
            if ( !string.IsNullOrEmpty(currentField) )
                message += "\t    Field: " + currentField + Environment.NewLine;
            if ( !string.IsNullOrEmpty(currentValue) )
                message += "\t    Value: " + currentValue + Environment.NewLine;
            _log.ErrorMessage(message, errorMessage);
        }

        /// <summary>
        /// Condition is appended straight after the table name, so it must begin with a space and a
        /// keyword such as WHERE. When several columns are selected, each row's values are joined
        /// with three spaces, e.g. 12 and Smith become 12   Smith. An empty collection is returned
        /// when Initialize fails.
        /// </summary>
        protected AutoCompleteStringCollection SourceForTextBox(string fieldToGet, string condition = "")
        {
            var source = new AutoCompleteStringCollection();
            if (!Initialize())
                return source;
            string strQuery = "SELECT " + fieldToGet + " FROM " + _tableName + condition;
            _command.CommandText = strQuery;
            _adapter.SelectCommand = _command;
            var table = new DataTable(_tableName);
            _adapter.FillSchema(table, SchemaType.Mapped);
            _adapter.Fill(table);
            int count = table.Columns.Count;
            foreach (DataRow row in table.Rows)
            {
                string str = row[0].ToString();
                if (count > 1)
                    for (int i = 1; i < count; i++)
                        str = str + "   " + row[i];
                source.Add(str);

            }
            return source;
        }

        public virtual AutoCompleteStringCollection SourceForIDTextBox()
        {
            return SourceForTextBox(_idField);
        }

        public virtual AutoCompleteStringCollection SourceForNameTextBox()
        {
            return SourceForTextBox(_nameField);
        }

        /// <summary>
        /// SourceForIDTextBox runs first because it triggers Initialize; if that failed, neither
        /// box is set up. The ID box uses SuggestAppend and the name box uses modeForName.
        /// </summary>
        public void Autocomplete(TextBox txtID, TextBox txtLastName, bool useAutoIDs, bool useAutoNames,
            AutoCompleteMode modeForName = AutoCompleteMode.SuggestAppend)
        {
            AutoCompleteStringCollection linkIDs = SourceForIDTextBox();
            if ( !SuccessfullyInitialized )
                return;
            // Setup autocomplete for ID TextBox
            if ( txtID != null )
                if ( useAutoIDs && linkIDs != null )
                {
                    txtID.AutoCompleteCustomSource = linkIDs;
                    txtID.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txtID.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                }

            // Setup autocomplete for Name TextBox
            if ( !useAutoNames )
                return;
            {
                AutoCompleteStringCollection names = SourceForNameTextBox();
                if ( names == null )
                    return;
            
                txtLastName.AutoCompleteCustomSource = names;
                txtLastName.AutoCompleteSource = AutoCompleteSource.CustomSource;
                txtLastName.AutoCompleteMode = modeForName;
            }
        }

        /// <summary>
        /// Returns false only when the text changed since the last call and exactly matches an
        /// autocomplete entry; prevValue is updated whenever the text changed.
        /// </summary>
        public static bool CheckNameOrID(ref string prevValue, TextBox txtBox)
        {
            if ( prevValue == txtBox.Text )
                return true;
            prevValue = txtBox.Text;
            if ( txtBox.AutoCompleteCustomSource.Contains(txtBox.Text) )
                return false;
            return true;
        }

        /// <summary>
        /// Closes the database connection before raising Disposed.
        /// </summary>
        public void Dispose()
        {
            _db.CloseConnection();
            if ( Disposed != null )
                Disposed(this, EventArgs.Empty);
        }

        public ISite Site { get; set; }

        public event EventHandler Disposed;
    }
}
