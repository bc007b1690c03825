/*
 * Lets the user build a file-name pattern for each file type by dragging coded blocks from the
 * "available" panel into the file-name panel, then saving the pattern and extension into the two
 * dictionaries passed to the constructor, which the form updates in place. Each block's Tag holds
 * a short code, and a pattern is those codes joined by ":" in panel order, with an empty stored
 * pattern meaning "use DefaultFileName". Choosing a type in cmbFileType empties the file-name
 * panel and rebuilds it from the stored or default pattern. Every drag, close or extension edit
 * refreshes the example label through UpdateLblFileNameSample.
 */
namespace EDI_Exchange {
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Text;
  using System.Windows.Forms;
  using HipaaCustomControls;
  using EDI_Exchange.Classes;
  using EDI_Exchange.Classes.FileNames;
  using HIPAAUtilities;

  public partial class FrmFileNaming : Form {
    private readonly string _tpID;
    /// <summary>
    /// Slot the dragged block held in flowPnlAdd, so a rejected drop can put it back there; -1
    /// means it did not come from that panel.
    /// </summary>
    private int _posInAddPanel = -1;
    private Color _chosenBlockColor = SystemColors.ButtonHighlight;
    private Color _availableBlockColor = SystemColors.ButtonShadow;
    public FrmFileNaming(Dictionary<string,string> dictFileNames, Dictionary<string, string> dictFileExtensions, string tpID) {
      _tpID = tpID;
      DictFileExtensions = dictFileExtensions;
      DictFileNames = dictFileNames;
      InitializeComponent();
      // Must run before the first SelectedIndex assignment below, because that raises
      // CmbFileType_SelectedIndexChanged, which looks codes up in _dictAvailableBlocks.
      FillDictFileNameBlocks();
      foreach (Control control in flowPnlAdd.Controls) {
        if (control is ButtonWithClose btn) {
          AddHandlers(btn);
          btn.BackColor = _availableBlockColor;
          }
        }
      cmbFileType.Items.AddRange(dictFileNames.Keys.ToArray());
      if (dictFileNames.Count>0) {
        // Assigning the index raises SelectedIndexChanged, which fills the panels for the first
        // type; DictFileExtensions must hold every key of DictFileNames or that handler throws.
        cmbFileType.SelectedIndex = 0;
        }
      }

    public Dictionary<string, string> DictFileNames { get; private set; }
    public Dictionary<string, string> DictFileExtensions { get; private set; }
    private Dictionary<string,ButtonWithClose> _dictAvailableBlocks;
    public string ChosenBlocks;

