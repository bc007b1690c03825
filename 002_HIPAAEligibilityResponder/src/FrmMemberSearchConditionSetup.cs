/*
 * Edits which fields each member search option requires: member ID, last name, first name and
 * birth date, stored in the registry as an integer flag value. The constructor creates a missing
 * registry entry for every option name. Load applies the stored flags to the shared default
 * options and lists them. Save reads the check boxes back into those same option objects and
 * stores their flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HIPAAEligibility.Classes;
using HIPAAEligibilityResponder.Classes;

namespace HIPAAEligibilityResponder
{
    /// <summary>
    /// Which fields each member search option requires. A row is one search option; its flags
    /// are stored under "Member Search" by option name and applied to the search options in use.
    /// </summary>
    internal class FrmMemberSearchConditionSetup : Form
    {
        private readonly RegistryEligResponder _reg;

        public FrmMemberSearchConditionSetup(RegistryEligResponder reg)
        {
            InitializeComponent();
            _reg = reg;
            foreach (MemberSearchOptionNameEnum name in Enum.GetValues(typeof(MemberSearchOptionNameEnum)))
                if (!_reg.Exists(name.ToString()))
                    _reg.AddItem(name.ToString(), "Member Search");
        }

        private void FrmMemberSearchConditionSetup_Load(object sender, EventArgs e)
        {
            foreach (MemberSearchOptionNameEnum name in Enum.GetValues(typeof(MemberSearchOptionNameEnum)))
            {
                var option = MemberSearchOption.DefaultMemberSearchOptions[(int)name];
                // A stored value of 0 or less leaves the option's requirements as they are.
                if (_reg.IntegerValue(name.ToString()) > 0)
                    option.SetFlag((MemberSearchConditionFlagEnum)_reg.IntegerValue(name.ToString()));
                // Rows are added in Enum.GetValues order so that Save can find an option's row by
                // the enum's integer value.
                dgvOptions.Rows.Add(option.SearchOptionName, option.MemberIdRequired, option.LastNameRequired,
                    option.FirstNameRequired, option.MemberBirthdayRequired);
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Commits a check box that is still being edited; otherwise its last click may not yet
            // be in the cell's Value.
            dgvOptions.EndEdit();
            foreach (MemberSearchOptionNameEnum name in Enum.GetValues(typeof(MemberSearchOptionNameEnum)))
            {
                var option = MemberSearchOption.DefaultMemberSearchOptions[(int)name];
                var cells = dgvOptions.Rows[(int)name].Cells;
                // Cells 1 to 4 follow the column order built in InitializeComponent.
                option.MemberIdRequired = (bool)cells[1].Value;
                option.LastNameRequired = (bool)cells[2].Value;
                option.FirstNameRequired = (bool)cells[3].Value;
                option.MemberBirthdayRequired = (bool)cells[4].Value;
                _reg[name.ToString()] = (int)option.GetFlag();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Designer
        private DataGridView dgvOptions;
        private Button btnSave;
        private Button btnCancel;

        private void InitializeComponent()
        {
            dgvOptions = new DataGridView();
            btnSave = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)dgvOptions).BeginInit();
            SuspendLayout();
            // 
            // dgvOptions
            // 
            dgvOptions.AllowUserToAddRows = false;
            dgvOptions.AllowUserToDeleteRows = false;
            dgvOptions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvOptions.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Search Option", ReadOnly = true, FillWeight = 250 });
            dgvOptions.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Member ID" });
            dgvOptions.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Last Name" });
            dgvOptions.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "First Name" });
            dgvOptions.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Date of Birth" });
            dgvOptions.Location = new Point(10, 10);
            dgvOptions.Name = "dgvOptions";
            dgvOptions.RowHeadersVisible = false;
            dgvOptions.Size = new Size(640, 200);
            // 
            // btnSave
            // 
            btnSave.Location = new Point(440, 220);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 30);
            btnSave.Text = "Save";
            btnSave.Click += BtnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(550, 220);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.Text = "Cancel";
            // 
            // FrmMemberSearchConditionSetup
            // 
            CancelButton = btnCancel;
            ClientSize = new Size(660, 260);
            Controls.Add(dgvOptions);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmMemberSearchConditionSetup";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Member Search Option Setup";
            Load += FrmMemberSearchConditionSetup_Load;
            ((System.ComponentModel.ISupportInitialize)dgvOptions).EndInit();
            ResumeLayout(false);
        }
        #endregion Designer
    }
}
