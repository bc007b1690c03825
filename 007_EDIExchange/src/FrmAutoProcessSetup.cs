/*
 * Lets the user edit automatic processing options for one EDI file type and stores them through
 * the registry wrapper. On load it reads the "CheckFTP" flag and the "Autoprocess" value, which is
 * parsed as a DynamicArray. For "837" the options go into a four-row grid, one row per 837
 * variant; any other type uses the checkboxes and row 1 of the array. Save runs the same path in
 * reverse: it builds a fresh DynamicArray from the grid or the checkboxes, writes it back in full,
 * and sets DialogResult to OK. Load and save branch on the same _fileType test, so the two layouts
 * must stay paired. Exceptions in these steps are logged through LogExchange and are not rethrown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DynamicArrayNamespace;
using EDI_Exchange.Classes;
using HIPAABase;

namespace EDI_Exchange
{
    public partial class FrmAutoProcessSetup : Form
    {
        /// <summary>
        /// File type code from the caller: "837" picks the grid layout, and any other value picks
        /// the single-row checkbox layout.
        /// </summary>
        private readonly string _fileType;
        private readonly Registry _reg;

        public FrmAutoProcessSetup(string fileType)
        {
            InitializeComponent();
            _fileType = fileType;
            _reg = Registry.GetRegistryWrapper();
        }

        private void FrmAutoProcessSetup_Load(object sender, EventArgs e)
        {
            // Only the exact string "1" checks the box, so an empty or missing value leaves it
            // unchecked.
            chkFTP.Checked = _reg.RegistryValue("CheckFTP") == "1";
            if (_fileType == "837")
            {
                LoadValues837();
            }
            else
            {
                LoadValues();
            }
        }

        /// <summary>
        /// Each grid row takes fields 1–5 of array row i: type, export, print, printer name and
        /// image. The checkbox columns use TrueValue "1" and FalseValue "", so stored strings go
        /// straight into the cells.
        /// </summary>
        private void LoadValues837()
        {
            try
            {
                chkDataExport.Visible = false;
                chkAutoresponse.Visible = false;
                chkPrint.Visible = false;
                panelPrinterName.Visible = false; 
                label2.Visible = false; 

                grpb837.Visible = true;
                groupBox1.Visible = true;
                btnClearOptions.Visible = true;

                cmbPrinterList.Items.Add("     --Default printer--");
                var gridCombo = (DataGridViewComboBoxColumn)dgvOptions.Columns["Printer"];
                // Save837 finds this entry with Contains("--Default") and stores it as "", so the
                // text must keep that substring.
                gridCombo.Items.Add("     --Default printer--");

                foreach (var prnt in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    gridCombo.Items.Add(prnt);
                }

                var values = new DynamicArray(_reg.RegistryValue("Autoprocess"));
                // Creates rows 0–3. The loop below maps 1-based array row i to grid row i-1.
                dgvOptions.Rows.Add(4);

                dgvOptions["Type", 0].Value = "837 P";
                dgvOptions["Type", 1].Value = "837 I";
                dgvOptions["Type", 2].Value = "837 D";
                dgvOptions["Type", 3].Value = "837 R";

                for (var i = 1; i <= 4; i++)
                {
                    // An empty type field means no saved entry for this row, so its cells stay
                    // empty.
                    if (!string.IsNullOrEmpty(values.Value(i, 1).StringValue))
                    {
                        dgvOptions["DataExport", // export
                                   i - 1].Value = values.Value(i, 2).StringValue;

                        dgvOptions["Print", // print
                                   i - 1].Value = values.Value(i, 3).StringValue;

                        // A combo cell only accepts values that are in its Items list. A saved
                        // printer that is no longer installed is skipped and the cell stays blank.
                        if (!string.IsNullOrEmpty(values.Value(i, 4).StringValue) &&
                            gridCombo.Items.Contains(values.Value(i, 4).StringValue))
                        {
                            dgvOptions["Printer", // print
                                       i - 1].Value = values.Value(i, 4).StringValue;
                        }

                        dgvOptions["Image", // image
                                   i - 1].Value = values.Value(i, 5).StringValue;
                    }
                }
            }
            catch (Exception err)
            {
                LogExchange.Instance.ErrorMessage(err);
            }
        }

        /// <summary>
        /// Uses only array row 1. The switch shows or disables controls by type: 270 and 276 show
        /// Autoresponse and disable Print and Image, only 270 shows the EQ checkbox, and 834 shows
        /// Excel and ASCII.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                chkIncludeServiceTypeCodesNotOnEQ.Visible = false;
                grpb837.Visible = false;
                groupBox1.Visible = true;
                btnClearOptions.Visible = false;
                chkExcel.Visible = false;
                chkAscii.Visible = false;
                chkAutoresponse.Visible = false;

                switch(_fileType)
                {
                    case "270":
                        chkImage.Enabled = false;
                        chkPrint.Enabled = false;
                        chkAutoresponse.Visible = true;
                        chkIncludeServiceTypeCodesNotOnEQ.Visible = true;
                        break;
                    case "276":
                        chkImage.Enabled = false;
                        chkPrint.Enabled = false;
                        chkAutoresponse.Visible = true;
                        break;
                    case "278":
                        chkImage.Enabled = false;
                        chkPrint.Enabled = false;
                        break;
                    case "834":
                        chkExcel.Visible = true;
                        chkAscii.Visible = true;
                        break;
                }

                cmbPrinterList.Items.Add("     --Default printer--");

                foreach (var prnt in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    cmbPrinterList.Items.Add(prnt);
                }

                var values = new DynamicArray(_reg.RegistryValue("Autoprocess"));
                chkDataExport.Checked = values.Value(1, 2).StringValue == "1";
                // Setting Checked fires ChkPrint_CheckedChanged, which shows the printer panel
                // when the saved print flag is "1".
                chkPrint.Checked = values.Value(1, 3).StringValue == "1";
                // An empty printer field selects index 0, the default-printer entry.
                if (!string.IsNullOrEmpty(values.Value(1, 4).StringValue))
                {
                    cmbPrinterList.SelectedItem = values.Value(1, 4).StringValue;
                }
                else
                {
                    cmbPrinterList.SelectedIndex = 0;
                }
                chkImage.Checked = values.Value(1, 5).StringValue == "1";
                chkExcel.Checked = (values.Value(1, 6).StringValue == "1");
                chkAscii.Checked = (values.Value(1, 7).StringValue == "1");
                chkAutoresponse.Checked = (values.Value(1, 8).StringValue == "1");
                chkIncludeServiceTypeCodesNotOnEQ.Checked = (values.Value(1, 9).StringValue == "1");
            }
            catch (Exception err)
            {
                LogExchange.Instance.ErrorMessage(err);
            }
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Written before the type branch, so the FTP flag is saved even if the options save
            // below throws and is only logged.
            _reg["CheckFTP"] = (chkFTP.Checked ? "1" : "");
            if (_fileType == "837")
            {
                Save837();
            }
            else
            {
                Save();
            }
        }

        /// <summary>
        /// Null cells are skipped, so their fields stay unset in the new array. After Clear
        /// Options, only the type names in field 1 are written. Example: a row with Print "1" and
        /// the default printer stores field 3 "1" and field 4 "".
        /// </summary>
        private void Save837()
        {
            try
            {
                var values = new DynamicArray();

                // Reads the Type cell with no null check. This depends on LoadValues837 having
                // filled column 0 for every row.
                for (var i = 1; i <= dgvOptions.Rows.Count; i++)
                {
                    values.Value(i, 1).StringValue = dgvOptions["Type", i - 1].Value.ToString();

                    if (dgvOptions["DataExport", // export
                        i - 1].Value != null)
                    {
                        values.Value(i, 2).StringValue =
                            dgvOptions["DataExport", // export
                                i - 1].Value.ToString();
                    }

                    if (dgvOptions["Print", // print
                                   i - 1].Value != null)
                    {
                        values.Value(i, 3).StringValue =
                            dgvOptions["Print", i - 1].Value.ToString();
                    }

                    if (dgvOptions["Printer", // print
                                   i - 1].Value != null)
                    {
                        values.Value(i, 4).StringValue =
                            dgvOptions["Printer", i - 1].Value.ToString();
                        if (values.Value(i, 4).StringValue.Contains("--Default"))
                        {
                            values.Value(i, 4).StringValue = "";
                        }
                    }
                    if (dgvOptions["Image", // Image
                                   i - 1].Value != null)
                    {
                        values.Value(i, 5).StringValue =
                            dgvOptions["Image", i - 1].Value.ToString();
                    }
                }

                // Replaces the whole stored value, so fields not written in this pass are lost.
                _reg["Autoprocess"] = values.StringValue;
                DialogResult = DialogResult.OK;
            }
            catch (Exception err)
            {
                LogExchange.Instance.ErrorMessage(err);
            }    
        }

        /// <summary>
        /// Builds row 1 from scratch. Field 4 holds a printer name only when Print is checked and a
        /// real printer is chosen. Index 0 is the default entry and -1 means nothing is selected,
        /// and both store "".
        /// </summary>
        private void Save()
        {
            try
            {
                var values = new DynamicArray();

                values.Value(1, 1).StringValue = _fileType;
                values.Value(1, 2).StringValue = (chkDataExport.Checked ? "1" : "");
                values.Value(1, 3).StringValue = (chkPrint.Checked ? "1" : "");
                values.Value(1, 4).StringValue = "";
                if (chkPrint.Checked && cmbPrinterList.SelectedIndex > 0)
                {
                    values.Value(1, 4).StringValue = cmbPrinterList.SelectedItem.ToString();
                }
                values.Value(1, 5).StringValue = (chkImage.Checked ? "1" : "");
                // Fields 6 and 7 are written only for 834, so saving any other type drops them
                // from the stored value.
                if (_fileType == "834")
                {
                    values.Value(1, 6).StringValue = (chkExcel.Checked ? "1" : "");
                    values.Value(1, 7).StringValue = (chkAscii.Checked ? "1" : "");
                }
                if (chkAutoresponse.Enabled)
                {
                    values.Value(1, 8).StringValue = (chkAutoresponse.Checked ? "1" : "");
                }
                // True only in the 270 layout, the only case where LoadValues makes this checkbox
                // visible.
                if (chkIncludeServiceTypeCodesNotOnEQ.Visible &&
                    chkIncludeServiceTypeCodesNotOnEQ.Enabled)
                {
                    values.Value(1, 9).StringValue = (chkIncludeServiceTypeCodesNotOnEQ.Checked?"1":"");
                }

                _reg["Autoprocess"] = values.StringValue;
                DialogResult = DialogResult.OK;
            }
            catch (Exception err)
            {
                LogExchange.Instance.ErrorMessage(err);
            }
        }

        private void FrmAutoProcessSetup_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpBase.ShowHelp(this, "auto_processing_options.htm");
        }

        private void ChkPrint_CheckedChanged(object sender, EventArgs e)
        {
            // The panel is hidden in the designer and shown only while Print is checked.
            panelPrinterName.Visible = chkPrint.Checked;
        }

        /// <summary>
        /// Column 0 (Type) is left as it is because Save837 needs it. Columns 1–4 (export, print,
        /// printer, image) are cleared only on screen until Save writes them.
        /// </summary>
        private void BtnClearOptions_Click(object sender, EventArgs e)
        {
            // reset options in gridview
            for (int col = 1; col < dgvOptions.Columns.Count; col++)
            {
                for (int row = 0; row < dgvOptions.Rows.Count; row++)
                {
                    dgvOptions[col, row].Value = null;
                }
            }
        }

        private void ShowHelp()
        {
            // Opens the same help topic as the F1 HelpRequested handler.
            HelpBase.ShowHelp(this, "auto_processing_options.htm");
        }

        private void BtnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }
    }
}
