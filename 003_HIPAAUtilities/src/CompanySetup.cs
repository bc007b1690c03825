/*
 * Loads, checks and saves one company's setup record (name, address, contact, sender and EDI
 * identifiers, bank details) from either the COMPANY_SETUP database table or registry values,
 * depending on whether the program license covers the database. Reads fill trimmed properties, and
 * ValidateCompany then checks the required ones. Database writes edit rows of a DataTable that
 * ReadCompanyFromSQL or GetListCompanies must load first, and push them through a command builder.
 * OpenConnection lazily opens the shared connection, checks that the table exists and builds the
 * command and adapter that every SQL method reuses. Static helpers read, check or switch the
 * default company, whose ID is kept in the registry.
 */
using HIPAABase;
using HIPAABase.License;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace HIPAAUtilities
{
    /// <summary>
    /// Holds one company's setup values together with the connection objects used to read and write
    /// them; Dispose closes the database connection and releases the command, adapter and loaded
    /// table.
    /// </summary>
    public class CompanySetup : IDisposable
    {
        /// <summary>
        /// Registry store used for the non-database mode and for the DefaultCompanyID key; the
        /// parameterless constructor does not assign it.
        /// </summary>
        private readonly IRegistryCollection _reg;
        private readonly LogUtil _log;
        /// <summary>
        /// Database helper whose CurrentConnection and provider supply the connection, command,
        /// adapter and command builder used below.
        /// </summary>
        private readonly Database.DatabaseUtil _db;
        /// <summary>
        /// Command bound to the current connection by CreateCommandAndAdapter; each read replaces
        /// its CommandText before filling.
        /// </summary>
        private DbCommand _command;
        private DbDataAdapter _adapter;
        /// <summary>
        /// Rows and schema from the latest read. WriteToSQL edits this table and WriteCompany
        /// checks its row count, so it must be loaded before any database write.
        /// </summary>
        private DataTable _tableCompanySetup;
        /// <summary>
        /// Set by OpenConnection when settings are missing or opening throws; from then on
        /// OpenConnection returns false at once for this instance.
        /// </summary>
        private bool _openConnectionFailed;
        /// <summary>
        /// Set when the existence check for COMPANY_SETUP fails; like the flag above, it makes
        /// every later OpenConnection call return false.
        /// </summary>
        private bool _tableNotFound;
        /// <summary>
        /// Connection settings used by OpenConnection; only the first two constructors load them,
        /// and the third relies on the connection it receives already being open.
        /// </summary>
        private readonly DatabaseSettings _dbSettings;
        /// <summary>
        /// Company ID exactly as the caller passed it to the last successful SQL read that found a
        /// row, or "1" after a registry read.
        /// </summary>
        public string ID { get; private set; }
        /// <summary>
        /// ID of the last row listed by GetListCompanies, or "1" when that list is empty.
        /// </summary>
        public string LastID { get; private set; }

        private string _name;

        /// <summary>
        /// Upper-cased view of the stored name: setting " North Clinic " stores "North Clinic", and
        /// this getter returns "NORTH CLINIC".
        /// </summary>
        public string Name
        {
            get { return _name?.ToUpper(); }
            // Unlike every other setter here, this one accepts null and keeps it as null.
            set { _name = value?.Trim(); }
        }

        /// <summary>
        /// Trimmed name in the casing it was stored in, for callers that need it unchanged.
        /// </summary>
        public string NameNormalCase
        {
            get { return _name; }
        }

        private string _address1;

        public string Address1
        {
            get { return _address1; }
            // This setter, like all the others that call value.Trim() directly, throws
            // NullReferenceException on null, so read paths must hand in empty strings rather than
            // null.
            set { _address1 = value.Trim(); }
        }

        private string _address2;

        public string Address2
        {
            get { return _address2; }
            set { _address2 = value.Trim(); }
        }

        private string _city;

        public string City
        {
            get { return _city; }
            set { _city = value.Trim(); }
        }

        private string _state;

        public string State
        {
            get { return _state; }
            set { _state = value.Trim(); }
        }

        private string _zip;

        public string Zip
        {
            get { return _zip; }
            set { _zip = value.Trim(); }
        }

        private string _zip_4;

        public string Zip_4
        {
            get { return _zip_4; }
            set { _zip_4 = value.Trim(); }
        }

        private string _senderID;

        public string SenderID
        {
            get { return _senderID; }
            set { _senderID = value.Trim(); }
        }

        private string _senderIDQualifier;

        public string SenderIDQualifier
        {
            get { return _senderIDQualifier; }
            set { _senderIDQualifier = value.Trim(); }
        }

        private string _ediNo;

        public string EDINO
        {
            get { return _ediNo; }
            set { _ediNo = value.Trim(); }
        }

        private string _ein;

        public string EIN
        {
            get { return _ein; }
            set { _ein = value.Trim(); }
        }

        private string _fileID;

        public string FileID
        {
            get { return _fileID; }
            set { _fileID = value.Trim(); }
        }

        private string _contact;

        public string Contact
        {
            get { return _contact; }
            set { _contact = value.Trim(); }
        }

        private string _tel;

        public string Tel
        {
            get { return _tel; }
            // Removes parentheses, spaces and hyphens, so "(555) 123-4567" is stored as
            // "5551234567".
            set { _tel = Regex.Replace(value.Trim(), @"[() -]+", ""); }
        }

        private string _ext;

        public string Ext
        {
            get { return _ext; }
            set { _ext = value.Trim(); }
        }

        private string _fax;

        public string Fax
        {
            get { return _fax; }
            // Stripped the same way as Tel, keeping only the remaining characters.
            set { _fax = Regex.Replace(value.Trim(), @"[() -]+", ""); }
        }

        private string _email;

        public string Email
        {
            get { return _email; }
            set { _email = value.Trim(); }
        }

        private string _ack;

        public string ACK
        {
            get { return _ack; }
            set
            {
                _ack = value.Trim();

                // Only "0" and "1" are kept; " 1 " trims to "1", while an empty string or "yes"
                // becomes "0".
                if (String.IsNullOrEmpty(_ack) || (_ack != "1" && _ack != "0"))
                {
                    _ack = "0";
                }
            }
        }

        private string _tp;

        public string TP
        {
            get { return _tp; }
            set
            {
                _tp = value.Trim();

                // Only an empty value gets the default; any other text is kept unchanged.
                if (String.IsNullOrEmpty(_tp))
                {
                    _tp = "P"; // default
                }
            }
        }

        private string _payorID;

        public string PayorID
        {
            get { return _payorID; }
            set { _payorID = value.Trim(); }
        }

        private string _planID;

        public string PlanID
        {
            get { return _planID; }
            set { _planID = value.Trim(); }
        }

        private string _entityType;

        public string EntityType
        {
            get
            {
                return _entityType;
            }

            set
            {
                _entityType = value.Trim();

                // A value containing a hyphen is replaced by Unidata.Field applied with delimiter
                // "-" and index 1, trimmed again; a value without a hyphen is stored as trimmed.
                if (_entityType.Contains("-"))
                {
                    _entityType = Unidata.Field(_entityType, "-", 1).Trim();
                }
            }
        }

        private string _ediVersion;

        public string EDIVersion
        {
            get { return _ediVersion; }
            set { _ediVersion = value.Trim(); }
        }

        private string _sourceentityid;

        public string SourceEntityID
        {
            get
            {
                return _sourceentityid;
            }

            set
            {
                _sourceentityid = value.Trim();
            }
        }

        private string _sourcename;

        public string SourceName
        {
            get
            {
                return _sourcename;
            }

            set
            {
                _sourcename = value.Trim();
            }
        }

        private string _sourceidqual;

        public string SourceIDQual
        {
            get
            {
                return _sourceidqual;
            }

            set
            {
                _sourceidqual = value.Trim();
            }
        }

        private string _sourceid;

        public string SourceID
        {
            get
            {
                return _sourceid;
            }

            set
            {
                _sourceid = value.Trim();
            }
        }

        private string _bankName;

        public string BankName
        {
            get
            {
                return _bankName;
            }

            set
            {
                _bankName = value.Trim();
            }
        }

        private string _routingNo;

        public string RoutingNo
        {
            get
            {
                return _routingNo;
            }

            set
            {
                _routingNo = value.Trim();
            }
        }

        private string _accountNo;

        public string AccountNo
        {
            get
            {
                return _accountNo;
            }

            set
            {
                _accountNo = value.Trim();
            }
        }

        /// <summary>
        /// Extra column values keyed by column name. A read replaces the dictionary only when it is
        /// given a field list; WriteToSQL writes each entry back through WriteInOptionalRow, and a
        /// registry read fills every entry with an empty string.
        /// </summary>
        public Dictionary<string, string> AdditionalFields;

        private string _insuranceType;

        public string InsuranceType
        {
            get
            {
                return _insuranceType;
            }

            set
            {
                _insuranceType = value.Trim();
            }
        }

        /// <summary>
        /// Stays true once set, so a caller can tell a configuration or connection failure from a
        /// missing record.
        /// </summary>
        public bool OpenConnectionFailed
        {
            get { return _openConnectionFailed; }
        }

        public bool TableNotFound
        {
            get { return _tableNotFound; }
        }

        public string DefaultID
        {
            get
            {
                // Getter with a side effect: when the registry has no DefaultCompanyID, it stores
                // 1 there before returning "1".
                string result = _reg.RegistryValue("DefaultCompanyID");
                if (String.IsNullOrEmpty(result))
                {
                    _reg["DefaultCompanyID"] = 1;
                    return "1";
                }
                return result;
            }
            set
            {
                _reg["DefaultCompanyID"] = value;
            }
        }

        /// <summary>
        /// Opens the database connection immediately only when the license covers the database;
        /// otherwise SQL methods open it on demand.
        /// </summary>
        public CompanySetup()
        {
            _dbSettings = DatabaseSettings.GetCommonDatabaseSettings("");
            _db = new Database.DatabaseUtil(true, true, true);
            if (ProgramLicense.CurrentLicense.DatabaseIsLicensed)
            {
                OpenConnection();
            }
        }

        /// <summary>
        /// Main constructor: takes the registry and log, loads the common database settings and
        /// opens the connection when the license allows.
        /// </summary>
        public CompanySetup(IRegistryCollection reg, LogUtil log)
        {
            _reg = reg;
            _log = log;
            _dbSettings = DatabaseSettings.GetCommonDatabaseSettings("");
            _db = new Database.DatabaseUtil(true, true, true);
            if (ProgramLicense.CurrentLicense.DatabaseIsLicensed)
            {
                OpenConnection();
            }
        }

        /// <summary>
        /// Reuses a connection the caller already owns; command and adapter are built only if that
        /// connection is open, and no database settings are loaded.
        /// </summary>
        public CompanySetup(RegistryUtil reg, LogUtil log, Database.DatabaseUtil db)
        {
            _reg = reg;
            _log = log;
            _db = db;
            if (_db.CurrentConnection.State == ConnectionState.Open)
            {
                CreateCommandAndAdapter();
            }
        }

        #region Read from SQL/Registry

        /// <summary>
        /// Reads the company whose ID the registry holds as default, which may store "1" first if
        /// no default exists yet.
        /// </summary>
        public bool ReadCompany(string[] addFields = null, bool readFromDb = false)
        {
            return ReadCompany(DefaultID, addFields, readFromDb);
        }

        public bool ReadCompany(string compNo, string[] addFields = null, bool readFromDb = false)
        {
            // The database is used when the caller asks for it or when the license allows it; only
            // otherwise are the registry values read.
            if (readFromDb || ProgramLicense.CurrentLicense.DatabaseIsLicensed)
            {
                if (!ReadCompanyFromSQL(compNo, true, addFields))
                {
                    _log.LogEvent("Could not read company information from SQL with default ID " + compNo);
                    return false;
                }
            }
            else
            {
                if (!ReadCompanyFromRegistry(addFields))
                {
                    _log.LogEvent("Could not read company information from registry");
                    return false;
                }
            }
            // Both paths end in validation. A SQL read that finds no row still returns true
            // without changing any property, so ValidateCompany decides on whatever values the
            // object already holds.
            return ValidateCompany();
        }

        /// <summary>
        /// Fills the properties from the COMPANY_SETUP row with the given ID and reloads
        /// _tableCompanySetup with that row; returns false on connection, parse or column errors,
        /// and true when no row is found.
        /// </summary>
        public bool ReadCompanyFromSQL(string compNo, bool showErrorMessages = true, string[] addFields = null)
        {
            try // standard data
            {
                if (!OpenConnection())
                {
                    _log.LogEvent("Could not open a database connection");
                    return false;
                }
                // Only an integer reaches the SQL text: "7" gives ID=7, " 7" is also accepted, and
                // "7a" or "" stop here with a log entry.
                if (!int.TryParse(compNo, out int companyId))
                {
                    _log.LogEvent("Invalid company ID " + compNo);
                    return false;
                }
                string commandString = "select * from COMPANY_SETUP where ID=" + companyId;
                _command.CommandText = commandString;

                _adapter.SelectCommand = _command;

                _tableCompanySetup = new DataTable("Company_Setup");
                // Loading the schema first gives the columns their DataType, MaxLength and
                // AllowDBNull, which WriteInRow relies on when this table is later written back.
                _adapter.FillSchema(_tableCompanySetup, System.Data.SchemaType.Mapped);
                _adapter.Fill(_tableCompanySetup);
                if (_tableCompanySetup.Rows.Count == 0)
                {
                    _log.LogEvent("Could not find any records in the company table with ID " + compNo);
                    // A missing row is not an error here; ID and every property keep their earlier
                    // values.
                    return true;
                }
                DataRow row = _tableCompanySetup.Rows[0];
                // The raw string is kept, so "07" is stored as ID even though row 7 was read.
                ID = compNo;
                // Columns read by name here are required: a missing one throws ArgumentException,
                // which is caught below and turns the read into false after some properties are
                // already set. DBNull values come back as empty strings.
                Name = row["Name"].ToString();
                Address1 = row["Address1"].ToString();
                Address2 = row["Address2"].ToString();
                City = row["City"].ToString();
                State = row["State"].ToString();
                Zip = row["Zip"].ToString();
                Zip_4 = row["Zip_4"].ToString();
                EDINO = row["EdiNo"].ToString();
                EIN = row["EIN"].ToString();
                Contact = row["Contact"].ToString();
                Tel = row["Tel"].ToString();
                Ext = row["Ext"].ToString();
                Fax = row["Fax"].ToString();
                Email = row["Email"].ToString();
                SenderID = row["SenderID"].ToString();
                SenderIDQualifier = row["SenderIDQualifier"].ToString();
                FileID = row["FileID"].ToString();
                ACK = row["Ack"].ToString();
                TP = row["TP"].ToString();
                PayorID = row["PayorID"].ToString();
                PlanID = row["PlanID"].ToString();
                EntityType = row["EntityType"].ToString();
                EDIVersion = row["EDIVersion"].ToString();
                // These columns may be absent from the table; GetOptionalValue then yields an
                // empty string.
                SourceEntityID = GetOptionalValue(row, "SourceEntityID");
                SourceName = GetOptionalValue(row, "SourceName");
                SourceIDQual = GetOptionalValue(row, "SourceIDQual");
                SourceID = GetOptionalValue(row, "SourceID");
                BankName = GetOptionalValue(row, "BankName");
                RoutingNo = GetOptionalValue(row, "RoutingNo");
                AccountNo = GetOptionalValue(row, "AccountNo");
                // additional fields, if required
                if (addFields != null)
                {
                    // A duplicate name in addFields makes Add throw, and the whole read returns
                    // false.
                    AdditionalFields = new Dictionary<string, string>();
                    AdditionalFields.Clear();

                    foreach (var currentField in addFields)
                    {
                        AdditionalFields.Add(currentField, GetOptionalValue(row, currentField));
                    }
                }

                InsuranceType = GetOptionalValue(row, "InsuranceType");
            }
            catch (Exception e)
            {
                // Silent callers such as CheckCompany and SetID pass false here and report the
                // failure themselves.
                if (showErrorMessages)
                {
                    _log.ErrorMessage("Error in method ReadCompanyFromSQL: " +
                                      Environment.NewLine + e.Message, e.GetType().ToString());
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the column as text, or an empty string when the table has no such column; DBNull
        /// also gives an empty string through ToString.
        /// </summary>
        private static string GetOptionalValue(DataRow row, string fieldName)
        {
            if (!row.Table.Columns.Contains(fieldName))
            {
                return "";
            }
            return row[fieldName].ToString();
        }

        /// <summary>
        /// Fills the properties from registry values under the same key names that WriteToRegistry
        /// uses. Any exception, such as a setter trimming a null value, makes it return false.
        /// </summary>
        private bool ReadCompanyFromRegistry(string[] addFields)
        {
            try
            {
                // The registry holds a single company, so its ID is always "1".
                ID = "1";
                Name = _reg.RegistryValue("Name");
                Address1 = _reg.RegistryValue("Address1");
                Address2 = _reg.RegistryValue("Address2");
                City = _reg.RegistryValue("City");
                State = _reg.RegistryValue("State");
                Zip = _reg.RegistryValue("Zip");
                Zip_4 = _reg.RegistryValue("Zip_4");
                EDINO = _reg.RegistryValue("EDINO");
                EIN = _reg.RegistryValue("EIN");
                Contact = _reg.RegistryValue("Contact");
                Tel = _reg.RegistryValue("Tel");
                Ext = _reg.RegistryValue("Ext");
                Fax = _reg.RegistryValue("Fax");
                Email = _reg.RegistryValue("Email");
                SenderID = _reg.RegistryValue("SenderID");
                SenderIDQualifier = _reg.RegistryValue("SenderIDQualifier");
                FileID = _reg.RegistryValue("FileID");
                ACK = _reg.RegistryValue("ACK");
                TP = _reg.RegistryValue("TP");
                PayorID = _reg.RegistryValue("PayorID");
                PlanID = _reg.RegistryValue("PlanID");
                EntityType = _reg.RegistryValue("EntityType");
                EDIVersion = _reg.RegistryValue("EDIVersion");
                SourceEntityID = _reg.RegistryValue("SourceEntityID");
                SourceName = _reg.RegistryValue("SourceName");
                SourceIDQual = _reg.RegistryValue("SourceIDQual");
                SourceID = _reg.RegistryValue("SourceID");
                // BankName, RoutingNo and AccountNo are not read here and keep whatever values
                // they had before.
                InsuranceType = _reg.RegistryValue("InsuranceType");

                if (addFields != null)
                {
                    AdditionalFields = new Dictionary<string, string>();
                    AdditionalFields.Clear();
                    foreach (string curr in addFields)
                    {
                        // The registry holds no additional fields, so each requested name is
                        // mapped to an empty string.
                        AdditionalFields.Add(curr, "");
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the required properties in a fixed order and logs only the first one that is null
        /// or empty. Address lines, zip, fax and the identifiers not listed here may be empty.
        /// </summary>
        private bool ValidateCompany()
        {
            if (String.IsNullOrEmpty(Name))
            {
                _log.LogEvent("Company Name cannot be empty");
                return false;
            }
            if (String.IsNullOrEmpty(City))
            {
                _log.LogEvent("Company City cannot be empty");
                return false;
            }
            if (String.IsNullOrEmpty(State))
            {
                _log.LogEvent("Company State cannot be empty");
                return false;
            }
            if (String.IsNullOrEmpty(EDINO))
            {
                _log.LogEvent("Company EDINO cannot be empty");
                return false;
            }
            if (String.IsNullOrEmpty(EIN))
            {
                _log.LogEvent("Company EIN cannot be empty");
                return false;
            }
            if (String.IsNullOrEmpty(Contact))
            {
                _log.LogEvent("Company Contact cannot be empty");
                return false;
            }
            if (String.IsNullOrEmpty(Tel))
            {
                _log.LogEvent("Company Tel cannot be empty");
                return false;
            }
            if (String.IsNullOrEmpty(Email))
            {
                _log.LogEvent("Company Email cannot be empty");
                return false;
            }
            if (String.IsNullOrEmpty(SenderID))
            {
                _log.LogEvent("Company SenderID cannot be empty");
                return false;
            }
            if (String.IsNullOrEmpty(SenderIDQualifier))
            {
                _log.LogEvent("Company SenderIDQualifier cannot be empty");
                return false;
            }
            return true;
        }
        #endregion


        #region Write to SQL/Registry

        public bool WriteCompany(string id, bool writeNewRecord = false)
        {
            // In the database this uses _tableCompanySetup, so ReadCompanyFromSQL or GetListCompanies must run
            // first. An empty table always writes company "1" and makes it the default.
            if (_tableCompanySetup?.Rows.Count == 0)
            {
                // Reached only with a loaded but empty table; with no table loaded, the ?. yields
                // null, which never equals 0, and the caller's id is kept.
                id = "1";
                DefaultID = "1";
            }

            // The license picks the target; the registry path ignores id because it holds a single
            // company.
            if (ProgramLicense.CurrentLicense.DatabaseIsLicensed)
            {
                return WriteToSQL(id, writeNewRecord);
            }

            return WriteToRegistry();
        }

        /// <summary>
        /// Copies one value into the given row with checks against the column schema. It throws
        /// ArgumentException for an unknown column, truncates text that is too long and stores
        /// DBNull for values that cannot be converted.
        /// </summary>
        private void WriteInRow(DataRow newRow, string currentField, string currentValue)
        {
            if (!_tableCompanySetup.Columns.Contains(currentField))
            {
                throw new ArgumentException("Table " + _tableCompanySetup.TableName
                                            + " does not contain field " + currentField + ".");
            }

            // An empty value assigns null only where the column allows it; otherwise the row is
            // left unchanged, so an existing row keeps its old value.
            if (String.IsNullOrEmpty(currentValue))
            {
                if (_tableCompanySetup.Columns[currentField].AllowDBNull)
                {
                    newRow[currentField] = null;
                }

                return;
            }

            currentValue = currentValue.Trim();

            if (_tableCompanySetup.Columns[currentField].DataType == typeof(String))
            {
                // MaxLength is -1 when the schema gives no limit, so the check applies only to
                // positive lengths.
                int maxLen = _tableCompanySetup.Columns[currentField].MaxLength;
                // With a limit of 10, "ABCDEFGHIJKL" (12 characters) is logged as an error and
                // then stored as "ABCDEFGHIJ".
                if (maxLen > 0 && maxLen < currentValue.Length)
                {
                    string message = "Error while updating table '" + _tableCompanySetup.TableName + "'" +
                                     Environment.NewLine;
                    message += "\t    Error: Length of value exceeds the length of field.'" + Environment.NewLine;

                    if (!String.IsNullOrEmpty(currentField))
                    {
                        message += "\t    Field: " + currentField + Environment.NewLine;
                    }
                    if (!String.IsNullOrEmpty(currentValue))
                    {
                        message += "\t    Value: " + currentValue + Environment.NewLine;
                    }

                    _log.ErrorMessage(message, "Length of value exceeds the length of field");

                    // we have to trim value to fit into the maximum allowed length
                    currentValue = currentValue.Substring(0, maxLen);
                }

                newRow[currentField] = !String.IsNullOrEmpty(currentValue) ? currentValue : null;
            }
            else
            {
                try
                {
                    // TimeSpan is handled separately because Convert.ChangeType cannot turn a
                    // string into a TimeSpan; other types convert this way, so "12" fits an Int32
                    // column while "abc" falls into the catch.
                    newRow[currentField] = _tableCompanySetup.Columns[currentField].DataType == typeof(TimeSpan)
                        ? TimeSpan.Parse(currentValue.Trim())
                        : Convert.ChangeType(currentValue.Trim(), _tableCompanySetup.Columns[currentField].DataType);
                }
                catch (Exception)
                {
                    // A value that cannot be converted stores DBNull and logs the problem without
                    // aborting the whole write. A column that allows no nulls makes this assignment
                    // throw, and WriteToSQL catches it.
                    newRow[currentField] = DBNull.Value;

                    string message = "Error while updating table '" + _tableCompanySetup.TableName + "'" +
                                     Environment.NewLine;
                    message += string.Format("\t    Error: Value is not in a format recognized by {0}. '{1}",
                        _tableCompanySetup.Columns[currentField].DataType, Environment.NewLine); ;

                    if (!String.IsNullOrEmpty(currentField))
                    {
                        message += "\t    Field: " + currentField + Environment.NewLine;
                    }
                    if (!String.IsNullOrEmpty(currentValue))
                    {
                        message += "\t    Value: " + currentValue + Environment.NewLine;
                    }

                    _log.ErrorMessage(message, "Value is not in a format recognized by " +
                                               _tableCompanySetup.Columns[currentField].DataType);
                }
            }
        }

        /// <summary>
        /// Saves the properties into _tableCompanySetup and sends the changes to the database
        /// through a command builder. Returns false when no table is loaded, when a required column
        /// is missing, or when the update throws.
        /// </summary>
        private bool WriteToSQL(string id, bool writeNewRecord)
        {
            try
            {
                if (!OpenConnection())
                {
                    _log.LogEvent("Failed to open database connection for the company setup");
                    return false;
                }
                // Attached to the adapter, the builder supplies the insert and update commands
                // that _adapter.Update uses, derived from the select command of the last read.
                var cmdBuilder = _db.provider.CreateCommandBuilder();
                if (cmdBuilder == null)
                {
                    _log.LogEvent("Failed to create command builder!");
                    return false;
                }

                cmdBuilder.DataAdapter = _adapter;

                if (_tableCompanySetup == null)
                {
                    _log.LogEvent("table company setup is null!");
                    return false;
                }

                DataRow row;
                bool isNewRow = false;
                // The non-short-circuit | evaluates both sides. A new row with the caller's id is
                // made when nothing was loaded or a new record is requested.
                if (_tableCompanySetup.Rows.Count == 0 | writeNewRecord)
                {
                    row = _tableCompanySetup.NewRow();
                    isNewRow = true;
                    row["ID"] = id;
                }
                else
                {
                    // Rows are matched by their ID text, so id "7" finds a row whose ID is 7 but
                    // "07" does not.
                    row = _tableCompanySetup.Rows.Cast<DataRow>().FirstOrDefault(r => r["ID"].ToString() == id);

                    if (row == null) // company id was not found
                    {
                        row = _tableCompanySetup.NewRow();
                        isNewRow = true;
                        // The new ID is one more than the largest ID in COMPANY_SETUP, not only in
                        // the rows loaded into this table. IDs 1, 2 and 5 give 6.
                        id = (Int32.Parse(_db.GetLastID(false, "COMPANY_SETUP")) + 1).ToString();
                        row["ID"] = id;
                    }
                }
                // Each of these columns must exist, or WriteInRow throws ArgumentException and the
                // write returns false with nothing sent.
                WriteInRow(row, "Name", Name);
                WriteInRow(row, "Address1", Address1);
                WriteInRow(row, "Address2", Address2);
                WriteInRow(row, "City", City);
                WriteInRow(row, "State", State);
                WriteInRow(row, "Zip", Zip);
                WriteInRow(row, "Zip_4", Zip_4);
                WriteInRow(row, "EdiNo", EDINO);
                WriteInRow(row, "EIN", EIN);
                WriteInRow(row, "Contact", Contact);
                WriteInRow(row, "Tel", Tel);
                WriteInRow(row, "Ext", Ext);
                WriteInRow(row, "Fax", Fax);
                WriteInRow(row, "Email", Email);
                WriteInRow(row, "SenderID", SenderID);
                WriteInRow(row, "SenderIDQualifier", SenderIDQualifier);
                WriteInRow(row, "FileID", FileID);
                WriteInRow(row, "Ack", ACK);
                WriteInRow(row, "TP", TP);
                WriteInRow(row, "PayorID", PayorID);
                WriteInRow(row, "PlanID", PlanID);
                WriteInRow(row, "EntityType", EntityType);
                WriteInRow(row, "EDIVersion", EDIVersion);
                // Optional columns are skipped when they are missing and the value is empty.
                WriteInOptionalRow(row, "SourceEntityID", SourceEntityID);
                WriteInOptionalRow(row, "SourceName", SourceName);
                WriteInOptionalRow(row, "SourceIDQUal", SourceIDQual);
                WriteInOptionalRow(row, "SourceID", SourceID);
                WriteInOptionalRow(row, "BankName", BankName);
                WriteInOptionalRow(row, "RoutingNo", RoutingNo);
                WriteInOptionalRow(row, "AccountNo", AccountNo);
                // additional fields, if required
                if (AdditionalFields != null)
                {
                    foreach (var kvp in AdditionalFields)
                    {
                        WriteInOptionalRow(row, kvp.Key, kvp.Value);
                    }
                }

                WriteInOptionalRow(row, "InsuranceType", InsuranceType);

                // Loaded rows are edited in place; only a new row has to be added so that Update
                // inserts it.
                if (isNewRow)
                {
                    _tableCompanySetup.Rows.Add(row); // adding new row to the database
                }

                // The adapter sends only rows whose state changed since the fill, inserting added
                // rows and updating modified ones.
                _adapter.Update(_tableCompanySetup);
                cmdBuilder.Dispose();
                return true;
            }
            catch (Exception e)
            {
                // Any failure, including an exception thrown by WriteInRow, is logged with its
                // exception type and reported as false.
                _log.ErrorMessage(e.Message, e.GetType().ToString());
                return false;
            }
        }

        /// <summary>
        /// Runs WriteInRow but only if field exists (not guaranteed to exist for older company setups)
        /// </summary>
        /// <param name="newRow"></param>
        /// <param name="currentField"></param>
        /// <param name="currentValue"></param>
        private void WriteInOptionalRow(DataRow newRow, string currentField, string currentValue)
        {
            if (!_tableCompanySetup.Columns.Contains(currentField))
            {
                // Don't write field if not yet existing, e.g. already set as empty string
                if (String.IsNullOrEmpty(currentValue))
                {
                    return;
                }
            }
            // A missing column with a non-empty value still reaches WriteInRow, which throws
            // ArgumentException and makes the whole WriteToSQL fail.
            WriteInRow(newRow, currentField, currentValue);
        }

        /// <summary>
        /// Stores the properties under their registry keys. Bank fields and AdditionalFields are
        /// not written.
        /// </summary>
        private bool WriteToRegistry()
        {
            try
            {
                _reg["Name"] = Name;
                _reg["Address1"] = Address1;
                _reg["Address2"] = Address2;
                _reg["City"] = City;
                _reg["State"] = State;
                _reg["Zip"] = Zip;
                _reg["Zip_4"] = Zip_4;
                _reg["SenderID"] = SenderID;
                _reg["SenderIDQualifier"] = SenderIDQualifier;
                _reg["EDINO"] = EDINO;
                _reg["EIN"] = EIN;
                _reg["FileID"] = FileID;
                _reg["Contact"] = Contact;
                _reg["Tel"] = Tel;
                _reg["Ext"] = Ext;
                _reg["Fax"] = Fax;
                _reg["Email"] = Email;
                _reg["ACK"] = ACK;
                _reg["TP"] = TP;
                _reg["EntityType"] = EntityType;
                _reg["EDIVersion"] = EDIVersion;
                _reg["SourceEntityID"] = SourceEntityID;
                _reg["SourceName"] = SourceName;
                _reg["SourceIDQual"] = SourceIDQual;
                _reg["SourceID"] = SourceID;
                _reg["InsuranceType"] = InsuranceType;

                // At most one of PayorID and PlanID is kept, and PayorID wins: with both set,
                // PayorID is written and PlanID is cleared.
                if (!String.IsNullOrEmpty(PayorID))
                {
                    _reg["PayorID"] = PayorID;
                    _reg["PlanID"] = "";
                }
                else if (!String.IsNullOrEmpty(PlanID))
                {
                    _reg["PayorID"] = "";
                    _reg["PlanID"] = PlanID;
                }
                else
                {
                    _reg["PayorID"] = "";
                    _reg["PlanID"] = "";
                }
            }
            catch (Exception e)
            {
                // Any failure while writing a key is logged and reported as false; keys written
                // before it stay changed.
                _log.ErrorMessage(e.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region Auxiliary SQL methods

        /// <summary>
        /// Returns true once a connection is open with command and adapter ready. The first
        /// successful call opens the connection, checks that COMPANY_SETUP exists and builds the
        /// command and adapter; a failure sets a flag that short-circuits every later call.
        /// </summary>
        private bool OpenConnection()
        {
            try
            {
                // Earlier failures are not retried; a new instance is needed after the settings or
                // table are fixed.
                if (_db == null || TableNotFound || OpenConnectionFailed)
                {
                    return false;
                }
                // checking if connection is open already
                if (_db.CurrentConnection != null && _db.CurrentConnection.State == ConnectionState.Open)
                {
                    // An open connection is taken as ready, and the command and adapter made
                    // earlier (here or in the third constructor) are reused.
                    return true;
                }

                // Settings that were never tested or have no server type stop the attempt and set
                // the failure flag.
                if (!_dbSettings.Tested || String.IsNullOrEmpty(_dbSettings.ServerType))
                {
                    _log.ErrorMessage("You need to configure the connection to database first!");
                    _openConnectionFailed = true;
                    return false;
                }

                // Performing all the actions
                _db.OpenSQLConnection(_dbSettings, false);

                // WHERE 1=0 returns no rows but fails when the table is missing; in that case the
                // connection is closed again and TableNotFound is set.
                try
                {
                    _db.ExecuteCommand("SELECT * FROM COMPANY_SETUP WHERE 1=0;", false);
                }
                catch (Exception)
                {
                    _log.ErrorMessage("Table COMPANY_SETUP doesn't exist!");
                    _db.CloseSQLConnection();
                    _tableNotFound = true;
                    return false;
                }

                // A failure here returns false without setting either flag.
                if (!CreateCommandAndAdapter())
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // An exception while opening marks the connection as failed for this instance and
                // is logged with its type.
                _openConnectionFailed = true;
                _log.ErrorMessage(e.Message, e.GetType().ToString());
                return false;
            }
        }

        /// <summary>
        /// Creates a command bound to the current connection and a data adapter from the provider.
        /// The adapter gets its SelectCommand only when a read runs.
        /// </summary>
        private bool CreateCommandAndAdapter()
        {
            _command = _db.provider.CreateCommand();
            if (_command == null)
            {
                _log.ErrorMessage("Can't create command!");
                return false;
            }
            _command.Connection = _db.CurrentConnection;

            _adapter = _db.provider.CreateDataAdapter();
            if (_adapter == null)
            {
                _log.ErrorMessage("Can't create database adapter!");
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Closes the connection of _db even when that helper was passed in by a caller, then
        /// releases the loaded table, command and adapter.
        /// </summary>
        public void Dispose()
        {
            if (_db != null)
            {
                _db.CloseSQLConnection();
            }

            if (_tableCompanySetup != null)
            {
                _tableCompanySetup.Dispose();
            }

            if (_command != null)
            {
                _command.Dispose();
            }

            if (_adapter != null)
            {
                _adapter.Dispose();
            }
        }

        #region Moving data from registry to SQL
        /// <summary>
        /// Moves the registry record into the database. The registry is cleared only after
        /// WriteCompany succeeds, so a failed write leaves it intact.
        /// </summary>
        public void TransferFromRegistryToSQL()
        {
            try
            {
                // The registry read's result is not checked; on failure the properties keep
                // whatever values they had.
                ReadCompanyFromRegistry(null);
                // ID is "1" after a registry read. When no read has loaded _tableCompanySetup,
                // WriteToSQL logs that the table is null and returns false, so nothing is cleared.
                if (WriteCompany(ID))
                {
                    ClearRegistry();
                }
            }
            catch (Exception e)
            {
                _log.ErrorMessage(e.Message, e.GetType().ToString());
            }
        }

        /// <summary>
        /// Assigns null to every key WriteToRegistry writes, including PayorID and PlanID;
        /// DefaultCompanyID is left in place.
        /// </summary>
        private void ClearRegistry()
        {
            _reg["Name"] = null;
            _reg["Address1"] = null;
            _reg["Address2"] = null;
            _reg["City"] = null;
            _reg["State"] = null;
            _reg["Zip"] = null;
            _reg["Zip_4"] = null;
            _reg["SenderID"] = null;
            _reg["SenderIDQualifier"] = null;
            _reg["EDINO"] = null;
            _reg["EIN"] = null;
            _reg["FileID"] = null;
            _reg["Contact"] = null;
            _reg["Tel"] = null;
            _reg["Ext"] = null;
            _reg["Fax"] = null;
            _reg["Email"] = null;
            _reg["ACK"] = null;
            _reg["TP"] = null;
            _reg["EntityType"] = null;
            _reg["PayorID"] = null;
            _reg["PlanID"] = null;
            _reg["EDIVersion"] = null;
            _reg["SourceEntityID"] = null;
            _reg["SourceName"] = null;
            _reg["SourceIDQual"] = null;
            _reg["SourceID"] = null;
            _reg["InsuranceType"] = null;


        }
        #endregion

        /// <summary>
        /// Reads the default company into itemCompany and returns whether it was read and
        /// validated; on any failure itemCompany is null and false is returned.
        /// </summary>
        public static bool ReadCompany(RegistryUtil reg, LogUtil log, out CompanySetup itemCompany)
        {
            try
            {
                // The using block disposes the instance before it is handed back, closing its
                // connection; the loaded property values stay in the object.
                using (CompanySetup company = new CompanySetup(reg, log))
                {
                    if (!company.ReadCompany())
                    {
                        itemCompany = null;
                        return false;
                    }
                    itemCompany = company;
                    return true;
                }
            }
            catch (Exception e)
            {
                log.ErrorMessage(e.Message, e.GetType().ToString());
                itemCompany = null;
                return false;
            }
        }

        /// <summary>
        /// Reads and validates the default company using the program's registry wrapper. Returns
        /// the instance, which the caller then owns and disposes, or null after logging on failure.
        /// </summary>
        public static CompanySetup ReadCompany(LogUtil log)
        {
            try
            {
                var reg = RegistryUtil.GetRegistryWrapper();
                CompanySetup company = new CompanySetup(reg, log);
                if (!company.ReadCompany())
                {
                    return null;
                }
                return company;
            }
            catch (Exception e)
            {
                log.ErrorMessage(e.Message, e.GetType().ToString());
                return null;
            }
        }

        /// <summary>
        /// Reads the default company over the caller's connection and appends a status line for
        /// each stage to processResults. Returns true only when the read succeeds and the data
        /// passes validation.
        /// </summary>
        public static bool CheckCompany(RegistryUtil reg, LogUtil log, Database.DatabaseUtil db, ref string processResults)
        {
            try
            {
                using (CompanySetup company = new CompanySetup(reg, log, db))
                {
                    // A new log item is started before the silent read; on a read failure,
                    // log.ItemLogStringValue is appended to processResults.
                    LogUtil.NewLogItem();
                    // A missing row still counts as success here and is then caught by validation
                    // as data not filled.
                    if (!company.ReadCompanyFromSQL(company.DefaultID, false))
                    {
                        processResults += "COMPANY_SETUP table is not found!" + Environment.NewLine;
                        processResults += log.ItemLogStringValue();
                        return false;
                    }
                    processResults += "COMPANY_SETUP table is checked." + Environment.NewLine;
                    // Validation runs only here, since this path calls ReadCompanyFromSQL directly
                    // and bypasses ReadCompany.
                    if (!company.ValidateCompany())
                    {
                        processResults += "COMPANY_SETUP data is not filled!" + Environment.NewLine;
                        return false;
                    }
                    processResults += "COMPANY_SETUP data is validated." + Environment.NewLine;
                    return true;
                }
            }
            catch (Exception e)
            {
                log.ErrorMessage(e.Message, e.GetType().ToString());
                processResults += "Error while checking COMPANY_SETUP table:" + Environment.NewLine + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns every company as ID to Name in ID order and leaves all rows in
        /// _tableCompanySetup, so WriteCompany can update any listed ID. Returns null when the
        /// connection cannot be opened, and whatever was collected when an exception occurs.
        /// </summary>
        public Dictionary<string, string> GetListCompanies()
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            try
            {
                if (!OpenConnection())
                {
                    return null;
                }
                string commandString = "select * from COMPANY_SETUP order by ID";
                _command.CommandText = commandString;

                _adapter.SelectCommand = _command;

                // This replaces any row loaded by ReadCompanyFromSQL; a later WriteCompany works
                // on the full list.
                _tableCompanySetup = new DataTable("CompanySetup");
                _adapter.FillSchema(_tableCompanySetup, System.Data.SchemaType.Mapped);
                _adapter.Fill(_tableCompanySetup);

                foreach (DataRow row in _tableCompanySetup.Rows)
                {
                    // Keys are the ID as text and values the Name column as stored, not
                    // upper-cased.
                    res.Add(row["ID"].ToString(), row["Name"].ToString());
                }
                // The last row in ID order, so IDs 1, 2 and 5 give "5"; an empty table gives "1".
                LastID = res.Count == 0 ? "1" : _tableCompanySetup.Rows[_tableCompanySetup.Rows.Count - 1]["ID"].ToString();
            }
            catch (Exception e)
            {
                // The error is logged and the partly filled dictionary is still returned.
                _log.ErrorMessage("Error while trying to get companies list: "
                    + Environment.NewLine + e.Message, e.GetType().ToString());
            }
            return res;
        }

        /// <summary>
        /// Makes newID the default company after confirming it exists in the database and passes
        /// validation; each refusal is logged and leaves the current default unchanged.
        /// </summary>
        public static void SetID(RegistryUtil reg, LogUtil log, string newID)
        {
            if (String.IsNullOrEmpty(newID))
            {
                log.ErrorMessage("Set Company error: empty ID");
                return;
            }

            // Several companies exist only in the database, so without a database license the
            // default cannot change.
            if (!ProgramLicense.CurrentLicense.DatabaseIsLicensed)
            {
                log.ErrorMessage("Work with multiple companies is possible only when database is available");
                return;
            }

            try
            {
                using (CompanySetup company = new CompanySetup(reg, log))
                {
                    // Reading DefaultID may first store "1" in the registry if no default is set
                    // yet.
                    if (newID == company.DefaultID)
                    {
                        log.LogEvent("\tCompany #" + newID + " is already set as a default company");
                        return;
                    }

                    // A missing ID still passes this step, because ReadCompanyFromSQL returns true
                    // without filling properties.
                    if (!company.ReadCompanyFromSQL(newID, false))
                    {
                        log.ErrorMessage("COMPANY_SETUP table is not found!");
                        return;
                    }
                    // On a fresh instance, an ID with no row leaves Name null, so validation fails
                    // and the ID is reported as not filled or absent.
                    if (!company.ValidateCompany())
                    {
                        log.ErrorMessage("COMPANY # " + newID + ": information is not fully filled or absent.");
                        return;
                    }
                    // Written to the registry only after the company read and validated.
                    company.DefaultID = newID;
                    log.LogEvent("\tCompany # " + newID + " is set as a default company");
                }
            }
            catch (Exception e)
            {
                log.ErrorMessage(e.Message, e.GetType().ToString());
            }
        }
    }
}
