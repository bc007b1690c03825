using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using HIPAABase.Messages;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder.Classes;

namespace HIPAAEligibilityResponder
{
    /// <summary>
    /// The columns of each table named in the connection setup, as the database reports them.
    /// </summary>
    public class FrmDatabaseSchema : Form
    {
        public FrmDatabaseSchema()
        {
            InitializeComponent();
        }

        private void FrmDatabaseSchema_Load(object sender, EventArgs e)
        {
            var reg = RegistryEligResponder.GetRegistryWrapper();
            var db = new DatabaseEligibility();
            try
            {
                if (!db.OpenDataConnection(false))
                    return;
                foreach (string key in Frm270SQLSetup.TableKeys)
                {
                    string table = reg.RegistryValue(key);
                    if (table == "")
                        continue;
                    var node = tvwSchema.Nodes.Add(key, key + " (" + table + ")");
                    try
                    {
                        using (DbCommand command = db.CurrentConnection.CreateCommand())
                        {
                            command.CommandText = "SELECT * FROM " + table + " WHERE 1=0";
                            using (DbDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
                                foreach (DataRow row in reader.GetSchemaTable().Rows)
                                    node.Nodes.Add(row["ColumnName"] + " : " + ((Type)row["DataType"]).Name + " (" + row["ColumnSize"] + ")");
                        }
                    }
                    catch (Exception ex)
                    {
                        node.Nodes.Add(ex.Message);
                    }
                }
                tvwSchema.ExpandAll();
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, ex.GetType().ToString());
            }
            finally
            {
                db.CloseConnection();
            }
        }

        #region Designer
        private TreeView tvwSchema;
        private Button cmdClose;

        private void InitializeComponent()
        {
            tvwSchema = new TreeView();
            cmdClose = new Button();
            SuspendLayout();
            // 
            // tvwSchema
            // 
            tvwSchema.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tvwSchema.Location = new Point(10, 10);
            tvwSchema.Name = "tvwSchema";
            tvwSchema.Size = new Size(500, 440);
            // 
            // cmdClose
            // 
            cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdClose.Location = new Point(410, 460);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(100, 30);
            cmdClose.Text = "Close";
            cmdClose.Click += (sender, e) => Close();
            // 
            // FrmDatabaseSchema
            // 
            CancelButton = cmdClose;
            ClientSize = new Size(520, 500);
            Controls.Add(tvwSchema);
            Controls.Add(cmdClose);
            Name = "FrmDatabaseSchema";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Database Schema";
            Load += FrmDatabaseSchema_Load;
            ResumeLayout(false);
        }
        #endregion Designer
    }
}
