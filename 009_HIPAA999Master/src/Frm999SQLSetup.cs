/*
 * Provides a settings dialog that stores a database connection and four table names, then checks
 * that the tables and chosen columns exist before the column choice is saved. Every setting goes
 * through the `Registry999` wrapper. The constructor reads the connection values, the Load event
 * reads the saved column lists into the four check-box trees, and the save handlers write them
 * back. The `Dirty` property ties unsaved edits to the Save button and the "Checked" box, and both
 * test paths refuse to run until the settings are saved. The wizard path calls `CheckFieldsFunc`,
 * which reloads settings, selects every field, tests them, and saves connection and fields in one
 * pass.
 */
using System;
using System.Windows.Forms;
using HIPAAUtilities;
using HIPAAUtilities.Database;
using HIPAABase;
using HIPAABase.Messages;
using System.Data.OleDb;
using HIPAA999Master.Classes;
using DynamicArrayNamespace;
using System.Collections.Generic;

namespace HIPAA999Master
{
    public class Frm999SQLSetup : Form
    {
        #region Member Variables
        /// <summary>
        /// Source and store of every setting on this form; the `Dirty` setter also reads its
        /// "Tested" flag, so it must be assigned before `Dirty` is first set to false.
        /// </summary>
        private readonly Registry999 _reg;
        /// <summary>
        /// Created by `SetConnectionControls` and placed inside `Frame1`; any text change in it
        /// marks the form dirty.
        /// </summary>
        private ConnectionPanelWithOracle _pnlCon;
        
        /// <summary>
        /// Saved column selections, one per tree. The Load event fills them from the registry,
        /// `CheckSelectedFields` applies them to the trees, and `SaveFields` replaces them with the
        /// currently checked nodes before writing them back.
        /// </summary>
        private DynamicArray _headerNodes;
        private DynamicArray _transactionNodes;
        private DynamicArray _segmentNodes;
        private DynamicArray _elementNodes;

        /// <summary>
        /// Only its `IsOracle` flag is touched here, in `CheckFieldsFunc`.
        /// </summary>
        private readonly OracleSetupHelper _oracleSetup;
        private bool _dirty;
        #endregion
        /// <summary>
        /// Setting true unchecks the tested box and enables Save, so any edit invalidates a
        /// previous test. Setting false restores the box from the registry's "Tested" flag and
        /// disables Save. The box therefore shows the stored test result only while screen and
        /// registry agree.
        /// </summary>
        protected bool Dirty
        {
            get { return _dirty; }
            set
            {
                _dirty = value;
                if (_dirty)
                {
                    chkConn.Checked = false;
                    cmdSave.Enabled = true;
                }
                else
                {
                    chkConn.Checked = _reg.BooleanValue("Tested");
                    cmdSave.Enabled = false;
                }
            }
        }
        #region Methods
        /// <summary>
        /// The order matters. `InitializeComponent` must run before `SetConnectionControls` because
        /// `Frame1` has to exist. `_reg` must be assigned before `LoadSettingsFromReg`, whose final
        /// `Dirty = false` reads "Tested". The database-type list must be filled before loading, so
        /// the stored type can be selected.
        /// </summary>
        public Frm999SQLSetup()
        {
            InitializeComponent();
            SetConnectionControls();
            _reg = Registry999.GetRegistryWrapper999();
            SQLExport999 database = new SQLExport999();
            _oracleSetup = new OracleSetupHelper(database, FillOracleNames);
            cboDatabaseType.Items.AddRange(database.GetDatabaseTypes());
            LoadSettingsFromReg();
            // The combo is a DropDownList, so setting its Text to a stored type that is not in the
            // list leaves `SelectedIndex` at -1. Choosing item 0 then fires
            // `SelectedIndexChanged`, which sets `Dirty` true. In that case the form opens unsaved
            // and Save is enabled.
            if (cboDatabaseType.SelectedIndex == -1)
            {
                cboDatabaseType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds the connection panel in code and places it at (10, 61) inside the manual-setup
        /// group.
        /// </summary>
        private void SetConnectionControls()
        {
            _pnlCon = new ConnectionPanelWithOracle();
            Frame1.Controls.Add(_pnlCon);
            _pnlCon.Location = new System.Drawing.Point(10, 61);
            _pnlCon.Size = new System.Drawing.Size(300, 212);
            _pnlCon.TextChanged += _pnl_TextChanged;
        }

        private void _pnl_TextChanged(object sender, EventArgs e)
        {
            Dirty = true;
        }

        /// <summary>
        /// Setting the combo text and the panel values fires change handlers that set `Dirty` true,
        /// which is why `Dirty` is reset to false at the end. Without that reset, a freshly loaded
        /// form would show as unsaved.
        /// </summary>
        private void LoadSettingsFromReg()
        {
            cboDatabaseType.Text = _reg.RegistryValue("Type");

            _pnlCon.DSN = _reg.RegistryValue("DSN");
            _pnlCon.Database = _reg.RegistryValue("Database");
            _pnlCon.User = _reg.RegistryValue("Username");
            _pnlCon.Password = _reg.RegistryValue("Password");
            _pnlCon.Port = _reg.RegistryValue("Port");
            _pnlCon.IsDirect = _reg.BooleanValue("DirectConnection");
            chkConn.Checked = _reg.BooleanValue("Tested");
            // Each table-name box keeps its designer default when the registry has no value for
            // its key.
            LoadTableName(txtHeaderName, "999Ack");
            LoadTableName(txtTransactionName, "999Transaction");
            LoadTableName(txtSegmentName, "999Segment");
            LoadTableName(txtElementName, "999Element");

            Dirty = false;
        }

        /// <summary>
        /// A null or empty registry value leaves the box unchanged, so an unset key never blanks a
        /// table name.
        /// </summary>
        private void LoadTableName(TextBox box, string key)
        {
            string name = _reg.RegistryValue(key);
            if (!string.IsNullOrEmpty(name))
            {
                box.Text = name;
            }
        }
        /// <summary>
        /// Runs after the constructor. The trees must be rebuilt before `CheckSelectedFields`,
        /// because checking applies the saved arrays to existing nodes. The final `Dirty = false`
        /// undoes any dirtiness caused during construction.
        /// </summary>
        private void FrmSQLSetup_Load(object sender, EventArgs e)
        {
            _headerNodes = _reg.GetFieldInArray("999AckFields");
            _transactionNodes = _reg.GetFieldInArray("999TransactionFields");
            _segmentNodes = _reg.GetFieldInArray("999SegmentFields");
            _elementNodes = _reg.GetFieldInArray("999ElementFields");

            FillTreeView();

            CheckSelectedFields();
            Dirty = false;
        }

        private void FillOracleNames(System.Collections.Generic.Dictionary<string, string> oracleNames)
        {
        }
        /// <summary>
        /// Passing a null sender (as `CheckFieldsFunc` does) skips the panel's error check. A user
        /// click is stopped when `CheckSettingsOnErrors` returns true.
        /// </summary>
        private void CmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    if (_pnlCon.CheckSettingsOnErrors(cboDatabaseType.Text))
                    {
                        return;
                    }
                }
                _reg["DSN"] = _pnlCon.DSN;
                _reg["Database"] = _pnlCon.Database;
                _reg["Username"] = _pnlCon.User;
                _reg["Password"] = _pnlCon.Password;
                _reg["Port"] = _pnlCon.Port;
                _reg["DirectConnection"] = _pnlCon.IsDirect;
                _reg["Type"] = cboDatabaseType.Text.Trim();

                // Stores true only when nothing is unsaved and the box is already checked. A user
                // save after edits runs with `Dirty` true, so "Tested" becomes false and a new
                // test is needed. On the wizard path, `Dirty` is false and the box is checked
                // beforehand, so "Tested" is stored as true.
                _reg["Tested"] = chkConn.Checked = !Dirty && chkConn.Checked;

                _reg["999Ack"] = txtHeaderName.Text.Trim();
                _reg["999Transaction"] = txtTransactionName.Text.Trim();
                _reg["999Segment"] = txtSegmentName.Text.Trim();
                _reg["999Element"] = txtElementName.Text.Trim();

                // Re-reads the "Tested" value just written into the box and disables Save.
                Dirty = false;
            }
            catch (Exception err)
            {
                HIPAAMessageBox.ShowError(err.Message, "");
            }
        }

