/*
 * Edits the seven MPI values of the current eligibility record, which are kept at positions 1 to 7
 * of field 115. On load each value goes into its combo box or text box; Save writes them back in
 * the same order and closes with OK. Code lists fill the combo boxes as "code - description", and
 * only the part before the first space is written back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HIPAAEligibility.Classes;
using HIPAAUtilities;

namespace HIPAAEligibilityResponder
{
    /// <summary>
    /// Military personnel information (MPI) of the current 271 record: values 1 to 7 of field 115
    /// are MPI01 to MPI07. Save writes them into the record and closes with OK.
    /// </summary>
    public class FrmMPI : Form
    {
        public FrmMPI()
        {
            InitializeComponent();
        }

        private void FrmMPI_Load(object sender, EventArgs e)
        {
            try
            {
                FillCombo(cmbInfoStatus, DictionariesEligibility.InformationStatusCode, 1);
                FillCombo(cmbEmployment, DictionariesEligibility.EmploymentStatusCode, 2);
                FillCombo(cmbAffiliation, DictionariesEligibility.GovernmentServiceAffiliationCode, 3);
                txtDescription.Text = HandlerEligibility.CurrentItem.Value(115, 4).StringValue;
                FillCombo(cmbRank, DictionariesEligibility.MilitaryServiceRankCode, 5);
                // The date format box lists only D8 and RD8, but the stored value is still shown
                // as text even if it is neither.
                cmbDateFormat.Items.AddRange(new object[] { "D8", "RD8" });
                cmbDateFormat.Text = HandlerEligibility.CurrentItem.Value(115, 6).StringValue;
                txtDate.Text = HandlerEligibility.CurrentItem.Value(115, 7).StringValue;
            }
            catch (Exception ex)
            {
                // An error stops filling at the failing field, and the form still opens with the
                // fields filled so far.
                LogEligibility.Instance.ErrorMessage(ex);
            }
        }

        private static void FillCombo(ComboBox comboBox, Dictionary<string, string> codes, int position)
        {
            // Each entry begins with the code, and only that code is stored.
            if (codes != null)
                foreach (var pair in codes)
                    comboBox.Items.Add(pair.Key + " - " + pair.Value);
            // This runs after the items are added, so the stored code can be matched against them.
            // When codes is null the list stays empty.
            comboBox.SelectedIndex = StringFunc.GetComboBoxIndex(HandlerEligibility.CurrentItem.Value(115, position).StringValue, comboBox);
        }

        private static string Code(ComboBox comboBox)
        {
            // For "X - Text" this gives "X". Text typed without a space is kept whole, and an
            // empty box gives an empty string.
            return comboBox.Text.Split(' ')[0].Trim();
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // The array must stay in the order MPI01 to MPI07, because index i is written to
            // position i + 1.
            var values = new[] { Code(cmbInfoStatus), Code(cmbEmployment), Code(cmbAffiliation), txtDescription.Text.Trim(),
                Code(cmbRank), cmbDateFormat.Text.Trim(), txtDate.Text.Trim() };
            for (int i = 0; i < values.Length; i++)
                HandlerEligibility.CurrentItem.Value(115, i + 1).StringValue = values[i];
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Designer
        private ComboBox cmbInfoStatus;
        private ComboBox cmbEmployment;
        private ComboBox cmbAffiliation;
        private TextBox txtDescription;
        private ComboBox cmbRank;
        private ComboBox cmbDateFormat;
        private TextBox txtDate;
        private Button btnSave;
        private Button btnCancel;

        private T AddRow<T>(T control, string label, int row) where T : Control
        {
            Controls.Add(new Label { AutoSize = true, Location = new Point(10, 15 + row * 30), Text = label });
            // Each row is 30 pixels lower, and the control sits 3 pixels above its label. Row 6
            // therefore puts the date box at y 192, above the buttons at 225.
            control.Location = new Point(200, 12 + row * 30);
            control.Size = new Size(330, 21);
            Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            cmbInfoStatus = AddRow(new ComboBox { Name = "cmbInfoStatus" }, "Information Status (MPI01)", 0);
            cmbEmployment = AddRow(new ComboBox { Name = "cmbEmployment" }, "Employment Status (MPI02)", 1);
            cmbAffiliation = AddRow(new ComboBox { Name = "cmbAffiliation" }, "Service Affiliation (MPI03)", 2);
            txtDescription = AddRow(new TextBox { Name = "txtDescription" }, "Description (MPI04)", 3);
            cmbRank = AddRow(new ComboBox { Name = "cmbRank" }, "Military Rank (MPI05)", 4);
            cmbDateFormat = AddRow(new ComboBox { Name = "cmbDateFormat" }, "Date Format (MPI06)", 5);
            txtDate = AddRow(new TextBox { Name = "txtDate" }, "Service Date(s) (MPI07)", 6);
            btnSave = new Button { Location = new Point(320, 225), Name = "btnSave", Size = new Size(100, 30), Text = "Save" };
            btnSave.Click += BtnSave_Click;
            btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(430, 225), Name = "btnCancel", Size = new Size(100, 30), Text = "Cancel" };
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            // 
            // FrmMPI
            // 
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(545, 265);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmMPI";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Military Personnel Information";
            Load += FrmMPI_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion Designer
    }
}
