/*
 * Builds four ScriptControl tabs, each given delegates that read the database radio buttons when
 * called. The constructor then checks the button that matches the saved 999 connection and has
 * ScriptControl.LoadScripts fill every tab. Clicking any database option reloads all four.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HIPAABase;
using HIPAAUtilities;

namespace HIPAA999Master
{
    /// <summary>
    /// One script tab for each of the four acknowledgment tables. The database option picks the
    /// script kind; it starts at the kind of the saved connection.
    /// </summary>
    public class Frm999CreateTables : Form
    {
        private readonly string _helpTopic;
        private List<ScriptControl> scriptControls;

        public Frm999CreateTables(string helpTopic)
        {
            InitializeComponent();
            _helpTopic = helpTopic;

            // These are local functions rather than stored booleans, so each reload sees the
            // option checked at that moment.
            bool sqlChecked() => optSQLServer.Checked;
            bool odbcChecked() => optMySQL.Checked;
            bool oracleChecked() => optOracle.Checked;
            bool db2Checked() => optDB2.Checked;

            // The list order becomes the tab order.
            scriptControls = new List<ScriptControl>
            {
                new ScriptControl("ImplementationAck", "Implementation Ack", "ImplementationAck", sqlChecked, odbcChecked, oracleChecked, db2Checked) {SQLServerSuffix = "SQLServer"},
                new ScriptControl("TransactionResponse", "Transaction Response", "TransactionResponse", sqlChecked, odbcChecked, oracleChecked, db2Checked) {SQLServerSuffix = "SQLServer"},
                new ScriptControl("SegmentErrors", "Segment Errors", "SegmentErrors", sqlChecked, odbcChecked, oracleChecked, db2Checked) {SQLServerSuffix = "SQLServer"},
                new ScriptControl("ElementNotes", "Element Notes", "ElementNotes", sqlChecked, odbcChecked, oracleChecked, db2Checked) {SQLServerSuffix = "SQLServer"}
            };
            foreach (var ctrl in scriptControls)
            {
                var tab = new TabPage(ctrl.TableName) { BackColor = SystemColors.Control, Font = Font };
                tab.Controls.Add(ctrl);
                ctrl.Dock = DockStyle.Fill;
                tabControl1.TabPages.Add(tab);
            }

            // The ServerType text is matched case-sensitively in order. Empty text or text
            // containing "Server" picks SQL Server, then "Oracle", then "DB2", and anything else
            // falls to MySQL/Generic. A type containing both "Server" and "Oracle" therefore picks
            // SQL Server.
            string databaseType = DatabaseSettings.GetCommonDatabaseSettings("999").ServerType;
            if (string.IsNullOrEmpty(databaseType) || databaseType.Contains("Server"))
                optSQLServer.Checked = true;
            else if (databaseType.Contains("Oracle"))
                optOracle.Checked = true;
            else if (databaseType.Contains("DB2"))
                optDB2.Checked = true;
            else
                optMySQL.Checked = true;

            // Checked set in code does not raise Click, so the first load is made here, after the
            // option matches the saved connection.
            ScriptControl.LoadScripts(scriptControls);
        }

        /// <summary>
        /// Wired to Click rather than CheckedChanged, so each user click reloads once, not once per
        /// button whose state changes.
        /// </summary>
        private void OptDatabase_Click(object sender, EventArgs e)
        {
            ScriptControl.LoadScripts(scriptControls);
        }

        private void CmdHelp_Click(object sender, EventArgs e)
        {
            HelpBase.ShowHelp(this, _helpTopic);
        }

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Designer
        private TabControl tabControl1;
        private GroupBox grpDB;
        private RadioButton optSQLServer;
        private RadioButton optMySQL;
        private RadioButton optOracle;
        private RadioButton optDB2;
        private Button cmdHelp;
        private Button cmdCancel;

        /// <summary>
        /// All options share grpDB, which makes them mutually exclusive, and each one gets the
        /// reload handler.
        /// </summary>
        private RadioButton NewOption(string text, int x)
        {
            var opt = new RadioButton { AutoSize = true, Location = new Point(x, 14), Text = text };
            opt.Click += OptDatabase_Click;
            grpDB.Controls.Add(opt);
            return opt;
        }

        /// <summary>
        /// The form's padding keeps the filled tab control clear of the header and buttons. The top
        /// 40 pixels hold grpDB (y 2, height 37), and the bottom 45 hold the buttons at y 488,
        /// height 30, in a 527-pixel client area.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl1 = new TabControl();
            grpDB = new GroupBox();
            cmdHelp = new Button();
            cmdCancel = new Button();
            SuspendLayout();
            // 
            // grpDB
            // 
            grpDB.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            grpDB.Location = new Point(410, 2);
            grpDB.Name = "grpDB";
            grpDB.Size = new Size(430, 37);
            grpDB.Text = "Database";
            optSQLServer = NewOption("Microsoft SQL Server", 6);
            optMySQL = NewOption("MySQL/Generic", 170);
            optOracle = NewOption("Oracle", 295);
            optDB2 = NewOption("DB2", 370);
            // 
            // tabControl1
            // 
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Name = "tabControl1";
            // 
            // cmdHelp
            // 
            cmdHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdHelp.Location = new Point(10, 488);
            cmdHelp.Name = "cmdHelp";
            cmdHelp.Size = new Size(100, 30);
            cmdHelp.Text = "&Help";
            cmdHelp.Click += CmdHelp_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdCancel.Location = new Point(740, 488);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(100, 30);
            cmdCancel.Text = "Close";
            cmdCancel.Click += CmdCancel_Click;
            // 
            // Frm999CreateTables
            // 
            CancelButton = cmdCancel;
            ClientSize = new Size(850, 527);
            Controls.Add(grpDB);
            Controls.Add(cmdHelp);
            Controls.Add(cmdCancel);
            Controls.Add(tabControl1);
            Name = "Frm999CreateTables";
            Padding = new Padding(10, 40, 10, 45);
            ShowIcon = false;
            Text = "Create SQL Tables";
            ResumeLayout(false);
        }
        #endregion Designer
    }
}