    void FillDictFileNameBlocks() {
      _dictAvailableBlocks =
        new Dictionary<string, ButtonWithClose> {
        { "Y", btnYear },
        { "D", btnDate },
        { "T", btnTime },
        { "TF", btnTimeWithTicks },
        { "CID", btnCompID },
        { "CFID", btnCompFileID },
        { "TPID", btnTP_ID },
        { "EIN", btnCompEIN },
        { "TID", btnTransID },
        { "FV", btnFileVersion },
        { "FT", btnFileType },
        { "TT", btnTransType },
        { "OFN",btnOrigFileName}
        };
        // The Tag code is what GetFileNameFromControls writes into the pattern and what
        // CmbFileType_SelectedIndexChanged parses back.
        foreach (KeyValuePair<string, ButtonWithClose> pair in _dictAvailableBlocks) {
          pair.Value.Tag = pair.Key;
          }
      }
    private ButtonWithClose activeControl;
    private Point DragStart;
    private void AddHandlers(ButtonWithClose ctrl) {
      ctrl.MouseDown += Button1_MouseDown;
      ctrl.MouseMove += Button1_MouseMove;
      ctrl.MouseUp += Button1_MouseUp;
      ctrl.CloseClick += ButtonWithClose1_CloseClick;
      }
    private void Button1_MouseDown(object sender, MouseEventArgs e) {
      activeControl = sender as ButtonWithClose;
      if (activeControl == null) return;
      // The block is moved onto the form itself, at the same visible spot, so it can be dragged
      // across both panels and drawn above them by BringToFront.
      if (activeControl.Parent != this) {
        if (activeControl.Parent == flowPnlAdd) {
          _posInAddPanel = flowPnlAdd.Controls.GetChildIndex(activeControl);
          }
        // Taken before the parent changes, because Location is relative to the old parent.
        Point screen = LocationOnForm(activeControl);
        activeControl.Parent = this;
        activeControl.Location = screen;
        }
      activeControl.BringToFront();
      DragStart = new Point(e.X, e.Y);
      Cursor = Cursors.Hand;
      }
    /// <summary>
    /// Goes through screen coordinates to turn a parent-relative Location into form coordinates; a
    /// control not on a form keeps its own Location.
    /// </summary>
    private static Point LocationOnForm(Control control) {
      return control.FindForm()?.PointToClient(control.Parent.PointToScreen(control.Location)) ?? control.Location;
    }
    private void Button1_MouseUp(object sender, MouseEventArgs e) {
      if (activeControl != null) {
        if (!InsidePanel()) {
          activeControl.Parent = flowPnlAdd;
          if (_posInAddPanel>-1) {
            flowPnlAdd.Controls.SetChildIndex(activeControl,_posInAddPanel);
            }
          activeControl.EnableClose = false;
          activeControl.BackColor = _availableBlockColor;
          } else {
          // Must be computed before Controls.Add, while activeControl is still on the form and its
          // Location is in form coordinates like those from LocationOnForm.
          int posOverlapped = IndexOfOverlappedControl();
          activeControl.BackColor = _chosenBlockColor;
          flowPnlFileName.Controls.Add(activeControl);
          if (posOverlapped > -1) {
            // Without an overlapped block the drop is appended at the end of the pattern.
            flowPnlFileName.Controls.SetChildIndex(activeControl, posOverlapped);
            }
          if (activeControl != null) activeControl.EnableClose = true;
          btnRestore.Enabled = true;
          }
        }
      activeControl = null;
      Cursor = Cursors.Default;
      _posInAddPanel = -1;
      UpdateLblFileNameSample();
      }
    /// <summary>
    /// Returns the child index of the first file-name block whose horizontal span, widened by 10 px
    /// on each side, contains the dragged block's right edge and which shares vertical range with
    /// it, or -1. Example: dragged X=100, width 80, gives edge 180; a block at X=170, width 90,
    /// covers 160..270, so its index is returned and the dropped block takes that place.
    /// </summary>
    private int IndexOfOverlappedControl() {
      int res = -1;
      foreach (Control ctrl in flowPnlFileName.Controls) {
        Point pt = LocationOnForm(ctrl);
        if (pt.X > activeControl.Location.X + activeControl.Width) {
          if (pt.Y > activeControl.Location.Y + activeControl.Height) {
            continue;
            }
          }
        if (pt.X + ctrl.Width < activeControl.Location.X) {
          if (pt.Y + ctrl.Height > activeControl.Location.Y) {
            continue;
            }
          }
        int precision = 10;
        int xMiddle = activeControl.Location.X + activeControl.Width;
        if (xMiddle >= pt.X-precision && xMiddle <= pt.X +ctrl.Width + precision) {
          int yTop = activeControl.Location.Y;
          int yBottom = activeControl.Location.Y + activeControl.Height;
          if ((yTop >= pt.Y && yTop <= pt.Y + ctrl.Height) ||
              (yBottom >= pt.Y && yBottom <= pt.Y + ctrl.Height)) {
            res = flowPnlFileName.Controls.GetChildIndex(ctrl);
            break;
            }
          }
        }
      return res;
      }
    /// <summary>
    /// A drop counts only if the whole block lies in the file-name panel grown by 10 px on every
    /// side; with the designer layout that is (0,31) to (790,108) in form coordinates.
    /// </summary>
    private bool InsidePanel() {
      if (activeControl == null) {
        return false;
        }
      int precision = 10;
      Point panelLeftTop = new Point(flowPnlFileName.Location.X-precision,flowPnlFileName.Location.Y - precision);
      Point panelRightBottom = new Point(panelLeftTop.X + flowPnlFileName.Width + precision*2, panelLeftTop.Y + flowPnlFileName.Height + precision * 2);
      Point buttonLeftTop = activeControl.Location;
      Point buttonRightBottom = new Point(activeControl.Location.X + activeControl.Width, activeControl.Location.Y + activeControl.Height);
      return buttonLeftTop.X >= panelLeftTop.X &&  buttonLeftTop.Y >= panelLeftTop.Y  && 
             buttonRightBottom.X <= panelRightBottom.X && buttonRightBottom.Y <= panelRightBottom.Y;
      }
    private void Button1_MouseMove(object sender, MouseEventArgs e) {
      if (activeControl == null || activeControl != sender) return;
      // e.X is relative to the button, so the shift is the pointer's offset from the grab point:
      // grabbed at x=20, now at x=35, the block moves 15 px right. Math.Max keeps it from leaving
      // the top or left edge.
      activeControl.Left = Math.Max(0, e.X + (activeControl.Left - DragStart.X));
      activeControl.Top = Math.Max(0, e.Y + (activeControl.Top - DragStart.Y));
      }

    private void ButtonWithClose1_CloseClick(object sender, EventArgs e) {
      // The sender is the inner close button, whose parent is the block; the block goes to the end
      // of flowPnlAdd, not to its former slot.
      if (!(sender is Button btnClose)) return;
      if (!(btnClose.Parent is ButtonWithClose btn)) return;
      btn.Parent = flowPnlAdd;
      btn.EnableClose = false;
      btnRestore.Enabled = true;
      btn.BackColor = _availableBlockColor;
      UpdateLblFileNameSample();
      }

