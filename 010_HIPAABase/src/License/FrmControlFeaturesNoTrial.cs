/*
 * Shows a license dialog with the product name, current key, validation icon, machine volume ID
 * and license count. Its buttons enter a key, email a license request or surrender the license.
 * The constructor builds the controls, and UpdateInfo then resizes and fills them from the
 * ProgramLicense and its LicenseValidator. EnableControls runs again after a key is entered or
 * released, so the display follows the changed license. Surrendering asks the validator to release
 * the key and removes local keys when the reply confirms it. A hover menu on the Volume ID label
 * copies the ID to the clipboard and, when the copy fails, uses user32 calls to name the window
 * holding the clipboard.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace HIPAABase.License
{
  internal class FrmControlFeaturesNoTrial : Form
  {
    private readonly ProgramLicense _license;
    private readonly string _helpPath;
    private readonly ProgramFeatures _features;
    private readonly Font _fontSelected;
    private readonly Font _fontUnselected;
    private IContainer components;
    private Button btnRequest;
    private Button btnSave;
    private Button btnClose;
    private Label lblTrial;
    private Button btnLicenceKey;
    private Label lblProduct;
    private Panel pnlButtons;
    private Label lblRegNum;
    private Label lblVolumeID;
    private ContextMenuStrip contextVolumeID;
    private ToolStripMenuItem copyToolStripMenuItem;
    private Label lblLicenseCount;
    private Button btnReleaseLicense;
    private ImageList imgLstVerif;
    private PictureBox pctMain;
    private ToolTip toolTip1;
    /// <summary>
    /// Last mouse position over the Volume ID label in screen coordinates, used to place the hover
    /// menu. It stays (0,0) until the mouse first moves over the label.
    /// </summary>
    private Point p = new Point(0, 0);

    /// <summary>
    /// These user32 imports let GetText read the title of the window that has the clipboard open.
    /// </summary>
    [DllImport ("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    [return: MarshalAs (UnmanagedType.I4)]
    private static extern int GetWindowTextLength(IntPtr hWnd);

    [DllImport ("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    [return: MarshalAs (UnmanagedType.I4)]
    private static extern int GetWindowText(
      IntPtr hWnd,
      StringBuilder lpString,
      [MarshalAs (UnmanagedType.I4)] int nMaxCount);

    [DllImport ("user32.dll", EntryPoint = "GetOpenClipboardWindow")]
    private static extern IntPtr GetOpenClipboardWindow();
    public FrmControlFeaturesNoTrial(ProgramLicense license, string helpPath)
    {
      this._license = license;
      this._features = license.Features;
      // The controls must exist before UpdateInfo fills them, so InitializeComponent runs first.
      // An empty help path hides the caption's help button.
      this.InitializeComponent ();
      this._helpPath = helpPath;
      if (string.IsNullOrEmpty (helpPath))
        this.HelpButton = false;
      this._fontSelected = new Font ("Microsoft Sans Serif", 9.75f, FontStyle.Bold);
      this._fontUnselected = new Font ("Microsoft Sans Serif", 9.75f);
      this.UpdateInfo ();
    }

    

    private void UpdateInfo()
    {
      this.lblProduct.Text = this._license.Details.ProductName;
      // Each enabled flag converts to 1, so num is 7 minus how many of the ten flags are on. For
      // example, three enabled gives 4 and the form shrinks by 4 * 34 = 136 pixels. None enabled
      // gives 7 and a fixed 175. Seven or more gives zero or less, and there is no resize.
      int num = 7 - Convert.ToInt32 (this._features.CreateImages) - Convert.ToInt32 (this._features.CreateFiles) - Convert.ToInt32 (this._features.RealTimeClient) - Convert.ToInt32 (this._features.Database) - Convert.ToInt32 (this._features.HIPAAClaimEntry) - Convert.ToInt32 (this._features.Create277CA) - Convert.ToInt32 (this._features.Adjudication) - Convert.ToInt32 (this._features.CreateRequestsFrom837) - Convert.ToInt32 (this._features.ExcelExport) - Convert.ToInt32 (this._features.ExcelImport);
      if (num == 7)
        this.ResizeControlFeatures (175);
      else if (num > 0)
        this.ResizeControlFeatures (num * 34);
      this.lblVolumeID.Text = LicenseValidator.GetMachineID();
      SetLicenseCount(lblLicenseCount, _license.Lv);
      this.EnableControls ();
    }

    private static void SetLicenseCount(Label lbl, LicenseValidator lv)
    {
      // A missing validator leaves the label blank instead of showing a count.
      lbl.Text = lv != null ? "License Count: " + lv.NumberOfLicenses.ToString () : "";
    }

   
    private void ResizeControlFeatures(int heightToRemove)
    {
      this.pnlButtons.Location = new Point (this.pnlButtons.Location.X, this.pnlButtons.Location.Y - heightToRemove);
      this.lblLicenseCount.Location = new Point (this.lblLicenseCount.Location.X, this.lblLicenseCount.Location.X - heightToRemove);
      // The panel and the form lose the same number of pixels, so the space below the panel is
      // unchanged.
      this.Size = new Size (this.Width, this.Height - heightToRemove);
    }

    private void EnableControls()
    {
      // Reruns after a key is entered or released, so every value here is read fresh from
      // _license. It also disables Save, and the closing prompt depends on that.
      lblTrial.Text = this._license.GetKey();
      ShowValidation(this._license.Lv, this.pctMain);
      if (this._license.IsTrial)
        this.btnRequest.Text = "Request Trial License";
      if (!this._features.CreateFiles)
        this.CheckRealTimeClient ();
      this.CheckEdiExchange ();
      this.btnSave.Enabled = false;
      FrmControlFeaturesNoTrial.EnableRequest ();
    }

    private void ShowValidation(LicenseValidator lv, PictureBox pct)
    {
      string strImage;
      string text;
      string description;
      // strImage is a key into imgLstVerif, whose keys InitializeComponent sets as no, yes,
      // yes_notActivated and trial. The tooltip uses description and falls back to text when
      // description is empty.
      if (!ProgramLicense.ShowValidationImage (lv, out strImage, out text, out description))
      {
        pct.Visible = false;
      }
      else
      {
        pct.Visible = true;
        pct.Image = this.imgLstVerif.Images[strImage];
        this.toolTip1.SetToolTip (pct, string.IsNullOrEmpty (description) ? text : description);
      }
    }

    private void CheckRealTimeClient()
    {
      bool realTimeClient = this._features.RealTimeClient;
    }

    private void CheckEdiExchange()
    {
      bool ediExchange = this._features.EDIExchange;
    }

    private void BtnSave_Click(object sender, EventArgs e)
    {
      try
      {
        this.btnSave.Enabled = false;
      }
      catch (Exception ex)
      {
        MessageBox.Show (string.Format ("{0}{2}{2}Error occurs:{2}{1}", ex.Message, ex.StackTrace, Environment.NewLine), ex.GetType ().ToString ());
      }
    }

    private static void EnableRequest ()
    {
    }

    private void BtnRequest_Click(object sender, EventArgs e)
    {
      try
      {
        Process process = new Process();
        // A trial asks for an extension and an evaluation for a subscription; any other license
        // asks for a plain license.
        string str = this._license.IsTrial ? "Request for Trial License Extension" :
          (!this._license.IsEvaluation ? "Request for License" : "Request for Subscription");
        string str2 = "";
        // The current key is included only when a computer key exists and differs from the trial
        // key. It is prefixed with Trial or Subscription in those states.
        if (this._license.ComputerKey != null && this._license.ComputerKey != this._license.Details.TrialKey)
          str2 = (this._license.IsTrial ? "Trial " : (this._license.IsEvaluation ? "Subscription " : "")) + "Key: " + this._license.ComputerKey;
        string machineId = LicenseValidator.GetMachineID();
        // %0A is a URL-encoded line feed and gives the mail body its line breaks.
        string str1 = str + "%0A%0AProduct: " + Application.ProductName + "%0AVolume ID: " + machineId;
        string str3 = str1 + "%0A%0ACurrent Key:%0A" + str2 + "%0A%0AActivation Key:%0A" + this._license.ActivationKey;
        string str4 = "mailto:info@IxreNix.example?subject=[" + Application.ProductName + "][" + machineId + "]: " + str + "&body=" + str3;
        // Starting a process on a mailto: URI passes it to the shell, which opens the default mail
        // client with subject and body filled in. Any failure is shown in a message box.
        process.StartInfo.FileName = str4;
        process.Start ();
      }
      catch (Exception ex)
      {
        MessageBox.Show (ex.Message, ex.GetType ().ToString ());
      }
    }

    [UIPermission(SecurityAction.Demand, Clipboard = UIPermissionClipboard.AllClipboard)]
    private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        if (string.IsNullOrEmpty (this.lblVolumeID.Text))
          return;
        // With copy set to false the text is not kept after the application exits. The call
        // retries 5 times, 200 ms apart, while the clipboard is busy.
        Clipboard.SetDataObject (this.lblVolumeID.Text, false, 5, 200);
      }
      catch (ExternalException ex)
      {
        try
        {
          // ExternalException means the clipboard could not be opened. The title of the window
          // holding it is shown, nothing is shown when no window holds it, and any error in this
          // lookup is swallowed.
          IntPtr openClipboardWindow = GetOpenClipboardWindow();
          if (openClipboardWindow != IntPtr.Zero)
            MessageBox.Show ("The Clipboard could not be cleared." + Environment.NewLine + "Clipboard is being used by another process. Name of process:" + FrmControlFeaturesNoTrial.GetText (openClipboardWindow), ex.GetType ().ToString ());
        }
        catch
        {
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show (ex.Message, ex.GetType ().ToString ());
      }
    }

    public static string GetText(IntPtr hWnd)
    {
      // GetWindowTextLength excludes the terminating null, so the buffer gets one extra character.
      StringBuilder lpString = new StringBuilder (FrmControlFeaturesNoTrial.GetWindowTextLength (hWnd) + 1);
      FrmControlFeaturesNoTrial.GetWindowText (hWnd, lpString, lpString.Capacity);
      return lpString.ToString ();
    }

    private void FrmControlFeatures_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The close goes ahead and both fonts are disposed unless Save is enabled and the user
      // declines. A cancelled close keeps the fonts for the form that stays open.
      if (this.btnSave.Enabled && MessageBox.Show ("You have not saved your changes. Are you sure?", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
      {
        e.Cancel = true;
      }
      else
      {
        this._fontSelected.Dispose ();
        this._fontUnselected.Dispose ();
      }
    }

    private void FrmControlFeatures_HelpRequested(object sender, HelpEventArgs hlpevent) => this.ShowHelp ();

    private void ShowHelp() => HelpBase.ShowHelp(this, this._helpPath);

    private void BtnLicenceKey_Click(object sender, EventArgs e)
    {
      try
      {
        this._license.ShowFrmLicense();
        EnableControls();
      }
      catch (Exception ex)
      {
        MessageBox.Show (ex.Message + Environment.NewLine + Environment.NewLine + "Error occurs:" + Environment.NewLine + ex.StackTrace, ex.GetType ().ToString ());
      }
    }

    private void LblVolumeID_MouseHover(object sender, EventArgs e)
    {
      // Shows the Copy menu at the last tracked mouse point, not at the label's own position.
      this.contextVolumeID.Show (this.p);
      this.contextVolumeID.Focus ();
    }

    private void LblVolumeID_MouseMove(object sender, MouseEventArgs e)
    {
      Point screen = this.lblVolumeID.PointToScreen (e.Location);
      this.p = screen;
    }

    private void ContextVolumeID_MouseLeave(object sender, EventArgs e) => this.contextVolumeID.Hide ();

    private void BtnReleaseLicense_Click(object sender, EventArgs e)
    {
      try
      {
        if (MessageBox.Show ("Are you sure you want to surrender license on this computer?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
          return;
        // Releases first, then revalidates so the validator reflects the removed keys, and then
        // refreshes the controls from that state.
        ReleaseKeys(this._license.Lv);
        this._license.Lv.ValidateLicenseAtStartup (true);
        this.EnableControls ();
      }
      catch (Exception ex)
      {
        ExceptionUtil.MessageBoxWithException (ex);
      }
    }

    private static void ReleaseKeys(LicenseValidator lv)
    {
      // Without an activation key there is no server call. A computer key outside evaluation is
      // deleted locally and the license model released; otherwise only a message is shown.
      if (string.IsNullOrEmpty (lv.ActivationKey))
      {
        if (!string.IsNullOrEmpty (lv.ComputerKey) && !lv.IsEvaluation)
        {
          lv.DeleteAllKeys ();
          lv.Details.ReleaseLicenseModel ();
        }
        else
          MessageBox.Show ("No activation key");
      }
      else
      {
        // With an activation key the validator's release request returns XML, and its text is
        // shown unchanged.
        string s = lv.ReleaseKey();
        if (string.IsNullOrWhiteSpace (s))
        {
          MessageBox.Show ("No response from server");
        }
        else
        {
          XmlDocument doc = new XmlDocument();
          // A null resolver stops LoadXml from fetching external DTDs or entities that the reply
          // references.
          doc.XmlResolver = null;
          doc.LoadXml (s);
          MessageBox.Show (doc.InnerText);
          // Local keys are deleted only when the reply reports the release, but the license model
          // is released for any non-empty reply.
          if (doc.InnerText.Contains ("has been released"))
            lv.DeleteAllKeys ();
          lv.Details.ReleaseLicenseModel ();
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose ();
      base.Dispose (disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container ();
      ComponentResourceManager resources = new ComponentResourceManager (typeof (FrmControlFeaturesNoTrial));
      this.btnRequest = new Button ();
      this.btnSave = new Button ();
      this.btnClose = new Button ();
      this.lblTrial = new Label ();
      this.btnLicenceKey = new Button ();
      this.lblProduct = new Label ();
      this.pnlButtons = new Panel ();
      this.lblVolumeID = new Label ();
      this.contextVolumeID = new ContextMenuStrip (this.components);
      this.copyToolStripMenuItem = new ToolStripMenuItem ();
      this.lblRegNum = new Label ();
      this.lblLicenseCount = new Label ();
      this.btnReleaseLicense = new Button ();
      this.imgLstVerif = new ImageList (this.components);
      this.pctMain = new PictureBox ();
      this.toolTip1 = new ToolTip (this.components);
      this.pnlButtons.SuspendLayout ();
      this.contextVolumeID.SuspendLayout ();
      ((ISupportInitialize) this.pctMain).BeginInit ();
      this.SuspendLayout ();
      this.btnRequest.Font = new Font ("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.btnRequest.Location = new Point (476, 59);
      this.btnRequest.Name = "btnRequest";
      this.btnRequest.Size = new Size (143, 23);
      this.btnRequest.TabIndex = 4;
      this.btnRequest.Text = "Request License";
      this.btnRequest.UseVisualStyleBackColor = true;
      this.btnRequest.Click += new EventHandler (this.BtnRequest_Click);
      this.btnSave.Font = new Font ("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204);
      this.btnSave.Location = new Point (0, 4);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new Size (93, 25);
      this.btnSave.TabIndex = 2;
      this.btnSave.Text = "Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new EventHandler (this.BtnSave_Click);
      this.btnClose.DialogResult = DialogResult.Cancel;
      this.btnClose.Font = new Font ("Arial", 9.75f, FontStyle.Bold);
      this.btnClose.Location = new Point (517, 4);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new Size (90, 25);
      this.btnClose.TabIndex = 3;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.lblTrial.AutoSize = true;
      this.lblTrial.Font = new Font ("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
      this.lblTrial.ForeColor = Color.Maroon;
      this.lblTrial.Location = new Point (12, 35);
      this.lblTrial.Name = "lblTrial";
      this.lblTrial.Size = new Size (117, 16);
      this.lblTrial.TabIndex = 1;
      this.lblTrial.Text = "Evaluation version";
      this.btnLicenceKey.Font = new Font ("Arial", 9f);
      this.btnLicenceKey.Location = new Point (476, 33);
      this.btnLicenceKey.Name = "btnLicenceKey";
      this.btnLicenceKey.Size = new Size (143, 23);
      this.btnLicenceKey.TabIndex = 5;
      this.btnLicenceKey.Text = "Enter License Key";
      this.btnLicenceKey.UseVisualStyleBackColor = true;
      this.btnLicenceKey.Click += new EventHandler (this.BtnLicenceKey_Click);
      this.lblProduct.AutoSize = true;
      this.lblProduct.Font = new Font ("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 204);
      this.lblProduct.Location = new Point (12, 9);
      this.lblProduct.Name = "lblProduct";
      this.lblProduct.Size = new Size (67, 18);
      this.lblProduct.TabIndex = 8;
      this.lblProduct.Text = "Product";
      this.pnlButtons.Controls.Add (this.lblVolumeID);
      this.pnlButtons.Controls.Add (this.lblRegNum);
      this.pnlButtons.Controls.Add (this.btnClose);
      this.pnlButtons.Controls.Add (this.lblLicenseCount);
      this.pnlButtons.Controls.Add (this.btnSave);
      this.pnlButtons.Location = new Point (12, 88);
      this.pnlButtons.Name = "pnlButtons";
      this.pnlButtons.Size = new Size (608, 32);
      this.pnlButtons.TabIndex = 11;
      this.lblVolumeID.AutoSize = true;
      this.lblVolumeID.ContextMenuStrip = this.contextVolumeID;
      this.lblVolumeID.Font = new Font ("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
      this.lblVolumeID.Location = new Point (221, 7);
      this.lblVolumeID.Name = "lblVolumeID";
      this.lblVolumeID.Size = new Size (69, 16);
      this.lblVolumeID.TabIndex = 13;
      this.lblVolumeID.Text = "Volume ID";
      this.lblVolumeID.MouseHover += new EventHandler (this.LblVolumeID_MouseHover);
      this.lblVolumeID.MouseMove += new MouseEventHandler (this.LblVolumeID_MouseMove);
      this.contextVolumeID.ImageScalingSize = new Size (20, 20);
      this.contextVolumeID.Items.AddRange (new ToolStripItem[] { this.copyToolStripMenuItem });
      this.contextVolumeID.Name = "contextVolumeID";
      this.contextVolumeID.ShowItemToolTips = false;
      this.contextVolumeID.Size = new Size (103, 26);
      this.contextVolumeID.MouseLeave += new EventHandler (this.ContextVolumeID_MouseLeave);
      this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
      this.copyToolStripMenuItem.Size = new Size (102, 22);
      this.copyToolStripMenuItem.Text = "Copy";
      this.copyToolStripMenuItem.Click += new EventHandler (this.CopyToolStripMenuItem_Click);
      this.lblRegNum.AutoSize = true;
      this.lblRegNum.Location = new Point (109, 10);
      this.lblRegNum.Name = "lblRegNum";
      this.lblRegNum.Size = new Size (106, 13);
      this.lblRegNum.TabIndex = 12;
      this.lblRegNum.Text = "Registration Number:";
      this.lblLicenseCount.AutoSize = true;
      this.lblLicenseCount.Location = new Point (410, 10);
      this.lblLicenseCount.Name = "lblLicenseCount";
      this.lblLicenseCount.Size = new Size (78, 13);
      this.lblLicenseCount.TabIndex = 14;
      this.lblLicenseCount.Text = "License Count:";
      this.btnReleaseLicense.Font = new Font ("Arial", 9f);
      this.btnReleaseLicense.Location = new Point (476, 7);
      this.btnReleaseLicense.Name = "btnReleaseLicense";
      this.btnReleaseLicense.Size = new Size (143, 23);
      this.btnReleaseLicense.TabIndex = 15;
      this.btnReleaseLicense.Text = "Surrender License";
      this.btnReleaseLicense.UseVisualStyleBackColor = true;
      this.btnReleaseLicense.Click += new EventHandler (this.BtnReleaseLicense_Click);
      this.imgLstVerif.ImageStream = (ImageListStreamer) resources.GetObject ("imgLstVerif.ImageStream");
      this.imgLstVerif.TransparentColor = Color.Transparent;
      this.imgLstVerif.Images.SetKeyName (0, "no");
      this.imgLstVerif.Images.SetKeyName (1, "yes");
      this.imgLstVerif.Images.SetKeyName (2, "yes_notActivated");
      this.imgLstVerif.Images.SetKeyName (3, "trial");
      this.pctMain.BackgroundImageLayout = ImageLayout.Zoom;
      this.pctMain.Location = new Point (447, 32);
      this.pctMain.Margin = new Padding (2);
      this.pctMain.Name = "pctMain";
      this.pctMain.Size = new Size (19, 19);
      this.pctMain.SizeMode = PictureBoxSizeMode.Zoom;
      this.pctMain.TabIndex = 16;
      this.pctMain.TabStop = false;
      this.AutoScaleDimensions = new SizeF (96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.AutoSize = true;
      this.ClientSize = new Size (631, 133);
      this.Controls.Add (this.pctMain);
      this.Controls.Add (this.btnReleaseLicense);
      this.Controls.Add (this.pnlButtons);
      this.Controls.Add (this.lblProduct);
      this.Controls.Add (this.btnLicenceKey);
      this.Controls.Add (this.btnRequest);
      this.Controls.Add (this.lblTrial);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmControlFeaturesNoTrial";
      this.ShowIcon = false;
      this.Text = "Features and Licenses";
      this.FormClosing += new FormClosingEventHandler (this.FrmControlFeatures_FormClosing);
      this.HelpRequested += new HelpEventHandler (this.FrmControlFeatures_HelpRequested);
      this.pnlButtons.ResumeLayout (false);
      this.pnlButtons.PerformLayout ();
      this.contextVolumeID.ResumeLayout (false);
      ((ISupportInitialize) this.pctMain).EndInit ();
      this.ResumeLayout (false);
      this.PerformLayout ();
    }
  }
}
