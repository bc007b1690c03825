/*
 * Finds and drops a table's columns that hold no data. PopulateTreeView reads the whole table and
 * adds a check-box node for each column where every row is null or blank. It opens the dialog only
 * when at least one such column is found. Remove builds a dialect-specific ALTER TABLE for the
 * checked columns and passes it, with an open connection, to FrmAlterTable. Only when that form
 * returns Yes are the columns taken out of the saved field list and the tree. Each database step
 * opens its own connection and closes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DynamicArrayNamespace;
using HIPAABase.Messages;
using HIPAAUtilities.Database;

namespace HIPAAUtilities.dbCompare
{
    /// <summary>
    /// Lists the columns of a table that are empty in every row. The checked ones are dropped with
    /// an ALTER TABLE that FrmAlterTable shows first, and taken out of the saved field list.
    /// </summary>
    public class RemoveEmptyFields : Form
    {
        private readonly DatabaseSettings _settings;
        private readonly DbCompare.DBType _dbType;
        private readonly RegistryUtil _registry;
        private readonly string _regTableName;
        /// <summary>
        /// Set by PopulateTreeView before the dialog opens, and read by DropScript when Remove is
        /// clicked.
        /// </summary>
        private string _tableName;

        private TreeView treeFields;
        private Button btnRemove;
        private Button btnClose;

        public RemoveEmptyFields(DatabaseSettings settings, DbCompare.DBType dbType, RegistryUtil registry, string regTableName)
        {
            InitializeComponent();
            _settings = settings;
            _dbType = dbType;
            _registry = registry;
            _regTableName = regTableName;
        }

        public void PopulateTreeView(string tableName)
        {
            _tableName = tableName;
            Text = "Empty columns of " + tableName;
            var db = new DatabaseUtil(true, true, true);
            try
            {
                db.OpenSQLConnection(_settings, false);
                DataTable table = db.GetData("SELECT * FROM " + tableName);
                foreach (DataColumn column in table.Columns)
                {
                    // All() is true for a table with no rows, so every column of an empty table is
                    // listed; whitespace-only text counts as empty.
                    if (table.Rows.Cast<DataRow>().All(row => row.IsNull(column) || Convert.ToString(row[column]).Trim() == ""))
                    {
                        // The node key is the column name, which Remove reads back and RemoveByKey
                        // uses.
                        treeFields.Nodes.Add(column.ColumnName, column.ColumnName);
                    }
                }
            }
            finally
            {
                db.CloseConnection();
            }
            if (treeFields.Nodes.Count == 0)
            {
                HIPAAMessageBox.ShowInformation("Table " + tableName + " has no empty columns.", "");
                return;
            }
            // Modal; this call returns only when the form is closed.
            ShowDialog();
        }

        /// <summary>
        /// For columns A and B of table T: SQL Server gives "ALTER TABLE T DROP COLUMN [A], [B]";
        /// MySQL gives "ALTER TABLE T DROP COLUMN `A`, DROP COLUMN `B`"; Oracle gives "ALTER TABLE
        /// T DROP (A, B)". Any other type gets separate DROP COLUMN clauses followed by a DB2 REORG
        /// TABLE call.
        /// </summary>
        private string DropScript(List<string> columns)
        {
            switch (_dbType)
            {
                case DbCompare.DBType.SQLServer:
                    return "ALTER TABLE " + _tableName + " DROP COLUMN " + string.Join(", ", columns.Select(c => "[" + c + "]"));
                case DbCompare.DBType.MySQL:
                    return "ALTER TABLE " + _tableName + " " + string.Join(", ", columns.Select(c => "DROP COLUMN `" + c + "`"));
                case DbCompare.DBType.Oracle:
                    return "ALTER TABLE " + _tableName + " DROP (" + string.Join(", ", columns) + ")";
                default:
                    return "ALTER TABLE " + _tableName + " " + string.Join(" ", columns.Select(c => "DROP COLUMN " + c))
                        + "; " + Environment.NewLine + "CALL SYSPROC.ADMIN_CMD ('REORG TABLE " + _tableName + "')";
            }
        }

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            List<string> columns = treeFields.Nodes.Cast<TreeNode>().Where(n => n.Checked).Select(n => n.Name).ToList();
            if (columns.Count == 0)
            {
                return;
            }
            var db = new DatabaseUtil(true, true, true);
            try
            {
                db.OpenSQLConnection(_settings, false);
                using (var frm = new FrmAlterTable())
                {
                    // Any answer other than Yes leaves the field list and tree unchanged; the
                    // finally block still closes the connection.
                    if (frm.ShowScript(DropScript(columns), db.CurrentConnection) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // On a failure the field list and tree stay unchanged.
                HIPAAMessageBox.ShowError(ex.Message, "Error");
                return;
            }
            finally
            {
                db.CloseConnection();
            }
            // Reached only after a confirmed script and a closed connection.
            RemoveFromFieldList(columns);
            columns.ForEach(c => treeFields.Nodes.RemoveByKey(c));
        }

        /// <summary>
        /// A saved field is mapped to the first word of its second value, or else to the key after
        /// the path separator (see DatabaseUtil.LoadDictionary).
        /// </summary>
        private void RemoveFromFieldList(List<string> columns)
        {
            // Without a registry wrapper or table name, only the tree is updated.
            if (_registry == null || string.IsNullOrEmpty(_regTableName))
            {
                return;
            }
            DynamicArray fields = _registry.GetFieldInArray(_regTableName);
            // Walks from last to first (1-based) so deleting a field does not shift fields not yet
            // visited.
            for (int i = fields.Count(); i > 0; i--)
            {
                string key = fields.Value(i, 1).StringValue;
                // "CLAIM_ID varchar" gives CLAIM_ID; an empty second value with key
                // "Claims\CLAIM_ID" gives CLAIM_ID; a key without a backslash is used whole, since
                // IndexOf returns -1.
                string column = fields.Value(i, 2).StringValue != "" ? Unidata.Field(fields.Value(i, 2).StringValue, " ", 1)
                    : key.Substring(key.IndexOf('\\') + 1);
                // Matched case-insensitively, so a saved name differing only in case is still
                // removed.
                if (columns.Any(c => c.Equals(column, StringComparison.OrdinalIgnoreCase)))
                {
                    fields.Field(i).Del();
                }
            }
            // Written back even when nothing was deleted.
            _registry.SetFieldInArray(_regTableName, fields);
        }

        private void InitializeComponent()
        {
            treeFields = new TreeView();
            btnRemove = new Button();
            btnClose = new Button();
            SuspendLayout();
            // 
            // treeFields
            // 
            treeFields.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            treeFields.CheckBoxes = true;
            treeFields.Location = new System.Drawing.Point(12, 12);
            treeFields.Name = "treeFields";
            treeFields.Size = new System.Drawing.Size(360, 380);
            // 
            // btnRemove
            // 
            btnRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRemove.Location = new System.Drawing.Point(216, 402);
            btnRemove.Name = "btnRemove";
            btnRemove.Text = "Remove";
            btnRemove.Click += BtnRemove_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(297, 402);
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            // 
            // RemoveEmptyFields
            // 
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(384, 437);
            Controls.Add(treeFields);
            Controls.Add(btnRemove);
            Controls.Add(btnClose);
            Name = "RemoveEmptyFields";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
