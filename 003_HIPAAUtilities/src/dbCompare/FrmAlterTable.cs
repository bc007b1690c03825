/*
 * Shows a generated SQL script in an editable box and, on request, runs the text against the
 * connection the caller passes in. ShowScript stores the connection, fills the box and blocks as a
 * modal dialog. Execute runs the whole text as one non-query command and returns Yes on success;
 * on an error it shows the message and keeps the dialog open. Cancel returns No.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;
using HIPAABase.Messages;
using System.Drawing;

namespace HIPAAUtilities.dbCompare
{
    public class FrmAlterTable : Form
    {
        /// <summary>
        /// Set only by ShowScript, so the form has to be opened through ShowScript for Execute to
        /// have a connection.
        /// </summary>
        private DbConnection _sqpConn;
        private IContainer components;
        private Button btnCancel;
        private Button btnExecute;
        public HipaaCustomControls.EdiTextBox textScript;

        public FrmAlterTable()
        {
            InitializeComponent();
            textScript.SetColorSchema("SQL");
        }

        public DialogResult ShowScript(string script, DbConnection sqlConn)
        {
            _sqpConn = sqlConn;
            textScript.Text = script;
            return ShowDialog();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Dispose();
        }

        /// <summary>
        /// Runs the text as it stands in the box, including any edits the user made after
        /// ShowScript filled it.
        /// </summary>
        private void BtnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                DbCommand cmd;

                cmd = _sqpConn.CreateCommand();
                cmd.CommandText = textScript.Text;
                cmd.ExecuteNonQuery();

                HIPAAMessageBox.ShowInformation("Table successfully altered", "");

                // Setting DialogResult closes the modal dialog, so ShowScript returns Yes to its
                // caller.
                DialogResult = DialogResult.Yes;
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(ex.Message, "");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.textScript = new HipaaCustomControls.EdiTextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(587, 506);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExecute.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExecute.Location = new System.Drawing.Point(10, 506);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(130, 30);
            this.btnExecute.TabIndex = 2;
            this.btnExecute.Text = "Execute Script";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.BtnExecute_Click);
            // 
            // textScript
            // 
            this.textScript.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textScript.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textScript.FontSize = 13D;
            this.textScript.Location = new System.Drawing.Point(10, 10);
            this.textScript.Name = "textScript";
            this.textScript.Size = new System.Drawing.Size(677, 490);
            this.textScript.TabIndex = 7;
            // 
            // FrmAlterTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 545);
            this.Controls.Add(this.textScript);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmAlterTable";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 45);
            this.ShowIcon = false;
            this.Text = "Changes to your table";
            this.ResumeLayout(false);

        }
    }
}
