/*
 * Shows the imported 999 acknowledgments in a read-only grid and opens the one the user picks. On
 * load it connects with the shared "999" database settings, binds every row of the acknowledgment
 * table sorted by ID, and closes the connection on every path. The Show button and a double click
 * on a cell both pass the current row's ID, with the owner window given to the constructor, to
 * AckMaster.ShowAckOnScreen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HIPAA999Master.Classes;
using HIPAABase.Messages;
using HIPAAUtilities;

namespace HIPAA999Master
{
    /// <summary>
    /// Lists the acknowledgments stored in the database; "Show Ack" (or a double click) opens the
    /// selected one in the print preview.
    /// </summary>
    public class FrmSQL999 : Form
    {
        /// <summary>
        /// Only passed on to AckMaster.ShowAckOnScreen; this form does not otherwise use it.
        /// </summary>
        private readonly IWin32Window _owner;

        public FrmSQL999(IWin32Window owner)
        {
            InitializeComponent();
            _owner = owner;
        }

        private void FrmSQL999_Load(object sender, EventArgs e)
        {
            var db = new SqlToArray999 { DbSettings = DatabaseSettings.GetCommonDatabaseSettings("999") };
            try
            {
                // On a false result the warning is shown and the method returns; the finally block
                // still closes the connection.
                if (!db.OpenConnection(true))
                {
                    HIPAAMessageBox.ShowWarning("Can't read the acknowledgments from the database. See the daily log.", "");
                    return;
                }
                dgvAcks.DataSource = db.GetData("SELECT * FROM " + db.TableImpAckName + " ORDER BY ID");
            }
            catch (Exception ex)
            {
                // The exception message becomes the text and its full type name the caption, so
                // the grid stays empty.
                HIPAAMessageBox.ShowError(ex.Message, ex.GetType().ToString());
            }
            finally
            {
                db.CloseConnection();
            }
        }

        private void CmdShow_Click(object sender, EventArgs e)
        {
            // With no rows bound, for example after a failed load or on an empty table, there is
            // no current row and the click does nothing.
            if (dgvAcks.CurrentRow == null)
                return;
            // Reads the cell by the column name ID, so the table must have a column with that
            // name; it is also the load query's sort key.
            AckMaster.ShowAckOnScreen(_owner, dgvAcks.CurrentRow.Cells["ID"].Value.ToString());
        }

        private void CmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Designer
        private DataGridView dgvAcks;
        private Button cmdShow;
        private Button cmdClose;

        private void InitializeComponent()
        {
            dgvAcks = new DataGridView();
            cmdShow = new Button();
            cmdClose = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvAcks).BeginInit();
            SuspendLayout();
            // 
            // dgvAcks
            // 
            dgvAcks.AllowUserToAddRows = false;
            dgvAcks.AllowUserToDeleteRows = false;
            dgvAcks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvAcks.Location = new Point(10, 10);
            dgvAcks.MultiSelect = false;
            dgvAcks.Name = "dgvAcks";
            dgvAcks.ReadOnly = true;
            dgvAcks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAcks.Size = new Size(760, 400);
            dgvAcks.TabIndex = 0;
            dgvAcks.CellDoubleClick += (sender, e) => CmdShow_Click(sender, e);
            // 
            // cmdShow
            // 
            cmdShow.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdShow.Location = new Point(560, 420);
            cmdShow.Name = "cmdShow";
            cmdShow.Size = new Size(100, 30);
            cmdShow.TabIndex = 1;
            cmdShow.Text = "Show Ack";
            cmdShow.Click += CmdShow_Click;
            // 
            // cmdClose
            // 
            cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdClose.Location = new Point(670, 420);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(100, 30);
            cmdClose.TabIndex = 2;
            cmdClose.Text = "Close";
            cmdClose.Click += CmdClose_Click;
            // 
            // FrmSQL999
            // 
            CancelButton = cmdClose;
            ClientSize = new Size(780, 460);
            Controls.Add(dgvAcks);
            Controls.Add(cmdShow);
            Controls.Add(cmdClose);
            Name = "FrmSQL999";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Acks in Database";
            Load += FrmSQL999_Load;
            ((System.ComponentModel.ISupportInitialize)dgvAcks).EndInit();
            ResumeLayout(false);
        }
        #endregion Designer
    }
}
