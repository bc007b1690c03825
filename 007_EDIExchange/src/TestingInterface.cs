/*
 * The constructor keeps the typed addresses and shows the partner and the current endpoint. Send
 * copies those addresses onto the partner's Core settings and asks the company setup for the
 * sender ID. It then calls RTClient in real-time or batch mode and writes the payload ID, the
 * response payload type and the answer into the response box. The endpoint label is recomputed
 * whenever either radio button changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EDI_Exchange.Classes;
using EDI_Exchange.Classes.FluentCassandra;
using HIPAABase.Messages;
using HIPAAUtilities;

namespace EDI_Exchange
{
    /// <summary>
    /// Sends a test request (a file or pasted X12) to a trading partner's CORE endpoints through
    /// RTClient, by the partner's send method and SOAP version, and shows the answer. The addresses
    /// typed on the partner form are tested even before they are saved.
    /// </summary>
    public class TestingInterface : Form
    {
        /// <summary>
        /// Picks which radio button starts checked.
        /// </summary>
        public enum Test
        {
            Realtime,
            Batch
        }

        /// <summary>
        /// Null when the partner has not been saved yet; the constructor then disables Send, so
        /// BtnSend_Click never reads a null partner.
        /// </summary>
        private readonly TradingPartnerUtility _tradingPartner;
        /// <summary>
        /// The addresses as typed on the partner form. They reach the partner's Core settings only
        /// when Send is pressed.
        /// </summary>
        private readonly string _rtMimeAddr;
        private readonly string _rtSoapAddr;
        private readonly string _batchMimeSub;
        private readonly string _batchMimeRe;
        private readonly string _batchSoapSub;
        private readonly string _batchSoapRe;

        private IContainer components;
        private Label lblPartner;
        private Label lblEndpoint;
        private RadioButton rdbRealtime;
        private RadioButton rdbBatch;
        private Label lblType;
        private ComboBox cmbType;
        private Button btnOpenFile;
        private Label lblRequest;
        private TextBox txtRequest;
        private Button btnSend;
        private Label lblResponse;
        private TextBox txtResponse;
        private Button btnClose;

        public TestingInterface(Test test, TradingPartnerUtility tradingPartner, string rtMimeAddr, string rtSoapAddr, string batchMimeSub, string batchMimeRe, string batchSoapSub, string batchSoapRe)
        {
            InitializeComponent();
            _tradingPartner = tradingPartner;
            _rtMimeAddr = rtMimeAddr;
            _rtSoapAddr = rtSoapAddr;
            _batchMimeSub = batchMimeSub;
            _batchMimeRe = batchMimeRe;
            _batchSoapSub = batchSoapSub;
            _batchSoapRe = batchSoapRe;
            // Selects the first transaction type, 270, so cmbType.Text is never empty when a
            // request is sent.
            cmbType.SelectedIndex = 0;
            rdbRealtime.Checked = test == Test.Realtime;
            rdbBatch.Checked = test == Test.Batch;
            if (_tradingPartner == null)
            {
                lblPartner.Text = "Before taking this action, you must save the trading partner.";
                btnSend.Enabled = false;
            }
            else
            {
                // The SOAP version is appended only for SOAP partners.
                lblPartner.Text = "Trading partner: " + _tradingPartner.Name + "   Send method: " + _tradingPartner.SendMethod +
                                  (_tradingPartner.SendMethod == "SOAP" ? " (" + _tradingPartner.SoapVersion + ")" : "");
            }
            // Fills the endpoint label once both radio states are set, whether or not a
            // CheckedChanged event already did.
            RdbTest_CheckedChanged(null, null);
        }

        /// <summary>
        /// The endpoint RTClient takes for the partner's send method: a real-time request goes to
        /// the RT address, a batch submission to BatchSoapSub for SOAP and BatchMimeSub for MIME.
        /// </summary>
        private string Endpoint()
        {
            // Returns an empty string when there is no partner or the send method is neither SOAP
            // nor MIME; the comparisons are case-sensitive. For example, MIME with Batch checked
            // gives _batchMimeSub.
            if (_tradingPartner == null)
            {
                return "";
            }
            if (_tradingPartner.SendMethod == "SOAP")
            {
                return rdbRealtime.Checked ? _rtSoapAddr : _batchSoapSub;
            }
            if (_tradingPartner.SendMethod == "MIME")
            {
                return rdbRealtime.Checked ? _rtMimeAddr : _batchMimeSub;
            }
            return "";
        }

        private void RdbTest_CheckedChanged(object sender, EventArgs e)
        {
            lblEndpoint.Text = "Endpoint: " + Endpoint();
        }

        private void BtnOpenFile_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog. A chosen file's whole text replaces anything
            // already typed or pasted.
            using (var openFile = new OpenFileDialog())
            {
                openFile.CheckFileExists = true;
                if (openFile.ShowDialog(this) == DialogResult.OK)
                {
                    txtRequest.Text = File.ReadAllText(openFile.FileName);
                }
            }
        }

        private void BtnSend_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only text is rejected before the partner object is touched.
            if (string.IsNullOrWhiteSpace(txtRequest.Text))
            {
                HIPAAMessageBox.ShowWarning("Please open a test file or paste a request first.");
                return;
            }
            // Overwrites the passed partner object's Core addresses with the typed values, because
            // RTClient reads them from the partner. The change stays on that object after the
            // dialog closes.
            _tradingPartner.Core.RTMimeAddr = _rtMimeAddr;
            _tradingPartner.Core.RTSoapAddr = _rtSoapAddr;
            _tradingPartner.Core.BatchMimeSub = _batchMimeSub;
            _tradingPartner.Core.BatchMimeRe = _batchMimeRe;
            _tradingPartner.Core.BatchSoapSub = _batchSoapSub;
            _tradingPartner.Core.BatchSoapRe = _batchSoapRe;

            // A time-based GUID serves as the payload ID, is shown with the answer and names the
            // batch temp file.
            string payloadId = GuidGenerator.GenerateTimeBasedGuid().ToString();
            string responsePayloadType = "";
            string response;
            txtResponse.Text = "";
            try
            {
                // The finally block restores the cursor even when the send throws.
                Cursor.Current = Cursors.WaitCursor;
                // The sender is the company name, as SendFile sends it.
                CompanySetup.ReadCompany(Registry.GetRegistryWrapper(), LogExchange.Instance, out CompanySetup company);
                // With no company read, the sender ID is empty.
                string senderId = company?.Name ?? "";
                if (rdbRealtime.Checked)
                {
                    response = RTClient.SendRTEDIPayload(cmbType.Text, _tradingPartner, senderId, txtRequest.Text, out responsePayloadType, payloadId);
                }
                else
                {
                    // Batch submission reads its payload from a file.
                    string file = Path.Combine(Path.GetTempPath(), payloadId + ".x12");
                    // The payload ID makes the temp file name unique for each send, for example
                    // "<guid>.x12" in the temp folder.
                    File.WriteAllText(file, txtRequest.Text);
                    try
                    {
                        response = RTClient.SendBatchEDI(cmbType.Text, payloadId, _tradingPartner, senderId, Path.GetFileName(file), file, out responsePayloadType);
                    }
                    finally
                    {
                        // The temp file is deleted whether the batch send returns or throws.
                        File.Delete(file);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes the response text, so the dialog stays open and shows the
                // message. The response payload type keeps whatever was assigned before the throw,
                // at least "".
                response = "Error: " + ex.Message;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // A null response means RTClient sent nothing. Line endings are normalised in two
            // steps so both CRLF and lone LF break lines in the TextBox; for example "a\nb\r\nc"
            // becomes "a", "b" and "c" on separate lines.
            txtResponse.Text = "PayloadID: " + payloadId + Environment.NewLine +
                               "Response payload type: " + responsePayloadType + Environment.NewLine + Environment.NewLine +
                               (response == null
                                   ? "No request was sent: check the send method, the endpoint and the trading partner's status ('Test only' for http)."
                                   : response.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cmbType uses DropDownList, so only 270, 276 or 278 can be chosen. Escape and Close both
        /// end the dialog through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            lblPartner = new Label();
            lblEndpoint = new Label();
            rdbRealtime = new RadioButton();
            rdbBatch = new RadioButton();
            lblType = new Label();
            cmbType = new ComboBox();
            btnOpenFile = new Button();
            lblRequest = new Label();
            txtRequest = new TextBox();
            btnSend = new Button();
            lblResponse = new Label();
            txtResponse = new TextBox();
            btnClose = new Button();
            SuspendLayout();
            // 
            // lblPartner
            // 
            lblPartner.Location = new Point(12, 9);
            lblPartner.Name = "lblPartner";
            lblPartner.Size = new Size(596, 18);
            lblPartner.TabIndex = 0;
            // 
            // lblEndpoint
            // 
            lblEndpoint.Location = new Point(12, 30);
            lblEndpoint.Name = "lblEndpoint";
            lblEndpoint.Size = new Size(596, 18);
            lblEndpoint.TabIndex = 1;
            // 
            // rdbRealtime
            // 
            rdbRealtime.AutoSize = true;
            rdbRealtime.Location = new Point(15, 56);
            rdbRealtime.Name = "rdbRealtime";
            rdbRealtime.Size = new Size(80, 17);
            rdbRealtime.TabIndex = 2;
            rdbRealtime.Text = "Real-time";
            rdbRealtime.UseVisualStyleBackColor = true;
            rdbRealtime.CheckedChanged += RdbTest_CheckedChanged;
            // 
            // rdbBatch
            // 
            rdbBatch.AutoSize = true;
            rdbBatch.Location = new Point(115, 56);
            rdbBatch.Name = "rdbBatch";
            rdbBatch.Size = new Size(60, 17);
            rdbBatch.TabIndex = 3;
            rdbBatch.Text = "Batch";
            rdbBatch.UseVisualStyleBackColor = true;
            rdbBatch.CheckedChanged += RdbTest_CheckedChanged;
            // 
            // lblType
            // 
            lblType.AutoSize = true;
            lblType.Location = new Point(210, 58);
            lblType.Name = "lblType";
            lblType.Size = new Size(66, 13);
            lblType.TabIndex = 4;
            lblType.Text = "Transaction:";
            // 
            // cmbType
            // 
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.Items.AddRange(new object[] { "270", "276", "278" });
            cmbType.Location = new Point(285, 54);
            cmbType.Name = "cmbType";
            cmbType.Size = new Size(70, 21);
            cmbType.TabIndex = 5;
            // 
            // btnOpenFile
            // 
            btnOpenFile.Location = new Point(488, 50);
            btnOpenFile.Name = "btnOpenFile";
            btnOpenFile.Size = new Size(120, 28);
            btnOpenFile.TabIndex = 6;
            btnOpenFile.Text = "Open Test File...";
            btnOpenFile.UseVisualStyleBackColor = true;
            btnOpenFile.Click += BtnOpenFile_Click;
            // 
            // lblRequest
            // 
            lblRequest.AutoSize = true;
            lblRequest.Location = new Point(12, 86);
            lblRequest.Name = "lblRequest";
            lblRequest.Size = new Size(220, 13);
            lblRequest.TabIndex = 7;
            lblRequest.Text = "Request (open a test file or paste the X12):";
            // 
            // txtRequest
            // 
            txtRequest.Font = new Font("Courier New", 8.25F);
            txtRequest.Location = new Point(12, 104);
            txtRequest.Multiline = true;
            txtRequest.Name = "txtRequest";
            txtRequest.ScrollBars = ScrollBars.Vertical;
            txtRequest.Size = new Size(596, 130);
            txtRequest.TabIndex = 8;
            // 
            // btnSend
            // 
            btnSend.Location = new Point(12, 242);
            btnSend.Name = "btnSend";
            btnSend.Size = new Size(100, 28);
            btnSend.TabIndex = 9;
            btnSend.Text = "Send";
            btnSend.UseVisualStyleBackColor = true;
            btnSend.Click += BtnSend_Click;
            // 
            // lblResponse
            // 
            lblResponse.AutoSize = true;
            lblResponse.Location = new Point(12, 278);
            lblResponse.Name = "lblResponse";
            lblResponse.Size = new Size(58, 13);
            lblResponse.TabIndex = 10;
            lblResponse.Text = "Response:";
            // 
            // txtResponse
            // 
            txtResponse.BackColor = SystemColors.Window;
            txtResponse.Font = new Font("Courier New", 8.25F);
            txtResponse.Location = new Point(12, 296);
            txtResponse.Multiline = true;
            txtResponse.Name = "txtResponse";
            txtResponse.ReadOnly = true;
            txtResponse.ScrollBars = ScrollBars.Vertical;
            txtResponse.Size = new Size(596, 150);
            txtResponse.TabIndex = 11;
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(518, 454);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(90, 28);
            btnClose.TabIndex = 12;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // TestingInterface
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = btnClose;
            ClientSize = new Size(620, 492);
            Controls.Add(lblPartner);
            Controls.Add(lblEndpoint);
            Controls.Add(rdbRealtime);
            Controls.Add(rdbBatch);
            Controls.Add(lblType);
            Controls.Add(cmbType);
            Controls.Add(btnOpenFile);
            Controls.Add(lblRequest);
            Controls.Add(txtRequest);
            Controls.Add(btnSend);
            Controls.Add(lblResponse);
            Controls.Add(txtResponse);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TestingInterface";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "CORE Connection Test";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