        private static bool IsSafeIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return true;
            }
            return name.IndexOfAny(new[] { ';', '\'' }) < 0 && !name.Contains("--") && !name.Contains("/*");
        }

        /// <summary>
        /// Checks the saved connection and the four table names. It opens a connection, applies an
        /// extra driver check for ODBC, then probes each table. The result is written to the
        /// registry's "Tested" flag, and only a full success re-enables the field test button.
        /// </summary>
        private void CmdConnection_Click(object sender, EventArgs e)
        {
            SQLExport999 database;
            string message;
            string headerTable;
            string transactionTable;
            string segmentTable;
            string elementTable;
            bool allVerified;
            // The test result is stored as the saved "Tested" flag, so testing is only allowed
            // while the screen matches what is saved.
            if (Dirty) // IS NOT SAVED
            {
                HIPAAMessageBox.ShowError("You need to save the settings first before you test them", "Data Not Saved");
                return;
            }
            chkConn.Checked = false;
            cmdTest.Enabled = false;
            if (string.IsNullOrEmpty(txtHeaderName.Text))
            {
                HIPAAMessageBox.ShowWarning("You need to specify the Implementation Acknowledgment table name.", "");
                return;
            }
            if (string.IsNullOrEmpty(txtTransactionName.Text))
            {
                HIPAAMessageBox.ShowWarning("You need to specify the Transaction Response table name.", "");
                return;
            }
            if (string.IsNullOrEmpty(txtSegmentName.Text))
            {
                HIPAAMessageBox.ShowWarning("You need to specify the Segment Error table name.", "");
                return;
            }
            if (string.IsNullOrEmpty(txtElementName.Text))
            {
                HIPAAMessageBox.ShowWarning("You need to specify the Element Notes table name.", "");
                return;
            }
            // Table names are concatenated into SQL text below, so each one must pass
            // `IsSafeIdentifier` first.
            if (!IsSafeIdentifier(txtHeaderName.Text) || !IsSafeIdentifier(txtTransactionName.Text) ||
                !IsSafeIdentifier(txtSegmentName.Text) || !IsSafeIdentifier(txtElementName.Text))
            {
                HIPAAMessageBox.ShowWarning("Table names must not contain quotes, semicolons or comment markers.", "");
                return;
            }
            database = new SQLExport999();
            message = string.Empty;
            headerTable = txtHeaderName.Text;
            transactionTable = txtTransactionName.Text;
            segmentTable = txtSegmentName.Text;
            elementTable = txtElementName.Text;
            allVerified = true;
            try
            {
                // A false result returns without a message. An exception is shown, records
                // "Tested" as false and closes the connection.
                if (database.TestConnection(false))
                {
                    message = "Success establishing connection";
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "Error");
                _reg["Tested"] = false;
                database.CloseSQLConnection();
                return;
            }

            // Applies only when the stored type equals the display text the database object maps
            // to "ODBC". The registry values, not the panel values, are passed to the driver
            // check, and a failure records "Tested" as false.
            if (_reg.RegistryValue("Type") == database.DatabaseTypes["ODBC"] &&
                    !OdbcApiUtil.CheckMySqlDriver(_reg.RegistryValue("DSN"), _reg.RegistryValue("Database"),
                                        _reg.RegistryValue("Username"), _reg.RegistryValue("Password")))
            {

                _reg["Tested"] = false;
                database.CloseSQLConnection();
                return;
            }

            // Each probe has its own try block so a failure does not skip the remaining tables;
            // the message collects one line per table, success or error.
            try
            {
                // "WHERE 1=0" returns no rows, but the statement still fails if the table does not
                // exist. It checks existence without reading data.
                database.ExecuteCommand("SELECT * FROM " + headerTable + " WHERE 1=0;", false);
                message = message + Environment.NewLine + "Implementation Acknowledgment table verified";
            }
            catch (Exception ex)
            {
                message = message + Environment.NewLine + ex.Message;
                allVerified = false;
            }
            try
            {
                database.ExecuteCommand("SELECT * FROM " + transactionTable + " WHERE 1=0;", false);
                message = message + Environment.NewLine + "Transaction Response table verified";
            }
            catch (Exception ex)
            {
                message = message + Environment.NewLine + ex.Message;
                allVerified = false;
            }
            try
            {
                database.ExecuteCommand("SELECT * FROM " + segmentTable + " WHERE 1=0;", false);
                message = message + Environment.NewLine + "Segment Errors table verified";
            }
            catch (Exception ex)
            {
                message = message + Environment.NewLine + ex.Message;
                allVerified = false;
            }
            try
            {
                database.ExecuteCommand("SELECT * FROM " + elementTable + " WHERE 1=0;", false);
                message = message + Environment.NewLine + "Element Notes table verified";
            }
            catch (Exception ex)
            {
                message = message + Environment.NewLine + ex.Message;
                allVerified = false;
            }
            // Only when all four probes pass is the box checked, "Tested" stored as true and the
            // field test enabled. Otherwise the collected errors are shown and "Tested" is stored
            // as false.
            if (allVerified)
            {
                HIPAAMessageBox.ShowInformation(message, "Sucess");
                chkConn.Checked = true;
                _reg["Tested"] = true;
                cmdTest.Enabled = true;
            }
            else
            {
                HIPAAMessageBox.ShowError(message, "Error");
                _reg["Tested"] = false;
            }
            // Reached on both outcomes of the table probes, so the connection is closed after
            // every probe run.
            database.CloseSQLConnection();
        }

        /// <summary>
        /// Changing the type marks the settings unsaved and lets the panel adapt its inputs to the
        /// chosen type.
        /// </summary>
        private void CboDatabaseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Dirty = true;

            _pnlCon.ChangeControlForDBType(cboDatabaseType.Text);
        }
        /// <summary>
        /// Both the Help button and the F1 help request open the same help page.
        /// </summary>
        private void ShowHelp()
        {
            HelpBase.ShowHelp(this, "Setting_up_Database_Connection.htm");
        }
        private void CmdHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }
        private void Frm278SQLSetup_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }
        private void FrmSQLSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Opens the wizard with four table definitions and hands it `CheckFieldsFunc` as its
        /// field-check callback. On OK the settings are complete, so the form closes. Otherwise
        /// `CheckFieldsFunc` may already have changed the registry and the trees, so both are
        /// reloaded from the registry.
        /// </summary>
        private void BtnWizard_Click(object sender, EventArgs e)
        {
            try
            {
                FrmSQLWizard databasewizard;
                DbTable[] tables = { new DbTable("ImplementationAck", "ImplementationAck", "ImplementationAck", null, null),
                                     new DbTable("TransactionResponse", "TransactionResponse", "TransactionResponse", null, null),
                                     new DbTable("SegmentErrors", "SegmentErrors", "SegmentErrors", null, null),
                                     new DbTable("ElementNotes", "ElementNotes", "ElementNotes", null, null),
                                     };
                databasewizard = new FrmSQLWizard(tables, CheckFieldsFunc, null, false, false);
                if (databasewizard.ShowDialog(this) == DialogResult.OK)
                {
                    cmdSaveExport.Enabled = false;
                    Close();
                }
                else
                {
                    LoadSettingsFromReg();
                    FillTreeViewAndCheck();
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), ex.GetType().ToString());
            }
        }

        /// <summary>
        /// Callback used by the wizard. It sets the Oracle naming flag, copies the stored type and
        /// connection into the controls, rebuilds the trees, and checks every field. It then tests
        /// them all against the supplied database. On success it marks the form clean and checked
        /// before calling `CmdSave_Click` with a null sender, which skips validation and stores
        /// "Tested" as true. The fields are saved whatever the result, and the test result is
        /// returned.
        /// </summary>
        private bool CheckFieldsFunc(bool useOracleNames, DatabaseUtil db)
        {
            _oracleSetup.IsOracle = useOracleNames;

            if (_reg["Type"] != null)
            {
                cboDatabaseType.Text = _reg["Type"].ToString();
            }
            _pnlCon.LoadSettingsFromReg(_reg);

            FillTreeViewAndCheck();
            // Select-all replaces the saved selection, so the wizard tests and saves every field,
            // minus any that the error dialog unchecks.
            SQLSetupUtil.SelectAll(tvwHeader);
            SQLSetupUtil.SelectAll(tvwTransaction);
            SQLSetupUtil.SelectAll(tvwSegment);
            SQLSetupUtil.SelectAll(tvwElement);
            bool ret = TestFields(db, true);
            if (ret)
            {
                Dirty = false;
                chkConn.Checked = true;
                CmdSave_Click(null, null);
            }
            // Runs even when the test failed, so the selection is stored as it stands, including
            // any unchecking chosen in the error dialog.
            SaveFields();            
            return ret;
        }

        #region FillTreeview

        /// <summary>
        /// Rebuilding clears all check marks, so the saved selection has to be applied again
        /// afterwards.
        /// </summary>
        private void FillTreeViewAndCheck()
        {
            FillTreeView();
            CheckSelectedFields();
        }

        private void FillTreeView()
        {
            FillTreeViewHeader();
            FillTreeViewTransaction();
            FillTreeViewSegment();
            FillTreeViewElement();
        }

        /// <summary>
        /// Each tree is hidden with layout suspended while its nodes are rebuilt, then shown,
        /// expanded and given its first root as the selected node. This tree has two roots: 17
        /// fields under "ImplementationAck" and 12 optional fields under a second root.
        /// </summary>
        private void FillTreeViewHeader()
        {
            TreeNode tNode;
            TreeNode tNode2;

            tvwHeader.Visible = false;
            tvwHeader.Nodes.Clear();
            tvwHeader.SuspendLayout();

            tNode = tvwHeader.Nodes.Add("ImplementationAck", "Implementation Ack");
            SQLSetupUtil.AddNode(tNode, "FileName", "FileName", false);
            SQLSetupUtil.AddNode(tNode, "SenderID", "SenderID", false);
            SQLSetupUtil.AddNode(tNode, "SendTime", "SendTime", false);
            SQLSetupUtil.AddNode(tNode, "GroupControlNo", "GroupControlNo", false);
            SQLSetupUtil.AddNode(tNode, "TransactionControlNo", "TransactionControlNo", false);
            SQLSetupUtil.AddNode(tNode, "FunctionalID", "FunctionalID", false);
            SQLSetupUtil.AddNode(tNode, "OriginalGroupControlNo", "OriginalGroupControlNo", false);
            SQLSetupUtil.AddNode(tNode, "Version", "Version", false);
            SQLSetupUtil.AddNode(tNode, "AckCode", "AckCode", false);
            SQLSetupUtil.AddNode(tNode, "IncludedTS", "IncludedTS", false);
            SQLSetupUtil.AddNode(tNode, "ReceivedTS", "ReceivedTS", false);
            SQLSetupUtil.AddNode(tNode, "AcceptedTS", "AcceptedTS", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode1", "ErrorCode1", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode2", "ErrorCode2", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode3", "ErrorCode3", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode4", "ErrorCode4", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode5", "ErrorCode5", false);
            // A second root node. `TestFields` only looks at children of checked roots, so these
            // fields are probed only while this root is checked.
            tNode2 = SQLSetupUtil.AddNodeOptional(tvwHeader, "AddiFileData", "Additional File Level Data");
            SQLSetupUtil.AddNodeOptional(tNode2, "AuthInfoType");
            SQLSetupUtil.AddNodeOptional(tNode2, "AuthInfo");
            SQLSetupUtil.AddNodeOptional(tNode2, "SecurityInfoType");
            SQLSetupUtil.AddNodeOptional(tNode2, "SecurityInfo");
            SQLSetupUtil.AddNodeOptional(tNode2, "InterchangeReceiverIDType");
            SQLSetupUtil.AddNodeOptional(tNode2, "InterchangeReceiverID");
            SQLSetupUtil.AddNodeOptional(tNode2, "InterchangeDate");
            SQLSetupUtil.AddNodeOptional(tNode2, "InterchangeTime");
            SQLSetupUtil.AddNodeOptional(tNode2, "InterchangeControlNo");
            SQLSetupUtil.AddNodeOptional(tNode2, "AckRequested");
            SQLSetupUtil.AddNodeOptional(tNode2, "AppSenderCode");
            SQLSetupUtil.AddNodeOptional(tNode2, "AppRecieverCode");

            tvwHeader.Visible = true;
            tvwHeader.ExpandAll();
            tvwHeader.ResumeLayout(false);
            tvwHeader.PerformLayout();
            tvwHeader.SelectedNode = tvwHeader.Nodes[0];
        }

        /// <summary>
        /// One root, "TransactionResponse", with 10 field nodes.
        /// </summary>
        private void FillTreeViewTransaction()
        {
            TreeNode tNode;


            tvwTransaction.Visible = false;
            tvwTransaction.Nodes.Clear();
            tvwTransaction.SuspendLayout();

            tNode = tvwTransaction.Nodes.Add("TransactionResponse", "Transaction Response");
            SQLSetupUtil.AddNode(tNode, "Ack_ID", "Ack_ID", false);
            SQLSetupUtil.AddNode(tNode, "OriginalTransactionID", "OriginalTransactionID", false);
            SQLSetupUtil.AddNode(tNode, "OriginalTransactionControlNo", "OriginalTransactionControlNo", false);
            SQLSetupUtil.AddNode(tNode, "ImplConventionReference", "ImplConventionReference", false);
            SQLSetupUtil.AddNode(tNode, "AckCode", "AckCode", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode1", "ErrorCode1", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode2", "ErrorCode2", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode3", "ErrorCode3", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode4", "ErrorCode4", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode5", "ErrorCode5", false);
            tvwTransaction.Visible = true;
            tvwTransaction.ExpandAll();
            tvwTransaction.ResumeLayout(false);
            tvwTransaction.PerformLayout();
            tvwTransaction.SelectedNode = tvwTransaction.Nodes[0];
        }

        /// <summary>
        /// Two roots. The "CTX" root gets 10 groups of 10 columns each, 100 nodes in all.
        /// </summary>
        private void FillTreeViewSegment()
        {
            TreeNode tNode;

            tvwSegment.Visible = false;
            tvwSegment.Nodes.Clear();
            tvwSegment.SuspendLayout();

            tNode = tvwSegment.Nodes.Add("SegmentErrors", "Segment Errors");
            SQLSetupUtil.AddNode(tNode, "TS_ID", "TS_ID", false);
            SQLSetupUtil.AddNode(tNode, "Ack_ID", "Ack_ID", false);
            SQLSetupUtil.AddNode(tNode, "SegmentIDCode", "SegmentIDCode", false);
            SQLSetupUtil.AddNode(tNode, "SegmentPosition", "SegmentPosition", false);
            SQLSetupUtil.AddNode(tNode, "LoopID", "LoopID", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode", "ErrorCode", false);

            tNode = tvwSegment.Nodes.Add("CTX", "CTX");
            // Each pass adds one numbered group; for i = 3, the fourth node is "CTX3_LoopID". The
            // last pass ends with "CTX10_ElementReference2".
            for (int i = 1; i <= 10; i++)
            {
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ContextName", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ContextReference", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_SegmentID", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_LoopID", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_SegmentPosition", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ElementPosition", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ComponentDataElementPos", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_RepeatingDataElementPos", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ElementReference1", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ElementReference2", false);
            }

            tvwSegment.Visible = true;
            tvwSegment.ExpandAll();
            tvwSegment.ResumeLayout(false);
            tvwSegment.PerformLayout();
            tvwSegment.SelectedNode = tvwSegment.Nodes[0];
        }
        /// <summary>
        /// Same shape as the segment tree: 7 fields under "ElementNotes" plus the same 100-node
        /// "CTX" block.
        /// </summary>
        private void FillTreeViewElement()
        {
            TreeNode tNode;

            tvwElement.Visible = false;
            tvwElement.Nodes.Clear();
            tvwElement.SuspendLayout();

            tNode = tvwElement.Nodes.Add("ElementNotes", "Element Notes");
            SQLSetupUtil.AddNode(tNode, "Segment_ID", "Segment_ID", false);
            SQLSetupUtil.AddNode(tNode, "Ack_ID", "Ack_ID", false);
            SQLSetupUtil.AddNode(tNode, "ElementPosition", "ElementPosition", false);
            SQLSetupUtil.AddNode(tNode, "ComponentDataElementPos", "ComponentDataElementPos", false);
            SQLSetupUtil.AddNode(tNode, "RepeatingDataElementPos", "RepeatingDataElementPos", false);
            SQLSetupUtil.AddNode(tNode, "ErrorCode", "ErrorCode", false);
            SQLSetupUtil.AddNode(tNode, "CopyOfElement", "CopyOfElement", false);

            tNode = tvwElement.Nodes.Add("CTX", "CTX");
            for (int i = 1; i <= 10; i++)
            {
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ContextName", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ContextReference", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_SegmentID", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_LoopID", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_SegmentPosition", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ElementPosition", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ComponentDataElementPos", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_RepeatingDataElementPos", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ElementReference1", false);
                SQLSetupUtil.AddNode(tNode, "CTX" + i + "_ElementReference2", false);
            }

            tvwElement.Visible = true;
            tvwElement.ExpandAll();
            tvwElement.ResumeLayout(false);
            tvwElement.PerformLayout();
            tvwElement.SelectedNode = tvwElement.Nodes[0];
        }
        #endregion FillTreeview
        #region CheckSelectedNodes
        /// <summary>
        /// Applies the four saved arrays to the freshly built trees; it only has effect after the
        /// trees are filled.
        /// </summary>
        private void CheckSelectedFields()
        {
            //Check header
            SQLSetupUtil.CheckSelectedFieldsInTreeFromDynArray(tvwHeader, _headerNodes);
            SQLSetupUtil.CheckSelectedFieldsInTreeFromDynArray(tvwTransaction, _transactionNodes);
            SQLSetupUtil.CheckSelectedFieldsInTreeFromDynArray(tvwSegment, _segmentNodes);
            SQLSetupUtil.CheckSelectedFieldsInTreeFromDynArray(tvwElement, _elementNodes);
        }
        #endregion CheckSelectedNodes

        #region SelectNodes
        /// <summary>
        /// The Select All and Select None buttons for each tree delegate to `SQLSetupUtil`, one
        /// tree per button pair.
        /// </summary>
        private void BtnHeaderAll_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwHeader);
        }

        private void BtnHeaderNone_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwHeader);
        }
        private void BtnTransactionAll_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwTransaction);
        }

        private void BtnTransactionNone_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwTransaction);
        }
        private void BtnSegmentAll_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwSegment);
        }

        private void BtnSegmentNone_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwSegment);
        }
        private void BtnElementAll_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectAll(tvwElement);
        }

        private void BtnElementNone_Click(object sender, EventArgs e)
        {
            SQLSetupUtil.SelectNone(tvwElement);
        }
        #endregion SelectNodes
        #region AfterCheckNodes
        private void TvwHeader_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.SelectChildNodes(e);
        }

        private void TvwTransaction_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.SelectChildNodes(e);
        }
        private void TvwSegment_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.SelectChildNodes(e);
        }
        private void TvwElement_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.SelectChildNodes(e);
        }
        /// <summary>
        /// Acts only on user clicks. Check changes made in code, including the ones made here,
        /// arrive with `TreeViewAction.Unknown`, so this does not recurse. A root click copies its
        /// state to every child. Any click on a child, checking or unchecking, forces the parent
        /// checked, because `TestFields` and `SaveFields` only consider children under checked
        /// roots.
        /// </summary>
        private void SelectChildNodes(TreeViewEventArgs e)
        {
            //If triggered by user click
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Parent == null)
                {
                    bool isChecked = e.Node.Checked;
                    foreach (TreeNode childNode in e.Node.Nodes)
                    {
                        childNode.Checked = isChecked;
                    }
                }
                else
                {
                    e.Node.Parent.Checked = true;
                }
            }
        }
        #endregion AfterCheckNodes

        #region TestFields
        /// <summary>
        /// Needs at least one checked node in the header tree and a checked connection box. It
        /// opens a connection from a new export object and runs the full field test with a success
        /// message.
        /// </summary>
        private void CmdTest_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!SQLSetupUtil.HasCheckedNodes(tvwHeader))
                {
                    HIPAAMessageBox.ShowWarning("You need to select the fields you want to export!", "");
                    return;
                }

                DatabaseUtil db;
                SQLExport999 util = new SQLExport999();

                if (!chkConn.Checked)
                {
                    HIPAAMessageBox.ShowWarning("Production connection is not tested!", "");
                    return;
                }
                db = util;
                db.OpenSQLConnection(false);
                TestFields(db, true);
            }
            catch (Exception error)
            {
                HIPAAMessageBox.ShowError(error.Message, error.GetType().ToString());
            }
        }
        /// <summary>
        /// Stops on the first table-name box whose text equals the empty string. Otherwise it shows
        /// each table name in its label and probes all four trees, joining their error texts. With
        /// no errors it enables saving the fields and returns true. Otherwise it shows the error
        /// dialog; choosing to uncheck the failing nodes returns true, and any other choice returns
        /// false.
        /// </summary>
        private bool TestFields(DatabaseUtil databaseToTest, bool showMessageIfSuccess)
        {
            IEnumerable<string> headerErrorFields;
            IEnumerable<string> transactionErrorFields;
            IEnumerable<string> segmentErrorFields;
            IEnumerable<string> elementErrorFields;
            string err;
            string tableErr;
            string text;
            string text2;
            string text3;
            string text4;
            err = "";
            text = txtHeaderName.Text;
            text2 = txtTransactionName.Text;
            text3 = txtSegmentName.Text;
            text4 = txtElementName.Text;
            if (text == string.Empty)
            {
                HIPAAMessageBox.ShowWarning("You have not named the Implementation Acknowledgment table. Aborting Test.", "");
                return false;
            }
            if (text2 == string.Empty)
            {
                HIPAAMessageBox.ShowWarning("You have not named the Transaction Respose table. Aborting Test.", "");
                return false;
            }
            if (text3 == string.Empty)
            {
                HIPAAMessageBox.ShowWarning("You have not named the Segment Errors table. Aborting Test.", "");
                return false;
            }
            if (text4 == string.Empty)
            {
                HIPAAMessageBox.ShowWarning("You have not named the Element Notes table. Aborting Test.", "");
                return false;
            }
            lblHeader.Text = "Implementation Ack Table: " + text;
            lblTransaction.Text = "Transaction Response Table: " + text2;
            lblSegment.Text = "Segment Errors Table: " + text3;
            lblElement.Text = "Element Notes Table: " + text4;
            headerErrorFields = TestFields(databaseToTest, tvwHeader, text, out tableErr, "");
            err += tableErr;
            transactionErrorFields = TestFields(databaseToTest, tvwTransaction, text2, out tableErr, "");
            err += tableErr;
            segmentErrorFields = TestFields(databaseToTest, tvwSegment, text3, out tableErr, "");
            err += tableErr;
            elementErrorFields = TestFields(databaseToTest, tvwElement, text4, out tableErr, "");
            err += tableErr;
            // Restores the normal cursor set by `CmdTest_Click`, before any dialog is shown.
            Cursor.Current = Cursors.Default;
            if (err == string.Empty)
            {
                if (showMessageIfSuccess)
                {
                    HIPAAMessageBox.ShowInformation("Setup checks okay!", "");
                }
                cmdSaveExport.Enabled = true;
                return true;
            }
            FrmSQLErrors frmSQLErrors = new FrmSQLErrors(HelpBase.HelpPath, "Field_Errors.htm")
            {
                TextError = err
            };
            frmSQLErrors.ShowDialog(this);
            if (frmSQLErrors.UncheckFields)
            {
                SQLSetupUtil.UncheckBadNodes(tvwHeader, headerErrorFields);
                SQLSetupUtil.UncheckBadNodes(tvwTransaction, transactionErrorFields);
                SQLSetupUtil.UncheckBadNodes(tvwSegment, segmentErrorFields);
                SQLSetupUtil.UncheckBadNodes(tvwElement, elementErrorFields);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Probes every checked child of every checked root with a zero-row SELECT of that one
        /// column. It returns the node Names (keys) that failed, and through `errors` the messages,
        /// headed with the table name when there are any. Its callers always pass an empty
        /// `fieldToLook`, so each field is probed directly.
        /// </summary>
        public static IEnumerable<string> TestFields(DatabaseUtil databaseToTest, TreeView treeView,
                                                        string nameOfTable, out string errors, string fieldToLook = "")
        {
            string sql;
            List<string> errorFieldsList = new List<string>();
            errors = "";
            foreach (TreeNode childNode in treeView.Nodes)
            {
                if (childNode.Checked)
                {
                    foreach (TreeNode subNode in childNode.Nodes)
                    {
                        if (subNode.Checked)
                        {
                            try
                            {
                                string field;
                                // The column name comes from the node's Text passed to
                                // `Unidata.Field` with a space and 1. The trees allow label
                                // editing, so text the user edits becomes the probed column name.
                                field = Unidata.Field(subNode.Text, " ", 1);
                                // The table name is checked per field, so an unsafe table name
                                // reports every checked field of that tree.
                                if (!IsSafeIdentifier(field) || !IsSafeIdentifier(nameOfTable))
                                {
                                    errorFieldsList.Add(subNode.Name);
                                    errors += "Invalid field or table name: " + field + Environment.NewLine;
                                    continue;
                                }
                                // With a matching `fieldToLook`, ten numbered columns are probed
                                // instead. "LineK3" gives "LineK3_01" to "LineK3_10", and any
                                // other name, e.g. "X", gives "X_1" to "X_10". The node is listed
                                // once no matter how many of the ten fail.
                                if (fieldToLook != "" && field == fieldToLook)
                                {
                                    for (int i = 1; i <= 10; ++i)
                                    {
                                        try
                                        {
                                            string realField = (fieldToLook == "LineK3") ? field + "_" + i.ToString("00") : field + "_" + i.ToString();
                                            sql = "SELECT " + realField + " FROM " + nameOfTable + " WHERE 1=0";
                                            databaseToTest.ExecuteCommand(sql, false);
                                        }
                                        catch (Exception errorLVL)
                                        {
                                            if (!errorFieldsList.Contains(subNode.Name))
                                            {
                                                errorFieldsList.Add(subNode.Name);
                                            }

                                            errors += errorLVL.Message + Environment.NewLine;
                                        }
                                    }

                                }
                                else
                                {
                                    sql = "SELECT " + field + " FROM " + nameOfTable + " WHERE 1=0";
                                    databaseToTest.ExecuteCommand(sql, false);
                                }
                            }
                            catch (Exception error)
                            {
                                errorFieldsList.Add(subNode.Name);
                                errors += error.Message + Environment.NewLine;
                            }
                        }
                    }
                }
            }


            if (errors != string.Empty)
            {
                errors = "======= Table " + nameOfTable + " =======" + Environment.NewLine + errors + Environment.NewLine;
            }

            return errorFieldsList;
        }
        #endregion TestFields

        #region SaveFields
        private void CmdSaveExport_Click(object sender, EventArgs e)
        {
            SaveFields();
        }
        /// <summary>
        /// Captures the checked nodes of each tree and writes them under the same four keys the
        /// Load event reads. The button is then disabled until another successful test enables it.
        /// </summary>
        private void SaveFields()
        {
            _headerNodes = SQLSetupUtil.CheckedNodesInArrays(tvwHeader);
            _transactionNodes = SQLSetupUtil.CheckedNodesInArrays(tvwTransaction);
            _segmentNodes = SQLSetupUtil.CheckedNodesInArrays(tvwSegment);
            _elementNodes = SQLSetupUtil.CheckedNodesInArrays(tvwElement);


            _reg.SetFieldInArray("999AckFields", _headerNodes);
            _reg.SetFieldInArray("999TransactionFields", _transactionNodes);
            _reg.SetFieldInArray("999SegmentFields", _segmentNodes);
            _reg.SetFieldInArray("999ElementFields", _elementNodes);

            cmdSaveExport.Enabled = false;

        }
        #endregion SaveFields

        #region LabelChange
        /// <summary>
        /// Editing any table name marks the settings unsaved, which also unchecks the tested box.
        /// </summary>
        private void TxtHeaderName_TextChanged(object sender, EventArgs e)
        {
            Dirty = true;
        }
        private void TxtTransactionName_TextChanged(object sender, EventArgs e)
        {
            Dirty = true;
        }
        private void TxtSegmentName_TextChanged(object sender, EventArgs e)
        {
            Dirty = true;
        }
        private void TxtElementName_TextChanged(object sender, EventArgs e)
        {
            Dirty = true;
        }
        #endregion LabelChange

        #endregion
        /// <summary>
        /// Table creation is refused while there are unsaved edits; `Visited` is reset so the link
        /// does not look used. Otherwise the creation form opens modeless, with this form as owner.
        /// </summary>
        private void LinkCreateTablesT_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (Dirty) // IS NOT SAVED
            {
                HIPAAMessageBox.ShowError("You need to save the settings first before creating the tables", "Data Not Saved");
                e.Link.Visited = false;
                return;
            }
                Frm999CreateTables fcreateTables = new Frm999CreateTables("Creating_Tables.htm");
                fcreateTables.Show(this);
        }

        #region Designer
        private System.ComponentModel.IContainer components;
        public Button cmdHelp;
        public Button cmdCancel;
        public ImageList ImageList1;
        public ToolTip ToolTip1;
        public GroupBox Frame1;
        public Button cmdSave;
        public ComboBox cboDatabaseType;
        public CheckBox chkConn;
        public Button cmdConnection;
        public Label Label5;
        public GroupBox Frame5;
        public Button cmdTest;
        public CheckBox chkSelectedOnly;
        public Button cmdSaveExport;
        public Button btnTransactionNone;
        public Button btnTransactionAll;
        public Button btnHeaderNone;
        public Button btnHeaderAll;
        public TreeView tvwTransaction;
        public TreeView tvwHeader;
        public Label lblTransaction;
        public Label lblHeader;
        public Label lblElement;
        public Label lblSegment;
        public TreeView tvwElement;
        public TreeView tvwSegment;
        public Button btnElementNone;
        public Button btnElementAll;
        public Button btnSegmentNone;
        public Button btnSegmentAll;
        public TextBox txtElementName;
        public Label lblElementName;
        public TextBox txtSegmentName;
        public Label lblSegmentName;
        public TextBox txtTransactionName;
        public Label lblTransactionName;
        public TextBox txtHeaderName;
        public Label lblHeaderName;
        private LinkLabel linkCreateTablesT;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        public GroupBox groupBox1;
        private PictureBox pictureBox1;
        private Button btnWizard;

        /// <summary>
        /// Disposes the designer's component container, which holds the image list and the tooltip.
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
        /// Each TextChanged handler is attached after the box's default Text is set, so the
        /// defaults do not mark the form dirty during construction. The Close button carries
        /// `DialogResult.Cancel`, the field-save button starts disabled, and the trees have check
        /// boxes and editable labels.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm999SQLSetup));
            cmdHelp = new Button();
            cmdCancel = new Button();
            ImageList1 = new ImageList(components);
            ToolTip1 = new ToolTip(components);
            Frame1 = new GroupBox();
            linkCreateTablesT = new LinkLabel();
            txtElementName = new TextBox();
            lblElementName = new Label();
            txtSegmentName = new TextBox();
            lblSegmentName = new Label();
            txtTransactionName = new TextBox();
            lblTransactionName = new Label();
            txtHeaderName = new TextBox();
            lblHeaderName = new Label();
            cmdSave = new Button();
            cboDatabaseType = new ComboBox();
            chkConn = new CheckBox();
            cmdConnection = new Button();
            Label5 = new Label();
            Frame5 = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblTransaction = new Label();
            lblElement = new Label();
            lblHeader = new Label();
            lblSegment = new Label();
            tvwHeader = new TreeView();
            tvwSegment = new TreeView();
            tvwElement = new TreeView();
            tvwTransaction = new TreeView();
            cmdTest = new Button();
            cmdSaveExport = new Button();
            chkSelectedOnly = new CheckBox();
            panel1 = new Panel();
            btnSegmentAll = new Button();
            btnSegmentNone = new Button();
            panel2 = new Panel();
            btnElementAll = new Button();
            btnElementNone = new Button();
            panel3 = new Panel();
            btnHeaderAll = new Button();
            btnHeaderNone = new Button();
            panel4 = new Panel();
            btnTransactionAll = new Button();
            btnTransactionNone = new Button();
            groupBox1 = new GroupBox();
            pictureBox1 = new PictureBox();
            btnWizard = new Button();
            Frame1.SuspendLayout();
            Frame5.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            cmdHelp.BackColor = System.Drawing.SystemColors.Control;
            cmdHelp.Cursor = Cursors.Default;
            cmdHelp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cmdHelp.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdHelp.Location = new System.Drawing.Point(12, 576);
            cmdHelp.Name = "cmdHelp";
            cmdHelp.RightToLeft = RightToLeft.No;
            cmdHelp.Size = new System.Drawing.Size(100, 30);
            cmdHelp.TabIndex = 15;
            cmdHelp.Text = "Help";
            cmdHelp.UseVisualStyleBackColor = false;
            cmdHelp.Click += CmdHelp_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.BackColor = System.Drawing.SystemColors.Control;
            cmdCancel.Cursor = Cursors.Default;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdCancel.Location = new System.Drawing.Point(288, 576);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.RightToLeft = RightToLeft.No;
            cmdCancel.Size = new System.Drawing.Size(100, 30);
            cmdCancel.TabIndex = 14;
            cmdCancel.Text = "Close";
            cmdCancel.UseVisualStyleBackColor = false;
            // 
            // ImageList1
            // 
            ImageList1.ImageStream = (ImageListStreamer)resources.GetObject("ImageList1.ImageStream");
            ImageList1.TransparentColor = System.Drawing.Color.FromArgb(192, 192, 192);
            ImageList1.Images.SetKeyName(0, "Open");
            ImageList1.Images.SetKeyName(1, "Closed");
            // 
            // Frame1
            // 
            Frame1.BackColor = System.Drawing.SystemColors.Control;
            Frame1.Controls.Add(linkCreateTablesT);
            Frame1.Controls.Add(txtElementName);
            Frame1.Controls.Add(lblElementName);
            Frame1.Controls.Add(txtSegmentName);
            Frame1.Controls.Add(lblSegmentName);
            Frame1.Controls.Add(txtTransactionName);
            Frame1.Controls.Add(lblTransactionName);
            Frame1.Controls.Add(txtHeaderName);
            Frame1.Controls.Add(lblHeaderName);
            Frame1.Controls.Add(cboDatabaseType);
            Frame1.Controls.Add(chkConn);
            Frame1.Controls.Add(cmdConnection);
            Frame1.Controls.Add(Label5);
            Frame1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            Frame1.ForeColor = System.Drawing.SystemColors.ControlText;
            Frame1.Location = new System.Drawing.Point(12, 101);
            Frame1.Name = "Frame1";
            Frame1.RightToLeft = RightToLeft.No;
            Frame1.Size = new System.Drawing.Size(376, 469);
            Frame1.TabIndex = 35;
            Frame1.TabStop = false;
            Frame1.Text = "Manual Setup";
            // 
            // linkCreateTablesT
            // 
            linkCreateTablesT.BackColor = System.Drawing.Color.Transparent;
            linkCreateTablesT.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            linkCreateTablesT.Location = new System.Drawing.Point(247, 298);
            linkCreateTablesT.Name = "linkCreateTablesT";
            linkCreateTablesT.Size = new System.Drawing.Size(122, 70);
            linkCreateTablesT.TabIndex = 58;
            linkCreateTablesT.TabStop = true;
            linkCreateTablesT.Text = "You can create the tables through a seperate screen";
            linkCreateTablesT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            linkCreateTablesT.LinkClicked += LinkCreateTablesT_LinkClicked;
            // 
            // txtElementName
            // 
            txtElementName.AcceptsReturn = true;
            txtElementName.BackColor = System.Drawing.SystemColors.Window;
            txtElementName.Cursor = Cursors.IBeam;
            txtElementName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtElementName.ForeColor = System.Drawing.SystemColors.WindowText;
            txtElementName.Location = new System.Drawing.Point(8, 437);
            txtElementName.MaxLength = 0;
            txtElementName.Name = "txtElementName";
            txtElementName.RightToLeft = RightToLeft.No;
            txtElementName.Size = new System.Drawing.Size(233, 22);
            txtElementName.TabIndex = 56;
            txtElementName.Text = "ElementNotes";
            txtElementName.TextChanged += TxtElementName_TextChanged;
            // 
            // lblElementName
            // 
            lblElementName.BackColor = System.Drawing.SystemColors.Control;
            lblElementName.Cursor = Cursors.Default;
            lblElementName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblElementName.ForeColor = System.Drawing.SystemColors.ControlText;
            lblElementName.Location = new System.Drawing.Point(8, 421);
            lblElementName.Name = "lblElementName";
            lblElementName.RightToLeft = RightToLeft.No;
            lblElementName.Size = new System.Drawing.Size(361, 17);
            lblElementName.TabIndex = 57;
            lblElementName.Text = "Element Notes Table Name";
            // 
            // txtSegmentName
            // 
            txtSegmentName.AcceptsReturn = true;
            txtSegmentName.BackColor = System.Drawing.SystemColors.Window;
            txtSegmentName.Cursor = Cursors.IBeam;
            txtSegmentName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtSegmentName.ForeColor = System.Drawing.SystemColors.WindowText;
            txtSegmentName.Location = new System.Drawing.Point(8, 396);
            txtSegmentName.MaxLength = 0;
            txtSegmentName.Name = "txtSegmentName";
            txtSegmentName.RightToLeft = RightToLeft.No;
            txtSegmentName.Size = new System.Drawing.Size(233, 22);
            txtSegmentName.TabIndex = 54;
            txtSegmentName.Text = "SegmentErrors";
            txtSegmentName.TextChanged += TxtSegmentName_TextChanged;
            // 
            // lblSegmentName
            // 
            lblSegmentName.BackColor = System.Drawing.SystemColors.Control;
            lblSegmentName.Cursor = Cursors.Default;
            lblSegmentName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblSegmentName.ForeColor = System.Drawing.SystemColors.ControlText;
            lblSegmentName.Location = new System.Drawing.Point(8, 380);
            lblSegmentName.Name = "lblSegmentName";
            lblSegmentName.RightToLeft = RightToLeft.No;
            lblSegmentName.Size = new System.Drawing.Size(361, 17);
            lblSegmentName.TabIndex = 55;
            lblSegmentName.Text = "Segment Errors Table Name";
            // 
            // txtTransactionName
            // 
            txtTransactionName.AcceptsReturn = true;
            txtTransactionName.BackColor = System.Drawing.SystemColors.Window;
            txtTransactionName.Cursor = Cursors.IBeam;
            txtTransactionName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtTransactionName.ForeColor = System.Drawing.SystemColors.WindowText;
            txtTransactionName.Location = new System.Drawing.Point(8, 355);
            txtTransactionName.MaxLength = 0;
            txtTransactionName.Name = "txtTransactionName";
            txtTransactionName.RightToLeft = RightToLeft.No;
            txtTransactionName.Size = new System.Drawing.Size(233, 22);
            txtTransactionName.TabIndex = 52;
            txtTransactionName.Text = "TransactionResponse";
            txtTransactionName.TextChanged += TxtTransactionName_TextChanged;
            // 
            // lblTransactionName
            // 
            lblTransactionName.BackColor = System.Drawing.SystemColors.Control;
            lblTransactionName.Cursor = Cursors.Default;
            lblTransactionName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblTransactionName.ForeColor = System.Drawing.SystemColors.ControlText;
            lblTransactionName.Location = new System.Drawing.Point(8, 339);
            lblTransactionName.Name = "lblTransactionName";
            lblTransactionName.RightToLeft = RightToLeft.No;
            lblTransactionName.Size = new System.Drawing.Size(361, 17);
            lblTransactionName.TabIndex = 53;
            lblTransactionName.Text = "Transaction Response Table Name";
            // 
            // txtHeaderName
            // 
            txtHeaderName.AcceptsReturn = true;
            txtHeaderName.BackColor = System.Drawing.SystemColors.Window;
            txtHeaderName.Cursor = Cursors.IBeam;
            txtHeaderName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtHeaderName.ForeColor = System.Drawing.SystemColors.WindowText;
            txtHeaderName.Location = new System.Drawing.Point(8, 314);
            txtHeaderName.MaxLength = 0;
            txtHeaderName.Name = "txtHeaderName";
            txtHeaderName.RightToLeft = RightToLeft.No;
            txtHeaderName.Size = new System.Drawing.Size(233, 22);
            txtHeaderName.TabIndex = 50;
            txtHeaderName.Text = "ImplementationAck";
            txtHeaderName.TextChanged += TxtHeaderName_TextChanged;
            // 
            // lblHeaderName
            // 
            lblHeaderName.BackColor = System.Drawing.SystemColors.Control;
            lblHeaderName.Cursor = Cursors.Default;
            lblHeaderName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblHeaderName.ForeColor = System.Drawing.SystemColors.ControlText;
            lblHeaderName.Location = new System.Drawing.Point(8, 298);
            lblHeaderName.Name = "lblHeaderName";
            lblHeaderName.RightToLeft = RightToLeft.No;
            lblHeaderName.Size = new System.Drawing.Size(361, 17);
            lblHeaderName.TabIndex = 51;
            lblHeaderName.Text = "Implementation Ack Table Name";
            // 
            // cmdSave
            // 
            cmdSave.BackColor = System.Drawing.SystemColors.Control;
            cmdSave.Cursor = Cursors.Default;
            cmdSave.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cmdSave.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdSave.Location = new System.Drawing.Point(132, 576);
            cmdSave.Name = "cmdSave";
            cmdSave.RightToLeft = RightToLeft.No;
            cmdSave.Size = new System.Drawing.Size(150, 30);
            cmdSave.TabIndex = 15;
            cmdSave.Text = "Save Connection";
            cmdSave.UseVisualStyleBackColor = false;
            cmdSave.Click += CmdSave_Click;
            // 
            // cboDatabaseType
            // 
            cboDatabaseType.BackColor = System.Drawing.SystemColors.Window;
            cboDatabaseType.Cursor = Cursors.Default;
            cboDatabaseType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDatabaseType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cboDatabaseType.ForeColor = System.Drawing.SystemColors.WindowText;
            cboDatabaseType.Location = new System.Drawing.Point(8, 36);
            cboDatabaseType.Name = "cboDatabaseType";
            cboDatabaseType.RightToLeft = RightToLeft.No;
            cboDatabaseType.Size = new System.Drawing.Size(361, 24);
            cboDatabaseType.TabIndex = 1;
            cboDatabaseType.SelectedIndexChanged += CboDatabaseType_SelectedIndexChanged;
            // 
            // chkConn
            // 
            chkConn.BackColor = System.Drawing.SystemColors.Control;
            chkConn.Cursor = Cursors.Default;
            chkConn.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkConn.ForeColor = System.Drawing.SystemColors.ControlText;
            chkConn.Location = new System.Drawing.Point(276, 136);
            chkConn.Name = "chkConn";
            chkConn.RightToLeft = RightToLeft.No;
            chkConn.Size = new System.Drawing.Size(91, 17);
            chkConn.TabIndex = 39;
            chkConn.Text = "Checked";
            chkConn.UseVisualStyleBackColor = false;
            // 
            // cmdConnection
            // 
            cmdConnection.BackColor = System.Drawing.SystemColors.Control;
            cmdConnection.Cursor = Cursors.Default;
            cmdConnection.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdConnection.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdConnection.Location = new System.Drawing.Point(272, 80);
            cmdConnection.Name = "cmdConnection";
            cmdConnection.RightToLeft = RightToLeft.No;
            cmdConnection.Size = new System.Drawing.Size(97, 25);
            cmdConnection.TabIndex = 38;
            cmdConnection.Text = "Test Connection";
            cmdConnection.UseVisualStyleBackColor = false;
            cmdConnection.Click += CmdConnection_Click;
            // 
            // Label5
            // 
            Label5.BackColor = System.Drawing.SystemColors.Control;
            Label5.Cursor = Cursors.Default;
            Label5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Label5.ForeColor = System.Drawing.SystemColors.ControlText;
            Label5.Location = new System.Drawing.Point(8, 18);
            Label5.Name = "Label5";
            Label5.RightToLeft = RightToLeft.No;
            Label5.Size = new System.Drawing.Size(241, 17);
            Label5.TabIndex = 48;
            Label5.Text = "Database Type";
            // 
            // Frame5
            // 
            Frame5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Frame5.BackColor = System.Drawing.SystemColors.Control;
            Frame5.Controls.Add(tableLayoutPanel1);
            Frame5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Frame5.ForeColor = System.Drawing.SystemColors.ControlText;
            Frame5.Location = new System.Drawing.Point(396, 12);
            Frame5.Name = "Frame5";
            Frame5.RightToLeft = RightToLeft.No;
            Frame5.Size = new System.Drawing.Size(765, 650);
            Frame5.TabIndex = 37;
            Frame5.TabStop = false;
            Frame5.Text = "Fields to be exported";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(lblTransaction, 1, 0);
            tableLayoutPanel1.Controls.Add(lblElement, 1, 3);
            tableLayoutPanel1.Controls.Add(lblHeader, 0, 0);
            tableLayoutPanel1.Controls.Add(lblSegment, 0, 3);
            tableLayoutPanel1.Controls.Add(tvwHeader, 0, 1);
            tableLayoutPanel1.Controls.Add(tvwSegment, 0, 4);
            tableLayoutPanel1.Controls.Add(tvwElement, 1, 4);
            tableLayoutPanel1.Controls.Add(tvwTransaction, 1, 1);
            tableLayoutPanel1.Controls.Add(cmdTest, 0, 7);
            tableLayoutPanel1.Controls.Add(cmdSaveExport, 1, 7);
            tableLayoutPanel1.Controls.Add(chkSelectedOnly, 0, 6);
            tableLayoutPanel1.Controls.Add(panel1, 0, 5);
            tableLayoutPanel1.Controls.Add(panel2, 1, 5);
            tableLayoutPanel1.Controls.Add(panel3, 0, 2);
            tableLayoutPanel1.Controls.Add(panel4, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 8;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tableLayoutPanel1.Size = new System.Drawing.Size(759, 631);
            tableLayoutPanel1.TabIndex = 62;
            // 
            // lblTransaction
            // 
            lblTransaction.BackColor = System.Drawing.SystemColors.Control;
            lblTransaction.Cursor = Cursors.Default;
            lblTransaction.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblTransaction.ForeColor = System.Drawing.SystemColors.ControlText;
            lblTransaction.Location = new System.Drawing.Point(382, 0);
            lblTransaction.Name = "lblTransaction";
            lblTransaction.RightToLeft = RightToLeft.No;
            lblTransaction.Size = new System.Drawing.Size(281, 17);
            lblTransaction.TabIndex = 8;
            lblTransaction.Text = "Transaction Response";
            // 
            // lblElement
            // 
            lblElement.BackColor = System.Drawing.SystemColors.Control;
            lblElement.Cursor = Cursors.Default;
            lblElement.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblElement.ForeColor = System.Drawing.SystemColors.ControlText;
            lblElement.Location = new System.Drawing.Point(382, 286);
            lblElement.Name = "lblElement";
            lblElement.RightToLeft = RightToLeft.No;
            lblElement.Size = new System.Drawing.Size(281, 17);
            lblElement.TabIndex = 57;
            lblElement.Text = "Element Notes";
            // 
            // lblHeader
            // 
            lblHeader.BackColor = System.Drawing.SystemColors.Control;
            lblHeader.Cursor = Cursors.Default;
            lblHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            lblHeader.Location = new System.Drawing.Point(3, 0);
            lblHeader.Name = "lblHeader";
            lblHeader.RightToLeft = RightToLeft.No;
            lblHeader.Size = new System.Drawing.Size(281, 17);
            lblHeader.TabIndex = 7;
            lblHeader.Text = "Implementation Acknowledgment";
            // 
            // lblSegment
            // 
            lblSegment.BackColor = System.Drawing.SystemColors.Control;
            lblSegment.Cursor = Cursors.Default;
            lblSegment.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblSegment.ForeColor = System.Drawing.SystemColors.ControlText;
            lblSegment.Location = new System.Drawing.Point(3, 286);
            lblSegment.Name = "lblSegment";
            lblSegment.RightToLeft = RightToLeft.No;
            lblSegment.Size = new System.Drawing.Size(281, 17);
            lblSegment.TabIndex = 56;
            lblSegment.Text = "Segment Errors";
            // 
            // tvwHeader
            // 
            tvwHeader.BorderStyle = BorderStyle.None;
            tvwHeader.CheckBoxes = true;
            tvwHeader.Dock = DockStyle.Fill;
            tvwHeader.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tvwHeader.LabelEdit = true;
            tvwHeader.Location = new System.Drawing.Point(3, 23);
            tvwHeader.Name = "tvwHeader";
            tvwHeader.Size = new System.Drawing.Size(373, 228);
            tvwHeader.TabIndex = 5;
            tvwHeader.AfterCheck += TvwHeader_AfterCheck;
            // 
            // tvwSegment
            // 
            tvwSegment.BorderStyle = BorderStyle.None;
            tvwSegment.CheckBoxes = true;
            tvwSegment.Dock = DockStyle.Fill;
            tvwSegment.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tvwSegment.LabelEdit = true;
            tvwSegment.Location = new System.Drawing.Point(3, 307);
            tvwSegment.Name = "tvwSegment";
            tvwSegment.Size = new System.Drawing.Size(373, 228);
            tvwSegment.TabIndex = 54;
            tvwSegment.AfterCheck += TvwSegment_AfterCheck;
            // 
            // tvwElement
            // 
            tvwElement.BorderStyle = BorderStyle.None;
            tvwElement.CheckBoxes = true;
            tvwElement.Dock = DockStyle.Fill;
            tvwElement.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tvwElement.LabelEdit = true;
            tvwElement.Location = new System.Drawing.Point(382, 307);
            tvwElement.Name = "tvwElement";
            tvwElement.Size = new System.Drawing.Size(374, 228);
            tvwElement.TabIndex = 55;
            tvwElement.AfterCheck += TvwElement_AfterCheck;
            // 
            // tvwTransaction
            // 
            tvwTransaction.BorderStyle = BorderStyle.None;
            tvwTransaction.CheckBoxes = true;
            tvwTransaction.Dock = DockStyle.Fill;
            tvwTransaction.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tvwTransaction.LabelEdit = true;
            tvwTransaction.Location = new System.Drawing.Point(382, 23);
            tvwTransaction.Name = "tvwTransaction";
            tvwTransaction.Size = new System.Drawing.Size(374, 228);
            tvwTransaction.TabIndex = 6;
            tvwTransaction.AfterCheck += TvwTransaction_AfterCheck;
            // 
            // cmdTest
            // 
            cmdTest.BackColor = System.Drawing.SystemColors.Control;
            cmdTest.Cursor = Cursors.Default;
            cmdTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cmdTest.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdTest.Location = new System.Drawing.Point(3, 597);
            cmdTest.Name = "cmdTest";
            cmdTest.RightToLeft = RightToLeft.No;
            cmdTest.Size = new System.Drawing.Size(145, 30);
            cmdTest.TabIndex = 53;
            cmdTest.Text = "Test Configuration";
            cmdTest.UseVisualStyleBackColor = false;
            cmdTest.Click += CmdTest_Click;
            // 
            // cmdSaveExport
            // 
            cmdSaveExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmdSaveExport.BackColor = System.Drawing.SystemColors.Control;
            cmdSaveExport.Cursor = Cursors.Default;
            cmdSaveExport.Enabled = false;
            cmdSaveExport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            cmdSaveExport.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdSaveExport.Location = new System.Drawing.Point(563, 597);
            cmdSaveExport.Name = "cmdSaveExport";
            cmdSaveExport.RightToLeft = RightToLeft.No;
            cmdSaveExport.Size = new System.Drawing.Size(193, 30);
            cmdSaveExport.TabIndex = 51;
            cmdSaveExport.Text = "Save Field Configuration";
            cmdSaveExport.UseVisualStyleBackColor = false;
            cmdSaveExport.Click += CmdSaveExport_Click;
            // 
            // chkSelectedOnly
            // 
            chkSelectedOnly.Anchor = AnchorStyles.None;
            chkSelectedOnly.BackColor = System.Drawing.SystemColors.Control;
            tableLayoutPanel1.SetColumnSpan(chkSelectedOnly, 2);
            chkSelectedOnly.Cursor = Cursors.Default;
            chkSelectedOnly.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chkSelectedOnly.ForeColor = System.Drawing.SystemColors.ControlText;
            chkSelectedOnly.Location = new System.Drawing.Point(279, 572);
            chkSelectedOnly.Name = "chkSelectedOnly";
            chkSelectedOnly.RightToLeft = RightToLeft.No;
            chkSelectedOnly.Size = new System.Drawing.Size(201, 17);
            chkSelectedOnly.TabIndex = 52;
            chkSelectedOnly.Text = "Show selected Fields only";
            chkSelectedOnly.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnSegmentAll);
            panel1.Controls.Add(btnSegmentNone);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 538);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(379, 30);
            panel1.TabIndex = 54;
            // 
            // btnSegmentAll
            // 
            btnSegmentAll.BackColor = System.Drawing.SystemColors.Control;
            btnSegmentAll.Cursor = Cursors.Default;
            btnSegmentAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnSegmentAll.ForeColor = System.Drawing.SystemColors.ControlText;
            btnSegmentAll.Location = new System.Drawing.Point(5, 2);
            btnSegmentAll.Name = "btnSegmentAll";
            btnSegmentAll.RightToLeft = RightToLeft.No;
            btnSegmentAll.Size = new System.Drawing.Size(85, 26);
            btnSegmentAll.TabIndex = 58;
            btnSegmentAll.Text = "Select All";
            btnSegmentAll.UseVisualStyleBackColor = false;
            btnSegmentAll.Click += BtnSegmentAll_Click;
            // 
            // btnSegmentNone
            // 
            btnSegmentNone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSegmentNone.BackColor = System.Drawing.SystemColors.Control;
            btnSegmentNone.Cursor = Cursors.Default;
            btnSegmentNone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnSegmentNone.ForeColor = System.Drawing.SystemColors.ControlText;
            btnSegmentNone.Location = new System.Drawing.Point(289, 2);
            btnSegmentNone.Name = "btnSegmentNone";
            btnSegmentNone.RightToLeft = RightToLeft.No;
            btnSegmentNone.Size = new System.Drawing.Size(85, 26);
            btnSegmentNone.TabIndex = 59;
            btnSegmentNone.Text = "Select None";
            btnSegmentNone.UseVisualStyleBackColor = false;
            btnSegmentNone.Click += BtnSegmentNone_Click;
            // 
            // panel2
            // 
            panel2.Controls.Add(btnElementAll);
            panel2.Controls.Add(btnElementNone);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(379, 538);
            panel2.Margin = new Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(380, 30);
            panel2.TabIndex = 55;
            // 
            // btnElementAll
            // 
            btnElementAll.BackColor = System.Drawing.SystemColors.Control;
            btnElementAll.Cursor = Cursors.Default;
            btnElementAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnElementAll.ForeColor = System.Drawing.SystemColors.ControlText;
            btnElementAll.Location = new System.Drawing.Point(5, 2);
            btnElementAll.Name = "btnElementAll";
            btnElementAll.RightToLeft = RightToLeft.No;
            btnElementAll.Size = new System.Drawing.Size(85, 26);
            btnElementAll.TabIndex = 60;
            btnElementAll.Text = "Select All";
            btnElementAll.UseVisualStyleBackColor = false;
            btnElementAll.Click += BtnElementAll_Click;
            // 
            // btnElementNone
            // 
            btnElementNone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnElementNone.BackColor = System.Drawing.SystemColors.Control;
            btnElementNone.Cursor = Cursors.Default;
            btnElementNone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnElementNone.ForeColor = System.Drawing.SystemColors.ControlText;
            btnElementNone.Location = new System.Drawing.Point(290, 2);
            btnElementNone.Name = "btnElementNone";
            btnElementNone.RightToLeft = RightToLeft.No;
            btnElementNone.Size = new System.Drawing.Size(85, 26);
            btnElementNone.TabIndex = 61;
            btnElementNone.Text = "Select None";
            btnElementNone.UseVisualStyleBackColor = false;
            btnElementNone.Click += BtnElementNone_Click;
            // 
            // panel3
            // 
            panel3.Controls.Add(btnHeaderAll);
            panel3.Controls.Add(btnHeaderNone);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(0, 254);
            panel3.Margin = new Padding(0);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(379, 32);
            panel3.TabIndex = 58;
            // 
            // btnHeaderAll
            // 
            btnHeaderAll.BackColor = System.Drawing.SystemColors.Control;
            btnHeaderAll.Cursor = Cursors.Default;
            btnHeaderAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnHeaderAll.ForeColor = System.Drawing.SystemColors.ControlText;
            btnHeaderAll.Location = new System.Drawing.Point(5, 3);
            btnHeaderAll.Name = "btnHeaderAll";
            btnHeaderAll.RightToLeft = RightToLeft.No;
            btnHeaderAll.Size = new System.Drawing.Size(85, 26);
            btnHeaderAll.TabIndex = 9;
            btnHeaderAll.Text = "Select All";
            btnHeaderAll.UseVisualStyleBackColor = false;
            btnHeaderAll.Click += BtnHeaderAll_Click;
            // 
            // btnHeaderNone
            // 
            btnHeaderNone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnHeaderNone.BackColor = System.Drawing.SystemColors.Control;
            btnHeaderNone.Cursor = Cursors.Default;
            btnHeaderNone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnHeaderNone.ForeColor = System.Drawing.SystemColors.ControlText;
            btnHeaderNone.Location = new System.Drawing.Point(289, 3);
            btnHeaderNone.Name = "btnHeaderNone";
            btnHeaderNone.RightToLeft = RightToLeft.No;
            btnHeaderNone.Size = new System.Drawing.Size(85, 26);
            btnHeaderNone.TabIndex = 10;
            btnHeaderNone.Text = "Select None";
            btnHeaderNone.UseVisualStyleBackColor = false;
            btnHeaderNone.Click += BtnHeaderNone_Click;
            // 
            // panel4
            // 
            panel4.Controls.Add(btnTransactionAll);
            panel4.Controls.Add(btnTransactionNone);
            panel4.Dock = DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(379, 254);
            panel4.Margin = new Padding(0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(380, 32);
            panel4.TabIndex = 59;
            // 
            // btnTransactionAll
            // 
            btnTransactionAll.BackColor = System.Drawing.SystemColors.Control;
            btnTransactionAll.Cursor = Cursors.Default;
            btnTransactionAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnTransactionAll.ForeColor = System.Drawing.SystemColors.ControlText;
            btnTransactionAll.Location = new System.Drawing.Point(5, 3);
            btnTransactionAll.Name = "btnTransactionAll";
            btnTransactionAll.RightToLeft = RightToLeft.No;
            btnTransactionAll.Size = new System.Drawing.Size(85, 26);
            btnTransactionAll.TabIndex = 11;
            btnTransactionAll.Text = "Select All";
            btnTransactionAll.UseVisualStyleBackColor = false;
            btnTransactionAll.Click += BtnTransactionAll_Click;
            // 
            // btnTransactionNone
            // 
            btnTransactionNone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTransactionNone.BackColor = System.Drawing.SystemColors.Control;
            btnTransactionNone.Cursor = Cursors.Default;
            btnTransactionNone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnTransactionNone.ForeColor = System.Drawing.SystemColors.ControlText;
            btnTransactionNone.Location = new System.Drawing.Point(290, 3);
            btnTransactionNone.Name = "btnTransactionNone";
            btnTransactionNone.RightToLeft = RightToLeft.No;
            btnTransactionNone.Size = new System.Drawing.Size(85, 26);
            btnTransactionNone.TabIndex = 12;
            btnTransactionNone.Text = "Select None";
            btnTransactionNone.UseVisualStyleBackColor = false;
            btnTransactionNone.Click += BtnTransactionNone_Click;
            // 
            // groupBox1
            // 
            groupBox1.BackColor = System.Drawing.SystemColors.Control;
            groupBox1.Controls.Add(pictureBox1);
            groupBox1.Controls.Add(btnWizard);
            groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.RightToLeft = RightToLeft.No;
            groupBox1.Size = new System.Drawing.Size(376, 83);
            groupBox1.TabIndex = 38;
            groupBox1.TabStop = false;
            groupBox1.Text = "Wizard Setup";
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImage = (System.Drawing.Image)resources.GetObject("pictureBox1.BackgroundImage");
            pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            pictureBox1.Location = new System.Drawing.Point(14, 18);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(70, 57);
            pictureBox1.TabIndex = 68;
            pictureBox1.TabStop = false;
            // 
            // btnWizard
            // 
            btnWizard.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            btnWizard.Location = new System.Drawing.Point(111, 18);
            btnWizard.Name = "btnWizard";
            btnWizard.Size = new System.Drawing.Size(259, 57);
            btnWizard.TabIndex = 67;
            btnWizard.Text = "Database Connection Wizard";
            btnWizard.UseVisualStyleBackColor = false;
            btnWizard.Click += BtnWizard_Click;
            // 
            // Frm999SQLSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1173, 674);
            this.Controls.Add(groupBox1);
            this.Controls.Add(Frame5);
            this.Controls.Add(Frame1);
            this.Controls.Add(cmdHelp);
            this.Controls.Add(cmdCancel);
            this.Controls.Add(cmdSave);
            this.MinimumSize = new System.Drawing.Size(900, 700);
            this.Name = "Frm999SQLSetup";
            this.ShowIcon = false;
            this.Text = "Database Server Setup for OLE/ODBC Connection";
            this.FormClosing += FrmSQLSetup_FormClosing;
            this.Load += FrmSQLSetup_Load;
            this.HelpRequested += Frm278SQLSetup_HelpRequested;
            Frame1.ResumeLayout(false);
            Frame1.PerformLayout();
            Frame5.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel4.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Designer
    }
}
