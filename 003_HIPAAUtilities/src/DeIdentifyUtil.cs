/*
 * Dialog that lets the user pick an EDI file and writes a masked copy next to it. The click
 * handler reads the whole file and passes the text to DeIdentify. DeIdentify walks the segments,
 * tracks whether the current NM1 loop belongs to a person, and has Mask replace letters and digits
 * in chosen elements. The registry supplies the starting folder and whether the warning note is
 * shown; results and errors go to the log.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HIPAABase.Messages;

namespace HIPAAUtilities
{
    /// <summary>
    /// Makes a copy of an EDI file with the personal data of patients and subscribers replaced, so
    /// that it can be sent with an issue report. The copy is saved beside the file as
    /// name_deidentified.ext.
    /// </summary>
    public class DeIdentifyUtil : Form
    {
        /// <summary>
        /// Entity codes (NM101) of persons: insured/subscriber, patient, dependent.
        /// </summary>
        private static readonly string[] PersonEntities = { "IL", "QC", "03" };

        private readonly RegistryUtil _reg;
        private readonly LogUtil _log;

        private TextBox txtFile;
        private Button btnBrowse;
        private Button btnDeIdentify;
        private Button btnReportIssue;
        private Button btnClose;
        private Label lblResult;

        public static void ShowDeIdentifyUtil(RegistryUtil reg, LogUtil log, EventHandler reportIssue)
        {
            // The form is disposed when the modal dialog closes; the caller's handler is attached
            // to the report button before the form is shown.
            using (var form = new DeIdentifyUtil(reg, log))
            {
                form.btnReportIssue.Click += reportIssue;
                form.ShowDialog();
            }
        }

        private DeIdentifyUtil(RegistryUtil reg, LogUtil log)
        {
            InitializeComponent();
            _reg = reg;
            _log = log;
        }

        private void BtnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "All Files (*.*)|*.*|EDI files (*.edi)|*.edi" })
            {
                dialog.InitialDirectory = _reg.RegistryValue("LastDirectory");
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFile.Text = dialog.FileName;
                }
            }
        }

        private void BtnDeIdentify_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = txtFile.Text;
                if (!File.Exists(fileName))
                {
                    HIPAAMessageBox.ShowWarning("Please select an EDI file first", "No File selected");
                    return;
                }
                if (_reg.BooleanValueWithDefaultTrue("MessageBeforeDeidentify"))
                {
                    // The answer decides whether the note is shown next time.
                    _reg["MessageBeforeDeidentify"] = HIPAAMessageBox.ShowConfirmation("Names, identifiers, addresses, birth dates and phone numbers"
                        + " of patients and subscribers are replaced in a copy of the file. Please check the copy before you send it."
                        + Environment.NewLine + Environment.NewLine + "Show this note next time?", "De-Identify Utility") == DialogResult.Yes;
                }
                // For C:\in\claims.edi the copy is C:\in\claims_deidentified.edi; an existing copy
                // is overwritten.
                string newFile = Path.Combine(Path.GetDirectoryName(fileName),
                    Path.GetFileNameWithoutExtension(fileName) + "_deidentified" + Path.GetExtension(fileName));
                File.WriteAllText(newFile, DeIdentify(File.ReadAllText(fileName)));
                lblResult.Text = "Saved: " + newFile;
                _log.LogEvent("De-identified copy of '" + fileName + "' is saved in '" + newFile + "'");
            }
            catch (Exception ex)
            {
                // Read, write and format errors, including a file that does not start with ISA,
                // all go to the log's ErrorMessage, and no result text is set.
                _log.ErrorMessage(ex);
            }
        }

        /// <summary>
        /// Within the loop of a person (from its NM1 to the next NM1), names, identifiers, address,
        /// birth date and contact numbers are masked: letters become X, digits 9, dates 19000101.
        /// </summary>
        private static string DeIdentify(string edi)
        {
            string text = edi.TrimStart();
            // ISA is fixed length, so its 106 characters put the element separator at index 3 and
            // the segment terminator at index 105.
            if (!text.StartsWith("ISA") || text.Length < 106)
            {
                throw new InvalidDataException("The file does not start with an ISA segment.");
            }
            char elementSeparator = text[3];
            char segmentSeparator = text[105];
            bool inPerson = false;
            // The untrimmed text is split, so any leading white space stays in the first segment
            // and is kept as its lead.
            var segments = edi.Split(segmentSeparator);
            for (int i = 0; i < segments.Length; i++)
            {
                string segment = segments[i];
                // Lead holds the white space before the segment ID, such as a line break after the
                // terminator, and is put back unchanged.
                string lead = segment.Substring(0, segment.Length - segment.TrimStart().Length);
                string[] elements = segment.TrimStart().Split(elementSeparator);
                int[] masked;
                switch (elements[0])
                {
                    case "NM1":
                        // Only an NM1 with IL, QC or 03 starts a person loop; any other NM1 ends
                        // it. The flag stays as it is until the next NM1.
                        inPerson = elements.Length > 1 && PersonEntities.Contains(elements[1]);
                        // Example: NM1*IL*1*DOE*JOHN****MI*123456789 becomes
                        // NM1*IL*1*XXX*XXXX****MI*999999999; elements 5 and 7 are empty, so they
                        // stay empty.
                        masked = new[] { 3, 4, 5, 7, 9 };
                        break;
                    case "N3":
                        masked = new[] { 1, 2 };
                        break;
                    case "N4":
                        masked = new[] { 1, 3 };
                        break;
                    case "REF":
                        masked = new[] { 2 };
                        break;
                    case "PER":
                        masked = new[] { 2, 4, 6, 8 };
                        break;
                    case "DMG":
                        if (inPerson && elements.Length > 2 && elements[2].Length > 0)
                        {
                            // The birth date is replaced outright, not masked, and only when it is
                            // present.
                            elements[2] = "19000101";
                        }
                        masked = new int[0];
                        break;
                    default:
                        masked = new int[0];
                        break;
                }
                // Segments outside a person loop are kept exactly as read.
                if (!inPerson)
                {
                    continue;
                }
                // Indexes past the end of a short segment are skipped.
                foreach (int index in masked.Where(index => index < elements.Length))
                {
                    elements[index] = Mask(elements[index]);
                }
                segments[i] = lead + string.Join(elementSeparator.ToString(), elements);
            }
            return string.Join(segmentSeparator.ToString(), segments);
        }

        private static string Mask(string value)
        {
            var result = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                // Only letters and digits change; spaces and punctuation stay, so "A-12 B" becomes
                // "X-99 X".
                result.Append(char.IsLetter(c) ? 'X' : char.IsDigit(c) ? '9' : c);
            }
            return result.ToString();
        }

        private void InitializeComponent()
        {
            txtFile = new TextBox();
            btnBrowse = new Button();
            btnDeIdentify = new Button();
            btnReportIssue = new Button();
            btnClose = new Button();
            lblResult = new Label();
            SuspendLayout();
            // 
            // txtFile
            // 
            txtFile.Location = new System.Drawing.Point(12, 14);
            txtFile.Name = "txtFile";
            txtFile.Size = new System.Drawing.Size(420, 20);
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new System.Drawing.Point(440, 12);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Text = "Browse...";
            btnBrowse.Click += BtnBrowse_Click;
            // 
            // lblResult
            // 
            lblResult.Location = new System.Drawing.Point(12, 44);
            lblResult.Name = "lblResult";
            lblResult.Size = new System.Drawing.Size(500, 36);
            // 
            // btnDeIdentify, btnReportIssue, btnClose
            // 
            btnDeIdentify.Location = new System.Drawing.Point(12, 86);
            btnDeIdentify.Name = "btnDeIdentify";
            btnDeIdentify.Size = new System.Drawing.Size(100, 23);
            btnDeIdentify.Text = "De-Identify";
            btnDeIdentify.Click += BtnDeIdentify_Click;
            btnReportIssue.Location = new System.Drawing.Point(120, 86);
            btnReportIssue.Name = "btnReportIssue";
            btnReportIssue.Size = new System.Drawing.Size(110, 23);
            btnReportIssue.Text = "Report an Issue";
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new System.Drawing.Point(440, 86);
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            // 
            // DeIdentifyUtil
            // 
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(527, 121);
            Controls.Add(txtFile);
            Controls.Add(btnBrowse);
            Controls.Add(lblResult);
            Controls.Add(btnDeIdentify);
            Controls.Add(btnReportIssue);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeIdentifyUtil";
            StartPosition = FormStartPosition.CenterParent;
            Text = "De-Identify Utility";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
