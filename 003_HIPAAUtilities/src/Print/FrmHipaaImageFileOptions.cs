/*
 * Loads image-output settings from the registry wrapper into the form's controls in the
 * constructor and writes them back on Save before closing. Format-specific controls (color depth,
 * compression, photometric, resolution trackbars, PDF compression, default button) are exposed
 * through the IImageFileForm members, and an ImageFileUtil built over this form sets the trackbars
 * on Load and runs its own Save before the registry writes here. Choosing TIFF or PDF switches
 * which option group is enabled, and help is shown only when a help path was given.
 */
using HIPAABase;
using System;
using System.IO;
using System.Windows.Forms;
using static HIPAAUtilities.RegistryUtil;

namespace HIPAAUtilities.Print {
    public partial class FrmHipaaImageFileOptions : Form, IImageFileForm {
        private readonly string _helpPath;
        /// <summary>
        /// When this is null the name-setup link is never made visible, so the click handler only
        /// runs with a callback present.
        /// </summary>
        private readonly Action _showWindowWithNameSettings;
        private readonly ImageFileUtil _util;

        /// <summary>
        /// Initializes a new instance of the FrmHipaaImageFileOptions
        /// </summary>
        /// <param name="helpPath">Path to this form in the help file</param>
        /// <param name="hideMultiImage">Hide/Show Multi Image and Single File Image</param>
        /// <param name="showWindowWithNameSettings">Action to Show window with Name Settings</param>
        public FrmHipaaImageFileOptions(
            string helpPath,
            bool hideMultiImage = false,
            Action showWindowWithNameSettings = null) {

            _helpPath = helpPath;
            _showWindowWithNameSettings = showWindowWithNameSettings;
            // Controls exist only after this call, so the help-button and InitializeInternal steps
            // must follow it.
            InitializeComponent();

            // Only the button is hidden; F1 still reaches ShowHelp, which returns early on the
            // same empty path.
            if (string.IsNullOrEmpty(helpPath)) {
                btnHelp.Visible = false;
            }

            InitializeInternal();
            groupBox2.Visible = !hideMultiImage;
            _util = new ImageFileUtil(this);
        }

        /// <summary>
        /// Fills this form with values from settings
        /// </summary>
        private void InitializeInternal() {
            var reg = RegistryUtil.GetRegistryWrapper();

            if (reg["ImageFiles"] != null) {
                txtImagePath.Text = (string) reg["ImageFiles"];
            }

            // Convert.ToBoolean returns false for a null value, so a missing setting selects the
            // single-file option.
            optMultiFile.Checked = Convert.ToBoolean(reg["MultiImageFile"]);
            optSingleFile.Checked = !optMultiFile.Checked;

            // A missing or unknown format leaves both format radios unchecked, so neither
            // CheckedChanged handler fires and both option groups keep their designer state.
            switch ((string) reg["ImageFormat"]) {
                case "TIFF": {
                    optTIFF.Checked = true;
                    break;
                }
                case "PDF": {
                    optPDF.Checked = true;
                    break;
                }
            }

            // Any value other than "Black", including a missing one, selects Red.
            if ((string) reg["Image"] == "Black") {
                optImageBlack.Checked = true;
            } else {
                optImageRed.Checked = true;
            }

            // Unknown or empty values fall to None, which is how the empty string written by Save
            // for None is read back.
            switch ((string) reg["ImageFolder"]) {
                case "Week": {
                    optWeek.Checked = true;
                    break;
                }
                case "Day": {
                    optDay.Checked = true;
                    break;
                }
                case "MonthDay": {
                    optYearMonthDay.Checked = true;
                    break;
                }
                default: {
                    optNone.Checked = true;
                    break;
                }
            }
        }

        private void FrmHipaaImageFileOptions_Load(object sender, EventArgs e) {
            _util.SetTrackBarValues(sender, e);
        }

