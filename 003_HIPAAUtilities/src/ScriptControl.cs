/*
 * Holds an editable SQL script for one table in a WinForms control and lets the user save it, run
 * it against the database, or compare it with the live table. LoadScript builds a file path from
 * the scripts folder, the base file name and a suffix chosen by the database-type predicates. It
 * loads that file into the editor, then probes whether the table exists, which sets which buttons
 * are enabled and whether the exists label shows. Saving and comparing use the path last stored in
 * _scriptFilePath by LoadScript or ScriptNotFound. SetDbSettings swaps the connection settings and
 * reloads.
 */
using HIPAABase;
using HIPAABase.Messages;
using HIPAAUtilities.Database;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    public class ScriptControl : UserControl
    {
        public string TableName { get; set; }
        public string TableDescription { get; set; }
        /// <summary>
        /// Full path of the .sql file behind the editor; set only by LoadScript and ScriptNotFound,
        /// and read by save and compare.
        /// </summary>
        private string _scriptFilePath;
        private readonly string _fileName;
        private DatabaseSettings _settings;

        /// <summary>
        /// Text is the editor's content, so reading or assigning Text on this control goes straight
        /// to the script box.
        /// </summary>
        public override string Text { get => txtScript.Text; set => txtScript.Text = value; }
        public string FileName { get => _fileName; }
        /// <summary>
        /// The predicates are called each time they are needed, so a change of database type after
        /// construction affects the next load, save or execute. _isDb2 may be null through the
        /// optional overload parameters, and only the places that test it first call it.
        /// </summary>
        private readonly Func<bool> _isSqlServer;
        private readonly Func<bool> _isMySql;
        private readonly Func<bool> _isOracle;
        private readonly Func<bool> _isDb2;

        private RegistryUtil _registry;
        private string _regTableName;

        public ScriptControl(string tableName, string tableDescription, string fileName, DatabaseSettings settings, Func<bool> isSqlServer, Func<bool> isMySql, Func<bool> isOracle, Func<bool> isDb2, string regTableName, RegistryUtil registry)
        {
            InitializeComponent();
			TableName = tableName;
            TableDescription = tableDescription;
            // The stored name has no extension because LoadScript adds the suffix and ".sql"
            // itself: "Patient.sql" becomes "Patient". The test is case-sensitive, so ".SQL" is
            // kept.
            if (fileName.EndsWith(".sql"))
            {
                fileName = fileName.Substring(0, fileName.Length - 4);
            }

            _fileName = fileName;
            lblScript.Text = tableDescription + " Table script:";

            txtScript.SetColorSchema("SQL");

            _settings = settings;
            _isSqlServer = isSqlServer;
            _isMySql = isMySql;
            _isOracle = isOracle;
            _isDb2 = isDb2;
            // SQLServerSuffix is left null here, so SQL Server scripts use the bare file name
            // unless a caller sets it.
            MySqlSuffix = "MySQL";
            OracleSuffix = "Oracle";
            Db2Suffix = "DB2";

            _registry = registry;
            _regTableName = regTableName;

            // EnableAdditionalButton can show this button to anyone. It detaches the remove-columns
            // handler, so a click runs only the caller's handler.
            btnRemoveEmptyColumns.Visible = RegistryBase.IsUserAdministrator();
        }

        /// <summary>
        /// Uses the table name as its description, so the label reads "&lt;tableName&gt; Table
        /// script:".
        /// </summary>
        public ScriptControl(string tableName, string fileName, DatabaseSettings settings, Func<bool> isSqlServer, Func<bool> isMySql, Func<bool> isOracle, Func<bool> isDb2 = null, string regTableName = null, RegistryUtil registry = null) :
            this(tableName, tableName, fileName, settings, isSqlServer, isMySql, isOracle, isDb2, regTableName, registry)
        { }

        public ScriptControl(string tableName, string tableDescription, string fileName, Func<bool> isSqlServer, Func<bool> isMySql, Func<bool> isOracle, Func<bool> isDb2 = null, string regTableName = null, RegistryUtil registry = null) :
            this(tableName, tableDescription, fileName, DatabaseSettings.GetCommonDatabaseSettings(""), isSqlServer, isMySql, isOracle, isDb2, regTableName, registry)
        { }

        /// <summary>
        /// Passes fileName as the description to the main constructor, so the label shows the file
        /// name rather than the table name.
        /// </summary>
        public ScriptControl(string tableName, string fileName, Func<bool> isSqlServer, Func<bool> isMySql, Func<bool> isOracle, Func<bool> isDb2 = null, string regTableName = null, RegistryUtil registry = null) :
            this(tableName, fileName, fileName, DatabaseSettings.GetCommonDatabaseSettings(""), isSqlServer, isMySql, isOracle, isDb2, regTableName, registry)
        { }

        /// <summary>
        /// Joins the base file name and the database suffix, for example "Patient" + "_" + "MySQL"
        /// gives "Patient_MySQL.sql".
        /// </summary>
        public string Delimiter { get; set; } = "_";

        public string SQLServerSuffix { get; set; }

        public string MySqlSuffix { get; set; }

        public string OracleSuffix { get; set; }

        public string Db2Suffix { get; set; }

        /// <summary>
        /// Read by the static LoadScripts, which passes this flag and CommentedFieldsPrefix on to
        /// LoadScript.
        /// </summary>
        public bool ShowCommentedFields { get; set; } 

        public string CommentedFieldsPrefix { get; set; } = "";

        /// <summary>
        /// Replaces the remove-columns action with the caller's handler and relabels the button;
        /// the detach works because the designer attached btnRemoveEmptyColumns_Click.
        /// </summary>
        public void EnableAdditionalButton(string buttonText, EventHandler btnAdditional_Click)
        {
            btnRemoveEmptyColumns.Text = buttonText;
            btnRemoveEmptyColumns.Click -= btnRemoveEmptyColumns_Click;
            btnRemoveEmptyColumns.Click += btnAdditional_Click;
            btnRemoveEmptyColumns.Visible = true;
        }

        /// <summary>
        /// Reloading re-reads the script and re-runs the existence probe against the new
        /// connection.
        /// </summary>
        public void SetDbSettings(DatabaseSettings settings)
        {
            _settings = settings;
            LoadScript();
        }

        private void CheckTableExistence()
        {
            // enabled is false when _fileName occurs anywhere in this space-separated string (a
            // substring test), so for those names Execute is disabled once the table exists.
            bool enabled = !"RealTime_Log Company_Setup StoredProvider StoredReceiver StoredPatient StoredPayer StoredSource"
                .Contains(_fileName);
            var db = new DatabaseUtil(true, true, true);
            try
            {
                db.OpenSQLConnection(_settings, false);
				// WHERE 1=0 returns no rows; the statement only succeeds if the table exists, and
				// an error means it is missing.
				db.ExecuteCommand("SELECT * FROM " + TableName + " WHERE 1=0;", false);
                btnExecuteScript.Enabled = enabled;
				lblExist.Visible = true;
            }
            catch
            {
                // A missing table (or any failure to connect or query) leaves Execute on, turns
                // Compare off and hides the exists label. On success Compare keeps whatever state
                // it had.
                btnExecuteScript.Enabled = true;
                btnCompare.Enabled = false;
                lblExist.Visible = false;
            }
            finally
            {
                db.CloseConnection();
            }
        }

        private void BtnSaveScript_Click(object sender, EventArgs e)
        {
            try
            {

                // Only a script that passes ValidateScript is written back to the loaded path;
                // parse errors are shown one per line.
                if (ValidateScript(txtScript.Text, out var errors))
                {
                    txtScript.SaveFile(_scriptFilePath);
                }
                else
                {
                    HIPAAMessageBox.ShowError(string.Join(Environment.NewLine, errors), "Invalid script");
                }

            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "");
            }
        }

        private bool ValidateScript(string script, out List<string> errors)
        {
            errors = new List<string>();
            // Only SQL Server scripts have to pass the T-SQL parser before they can be saved.
            if (_isSqlServer())
            {
                // The false argument starts the parser with QUOTED_IDENTIFIER off.
                var parser = new TSql140Parser(false);

                using (var sr = new StringReader(script))
                {
                    parser.Parse(sr, out IList<ParseError> parseErrors);

                    if (parseErrors?.Count > 0)
                    {
                        errors = parseErrors.Select(e => $"{e.Message} at line {e.Line} : column {e.Column}").ToList();
                        return false;
                    }
                }
            }
            return true;
        }

        private void BtnExecuteScript_Click(object sender, EventArgs e)
        {
            Execute();
        }

        /// <summary>
        /// MySQL is tested first, then Oracle, then SQL Server; if none holds, the DB2 suffix is
        /// used without calling _isDb2.
        /// </summary>
        private string GetSuffixDbType()
        {
            if (_isMySql())
                return MySqlSuffix;

            else if (_isOracle())
                return OracleSuffix;

            else if (_isSqlServer())
                return SQLServerSuffix;

            else
                return Db2Suffix;
        }

        public void LoadScript(bool checkCommentedFields = false, string prefix = "")
        {
            try
            {
                // Prefers the shared ProgramData scripts folder for this product and falls back to
                // a Scripts folder beside the executable.
                var scriptsDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\HIPAASuite\\" + Application.ProductName + "\\Scripts\\";
                if (!Directory.Exists(scriptsDirectory))
                    scriptsDirectory = (Application.StartupPath + "\\Scripts\\");
                var suffix = GetSuffixDbType();
                // An empty or null suffix means the file name has no delimiter, as with the
                // default SQL Server suffix.
                var fileName = string.IsNullOrEmpty(suffix) ? _fileName : _fileName + Delimiter + suffix;


                _scriptFilePath = scriptsDirectory + fileName + ".sql";
                if (File.Exists(_scriptFilePath))
                {
                    // The file is rewritten before LoadFile, so the editor shows the uncommented
                    // lines.
                    if (checkCommentedFields) CheckCommentedFieldsInFile(prefix);
                    txtScript.LoadFile(_scriptFilePath);
                    CheckTableExistence();
                }
                else
                {
                    // A missing file is reported in the editor itself, and the existence probe is
                    // skipped.
                    txtScript.Text = "SQL Scripting File " + _scriptFilePath + " was not found.";
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), "Error " + ex.GetType());
            }
        }

        /// <summary>
        /// Uncomments lines whose fields carry the prefix: with prefix "X", "--[XId] int" becomes
        /// "[XId] int", "--XId" becomes "XId" and "#`XId`" becomes "`XId`". The file is rewritten
        /// only if at least one line changed, and any error leaves it untouched.
        /// </summary>
        private void CheckCommentedFieldsInFile(string prefix)
        {
            try
            {
                StreamReader reader = new StreamReader(_scriptFilePath);
                string line;
                StringBuilder newFile = new StringBuilder();
                bool update = false;
                while ((line = reader.ReadLine()) != null)
                {
                    var originalLine = line;
                    var modifiedLine = line.Replace("--[" + prefix, "[" + prefix).Replace("--" + prefix, prefix ?? "").Replace("#`" + prefix, "`" + prefix);
                    newFile.AppendLine(modifiedLine);
                    if (!update)
                        update = originalLine != modifiedLine;
                }
                reader.Close();
                if (update)
                {
                    StreamWriter sw = new StreamWriter(_scriptFilePath, false);
                    sw.Write(newFile.ToString());
                    sw.Close();
                }
            }
            catch { } //do nothing
        }


        private void BtnCompare_Click(object sender, EventArgs e)
        {
            Compare();
        }

        /// <summary>
        /// Besides answering, this getter recomputes and stores _scriptFilePath, adding a third,
        /// fixed ProgramData folder as a last fallback that LoadScript does not use.
        /// </summary>
        public bool ScriptNotFound
        {
            get
            {
                var scriptsDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\HIPAASuite\\" + Application.ProductName + "\\Scripts\\";
                if (!Directory.Exists(scriptsDirectory))
                    scriptsDirectory = Application.StartupPath + "\\Scripts\\";
                if ((!Directory.Exists(scriptsDirectory)))
                    scriptsDirectory = ("C:\\ProgramData\\HIPAAsuite\\HIPAA Claim Attachment Master\\Scripts\\");
                var suffix = GetSuffixDbType();
                _scriptFilePath = scriptsDirectory + (string.IsNullOrEmpty(suffix) ? _fileName : _fileName + Delimiter + suffix) + ".sql";
                return !File.Exists(_scriptFilePath);
            }
        }

        private void Execute()
        {

            // Execution needs both non-empty editor text and an existing script file; the text run
            // is the editor's, which may differ from the saved file.
            if (!string.IsNullOrEmpty(txtScript.Text))
            {
                if (ScriptNotFound)
                {
                    HIPAAMessageBox.ShowWarning("No script to execute", "");
                    return;
                }
                var db = new DatabaseUtil(true, true, true);
                try
                {
                    db.OpenSQLConnection(_settings, false);
                    var tableName = string.Empty;
                    // With a table name set, DeleteIfTableExists first examines the script and
                    // reports the table name used in the success message; a false result stops
                    // before anything runs.
                    if (!string.IsNullOrWhiteSpace(TableName))
                    {
                        if (!db.DeleteIfTableExists(txtScript.Text, out tableName))
                        {
                            db.CloseConnection();
                            return;
                        }
                    }
                    db.ExecuteCommand(txtScript.Text, false);
                    if (!string.IsNullOrWhiteSpace(TableName))
                        HIPAAMessageBox.ShowSuccess("Table '" + tableName + "' successfully created","Success");
                    else
                        HIPAAMessageBox.ShowSuccess("Script successfully executed", "Success");
                    // A successful run means the table now exists, so Compare becomes usable and
                    // the exists label shows.
                    btnCompare.Enabled = true;
                    lblExist.Visible = true;
                }
                catch (Exception ex)
                {
                    HIPAAMessageBox.ShowError(ex.Message, "Error: " + ex.GetType());
                }
                finally
                {
                    db.CloseConnection();
                }
            }
            else
            {
                HIPAAMessageBox.ShowWarning("Please enter the script first", "");
            }
        }

        private void Compare()
        {
            try
            {
                var db = new DatabaseUtil(true, true, true);
                db.OpenSQLConnection(_settings, false);
                var dt = new dbCompare.DbCompare();
                dt.dbConnection = db.CurrentConnection;
                // A null DB2 predicate counts as not DB2.
                bool isDb2 = _isDb2 != null && _isDb2();

                // Compares against the saved file at _scriptFilePath, not the editor text, so
                // unsaved edits are not part of the comparison.
                dt.CompareTableWithScript(_scriptFilePath, _isSqlServer(), _isMySql(), _isOracle(), isDb2);
                db.CloseConnection();
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Each control loads with its own ShowCommentedFields and CommentedFieldsPrefix settings.
        /// </summary>
        public static void LoadScripts(List<ScriptControl> cntrls)
        {
            cntrls.ForEach(cntrl =>
           {
               cntrl.LoadScript(cntrl.ShowCommentedFields, cntrl.CommentedFieldsPrefix);
           });
        }

        private void btnRemoveEmptyColumns_Click(object sender, EventArgs e)
        {
            try
            {
                var isDB2 = _isDb2 != null && _isDb2();

                // The type is picked in the order MySQL, Oracle, DB2, with SQL Server as the
                // default.
                var DbType = _isMySql() ? dbCompare.DbCompare.DBType.MySQL :
                    _isOracle() ? dbCompare.DbCompare.DBType.Oracle :
                    isDB2 ? dbCompare.DbCompare.DBType.Db2 : dbCompare.DbCompare.DBType.SQLServer;

                // The registry helper and registry table name from the constructor are passed on
                // here and may be null when an overload without them was used.
                dbCompare.RemoveEmptyFields dt = new dbCompare.RemoveEmptyFields(_settings, DbType, _registry, _regTableName);

                dt.PopulateTreeView(TableName);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Panel panel1;
        public HipaaCustomControls.EdiTextBox txtScript;
        public Button btnExecuteScript;
        public Button btnSaveScript;
        public Label lblScript;
        private Button btnCompare;
        private Label lblExist;
        private Button btnRemoveEmptyColumns;

        /// <summary>
        /// Lays out the script editor with the compare and remove-columns buttons at bottom left
        /// and save and execute at bottom right, and wires each button's Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            btnRemoveEmptyColumns = new System.Windows.Forms.Button();
            lblExist = new System.Windows.Forms.Label();
            btnCompare = new System.Windows.Forms.Button();
            txtScript = new HipaaCustomControls.EdiTextBox();
            btnExecuteScript = new System.Windows.Forms.Button();
            btnSaveScript = new System.Windows.Forms.Button();
            lblScript = new System.Windows.Forms.Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(btnRemoveEmptyColumns);
            panel1.Controls.Add(lblExist);
            panel1.Controls.Add(btnCompare);
            panel1.Controls.Add(txtScript);
            panel1.Controls.Add(btnExecuteScript);
            panel1.Controls.Add(btnSaveScript);
            panel1.Controls.Add(lblScript);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(850, 420);
            panel1.TabIndex = 0;
            // 
            // btnRemoveEmptyColumns
            // 
            btnRemoveEmptyColumns.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnRemoveEmptyColumns.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            btnRemoveEmptyColumns.Location = new System.Drawing.Point(250, 390);
            btnRemoveEmptyColumns.Name = "btnRemoveEmptyColumns";
            btnRemoveEmptyColumns.Size = new System.Drawing.Size(182, 25);
            btnRemoveEmptyColumns.TabIndex = 32;
            btnRemoveEmptyColumns.Text = "Remove Empty Columns";
            btnRemoveEmptyColumns.UseVisualStyleBackColor = false;
            btnRemoveEmptyColumns.Click += btnRemoveEmptyColumns_Click;
            //
            // lblExist
            //  
            lblExist.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblExist.AutoSize = true;
            lblExist.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 204);
            lblExist.ForeColor = System.Drawing.Color.Firebrick;
            lblExist.Location = new System.Drawing.Point(505, 396);
            lblExist.Name = "lblExist";
            lblExist.Size = new System.Drawing.Size(135, 15);
            lblExist.TabIndex = 31;
            lblExist.Text = "Table already exists";
            // 
            // btnCompare
            // 
            btnCompare.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnCompare.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCompare.Location = new System.Drawing.Point(6, 390);
            btnCompare.Name = "btnCompare";
            btnCompare.Size = new System.Drawing.Size(242, 25);
            btnCompare.TabIndex = 30;
            btnCompare.Text = "Compare Script with existing Table";
            btnCompare.UseVisualStyleBackColor = true;
            btnCompare.Click += BtnCompare_Click;
            // 
            // txtScript
            // 
            txtScript.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtScript.BorderStyle = BorderStyle.Fixed3D;
            txtScript.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            txtScript.FontSize = 13;
            txtScript.Location = new Point(6, 21);
            txtScript.Name = "txtScript";
            txtScript.Size = new Size(840, 364);
            txtScript.TabIndex = 6;
            // 
            // btnExecuteScript
            // 
            btnExecuteScript.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnExecuteScript.BackColor = System.Drawing.SystemColors.Control;
            btnExecuteScript.Cursor = System.Windows.Forms.Cursors.Default;
            btnExecuteScript.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnExecuteScript.ForeColor = System.Drawing.SystemColors.ControlText;
            btnExecuteScript.Location = new System.Drawing.Point(725, 390);
            btnExecuteScript.Name = "btnExecuteScript";
            btnExecuteScript.RightToLeft = System.Windows.Forms.RightToLeft.No;
            btnExecuteScript.Size = new System.Drawing.Size(121, 25);
            btnExecuteScript.TabIndex = 8;
            btnExecuteScript.Text = "Execute Script";
            btnExecuteScript.UseVisualStyleBackColor = false;
            btnExecuteScript.Click += BtnExecuteScript_Click;
            // 
            // btnSaveScript
            // 
            btnSaveScript.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnSaveScript.BackColor = System.Drawing.SystemColors.Control;
            btnSaveScript.Cursor = System.Windows.Forms.Cursors.Default;
            btnSaveScript.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnSaveScript.ForeColor = System.Drawing.SystemColors.ControlText;
            btnSaveScript.Location = new System.Drawing.Point(648, 390);
            btnSaveScript.Name = "btnSaveScript";
            btnSaveScript.RightToLeft = System.Windows.Forms.RightToLeft.No;
            btnSaveScript.Size = new System.Drawing.Size(73, 25);
            btnSaveScript.TabIndex = 7;
            btnSaveScript.Text = "Save";
            btnSaveScript.UseVisualStyleBackColor = false;
            btnSaveScript.Click += BtnSaveScript_Click;
            // 
            // lblScript
            // 
            lblScript.AutoSize = true;
            lblScript.BackColor = System.Drawing.SystemColors.Control;
            lblScript.Cursor = System.Windows.Forms.Cursors.Default;
            lblScript.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            lblScript.ForeColor = System.Drawing.SystemColors.ControlText;
            lblScript.Location = new System.Drawing.Point(3, 5);
            lblScript.Name = "lblScript";
            lblScript.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblScript.Size = new System.Drawing.Size(76, 15);
            lblScript.TabIndex = 5;
            lblScript.Text = "Table script:";
            // 
            // ScriptControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "ScriptControl";
            Size = new System.Drawing.Size(850, 420);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