    private void Button1_Click(object sender, EventArgs e) {
      string fileName = GetFileNameFromControls();
      // A pattern equal to the default is stored as "", the value CmbFileType_SelectedIndexChanged
      // reads as "use default"; the form stays open after saving.
      DictFileNames[cmbFileType.Text] = fileName == DefaultFileName(cmbFileType.Text) ? "" : fileName;
      DictFileExtensions[cmbFileType.Text] = cboFileType.Text;
      }
    private string GetFileNameFromControls() {
      ChosenBlocks = "";
      StringBuilder nameBuilder=new StringBuilder();
      // Panel order is pattern order: blocks Y then D give "Y:D".
      foreach (Control ctrl in flowPnlFileName.Controls) {
        if (!(ctrl is ButtonWithClose)) continue;
        if (nameBuilder.Length==0) {
          nameBuilder.Append(ctrl.Tag);
          } else {
          nameBuilder.Append(":"+ctrl.Tag);
          }
        }
      return nameBuilder.ToString();
      }

    private void BtnClose_Click(object sender, EventArgs e) {
      Close();
      }

    private void CmbFileType_SelectedIndexChanged(object sender, EventArgs e) {
      // Copied first because setting Parent removes each control from flowPnlFileName.Controls
      // while it is being looped over.
      Control[] allControls = new Control[flowPnlFileName.Controls.Count];
      flowPnlFileName.Controls.CopyTo(allControls,0);
      foreach (Control ctrl in allControls) {
        if (!(ctrl is ButtonWithClose btn)) continue;
        btn.Parent = flowPnlAdd;
        btn.EnableClose = false;
        btn.BackColor = _availableBlockColor;
        }
      // A substring test, so any text found inside "TA1 999 277CA", such as "277", also shows the
      // block.
      btnOrigFileName.Visible = "TA1 999 277CA".Contains(cmbFileType.Text);
      string fileName = DictFileNames[cmbFileType.Text];
      if (string.IsNullOrEmpty(fileName)) {
        fileName = DefaultFileName(cmbFileType.Text);
        btnRestore.Enabled = false;
        } else {
        btnRestore.Enabled = true;
        }
      string fileSufix = DictFileExtensions[cmbFileType.Text];
      // The stored extension comes first and is selected; the type name and "edi" follow unless
      // already added. For an 837 with "" stored the items are "", "837", "edi".
      cboFileType.Items.Clear();
      cboFileType.Items.Add(fileSufix);
      if (fileSufix!= cmbFileType.Text) {
        cboFileType.Items.Add(cmbFileType.Text);
        }
      if (fileSufix != "edi") {
        cboFileType.Items.Add("edi");
        }
      cboFileType.SelectedIndex = 0;
      if (!String.IsNullOrEmpty(fileName)) {
        string[] fileNameBlocks = fileName.Split(new []{":"}, StringSplitOptions.RemoveEmptyEntries);
        if (fileNameBlocks.Length > 0) {
          foreach (string blk in fileNameBlocks) {
            // Codes with no matching block are skipped; the rest are added in pattern order.
            if (_dictAvailableBlocks.ContainsKey(blk)) {
              ButtonWithClose ctrl = _dictAvailableBlocks[blk];
              ctrl.EnableClose = true;
              ctrl.BackColor = _chosenBlockColor;
              flowPnlFileName.Controls.Add(ctrl);
              }
            }
          }
        }
      UpdateLblFileNameSample();
      }

    private void UpdateLblFileNameSample() {
      string fileType = cmbFileType.Text;
      string fileExt = cboFileType.Text;
      // cboFileType accepts at most 3 characters; an empty extension falls back to the file-type
      // name, as in the "" case above.
      if (fileExt=="") {
        fileExt = fileType;
        }
      string format = GetFileNameFromControls();
      // Fills the pattern with placeholder values and the current time so the label shows a sample
      // name; leading and trailing underscores are trimmed.
      string sampleName = CustomFileNaming.DefaultNameFor(_tpID,
          GetCompanyForFileName(),
          DateTime.Now,
          "5010",
          fileType,
          "TransactionID",
          "OrigFileName", fileType,
          format).Trim('_');
      lblFileNameSample.Text = sampleName + "." + fileExt;
      }

    private CompanySetup GetCompanyForFileName() {
      // Reads the company settings from the registry on every sample refresh.
      CompanySetup.ReadCompany(RegistryUtil.GetRegistryWrapper(), LogExchange.Instance, out var company);
      return company;
      }
    private static string DefaultFileName(string fileType) {
      // Substring tests checked in order, so "277CA" takes the first pattern, "999" and "TA1" take
      // the second, and any unmatched type gets "".
      if ("270 271 276 277 278 834 835 820 277CA".Contains(fileType)) return "CFID:D:T:FT:FV:TPID";
      if ("999 TA1".Contains(fileType)) return "FT:OFN";
      if (fileType == "837") return "CFID:D:T:FT:TT:FV:TPID";
      return "";
      }
    private void BtnRestore_Click(object sender, EventArgs e) {
      DictFileExtensions[cmbFileType.Text] = "";
      DictFileNames[cmbFileType.Text] = "";
      // With both entries now "", the reload shows the default pattern, selects the "" extension
      // and disables btnRestore.
      CmbFileType_SelectedIndexChanged(sender, e);
      }

    private void CboFileType_TextChanged(object sender, EventArgs e) {
      UpdateLblFileNameSample();
      }
    }
  }