        private void BtnSave_Click(object sender, EventArgs e) {
            // ImageFileUtil saves its own options first; the registry writes below follow.
            _util.Save();
            var reg = RegistryUtil.GetRegistryWrapper();
            reg["ImageFiles"] = txtImagePath.Text;
            reg["MultiImageFile"] = optMultiFile.Checked;

            if (optTIFF.Checked) {
                reg["ImageFormat"] = "TIFF";
            } else {
                // Written as empty when neither format is checked, so a reload leaves both
                // unchecked again.
                reg["ImageFormat"] = optPDF.Checked ? "PDF" : "";
            }

            reg["Image"] = optImageRed.Checked ? "Red" : "Black";
            if (optWeek.Checked) {
                reg["ImageFolder"] = "Week";
            } else if (optDay.Checked) {
                reg["ImageFolder"] = "Day";
            } else {
                reg["ImageFolder"] = optYearMonthDay.Checked ? "MonthDay" : "";
            }

            Close();
        }

        private void ShowHelp() {
            if (string.IsNullOrEmpty(_helpPath)) {
                return;
            }

            HelpBase.ShowHelp(this, _helpPath);
        }

        private void BtnHelp_Click(object sender, EventArgs e) {
            ShowHelp();
        }

        private void Frm835Setup_HelpRequested(object sender, HelpEventArgs hlpevent) {
            ShowHelp();
        }

        private void BtnImagePath_Click(object sender, EventArgs e) {
            Path(txtImagePath);
        }

        private void Path(TextBox txtPath) {
            string strPath = txtPath.Text;

            // The dialog is preselected only with an existing directory; otherwise it opens at its
            // own current selection.
            if (!string.IsNullOrEmpty(strPath) && Directory.Exists(strPath)) {
                folderBrDlg.SelectedPath = strPath;
            }

            // Cancelling the dialog keeps the text box unchanged.
            if (folderBrDlg.ShowDialog(this) == DialogResult.OK) {
                txtPath.Text = folderBrDlg.SelectedPath;
            }
        }

        /// <summary>
        /// This runs whenever optTIFF changes, checked or unchecked, and sets both groups without
        /// reading the sender's state.
        /// </summary>
        private void OptTIFF_CheckedChanged(object sender, EventArgs e) {
            groupBoxTiffOptions.Enabled = true;
            groupBoxPdfOptions.Enabled = false;
        }

        private void OptPDF_CheckedChanged(object sender, EventArgs e) {
            groupBoxTiffOptions.Enabled = false;
            groupBoxPdfOptions.Enabled = true;
        }

        private void LnkSetupName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            _showWindowWithNameSettings();
        }

        #region Implementation of IImageFileForm

        /// <summary>
        /// These explicit interface members return the designer's controls so code holding the form
        /// as IImageFileForm can reach them; they are not visible through the class type itself.
        /// </summary>
        RadioButton IImageFileForm.Opt1Bpp => opt1bpp;

        RadioButton IImageFileForm.Opt4Bpp => opt4bpp;

        RadioButton IImageFileForm.Opt8Bpp => opt8bpp;

        RadioButton IImageFileForm.Opt24Bpp => opt24bpp;

        RadioButton IImageFileForm.Opt32Bpp => opt32bpp;

        RadioButton IImageFileForm.OptLzw => optLZW;

        RadioButton IImageFileForm.OptPackbits => optPackbits;

        Label IImageFileForm.LblCCITT3 => lblCCITT3;

        RadioButton IImageFileForm.OptCCITT3 => optCCITT3;

        Label IImageFileForm.LblCCITT4 => lblCCITT4;

        RadioButton IImageFileForm.OptCCITT4 => optCCITT4;

        Panel IImageFileForm.PnlPhotometric => pnlPhotometric;

        RadioButton IImageFileForm.OptBlackIsZero => optBlackIsZero;

        RadioButton IImageFileForm.OptWhiteIsZero => optWhiteIsZero;

        TrackBar IImageFileForm.TrackBarHr => trackBarHR;

        TrackBar IImageFileForm.TrackBarVr => trackBarVR;

        Label IImageFileForm.LabelHr => labelHR;

        CheckBox IImageFileForm.ChkVRequalHr => chkVRequalHR;

        Label IImageFileForm.LabelVr => labelVR;

        CheckBox IImageFileForm.ChkUseCompressionPdf => chkUseCompressionPDF;

        Button IImageFileForm.BtnSetDefaultValues => btnSetDefault;

        #endregion

        private void OptMultiFile_CheckedChanged(object sender, EventArgs e) {
            // The link shows only when a callback exists and one file per record is chosen, e.g.
            // single file checked or no callback keeps it hidden.
            lnkSetupName.Visible = _showWindowWithNameSettings != null && optMultiFile.Checked;
        }
    }
}
