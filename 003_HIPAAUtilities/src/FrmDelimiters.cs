/*
 * A dialog for choosing the element, subelement and repetition separators and the segment
 * terminator, plus static helpers that other code uses to read them. Each combo offers the same
 * fixed list of characters. Values load from registry names such as ElementSeparator and fall back
 * to "*", ":", "^" and "~". Save validates all four values and writes them back, and the Save
 * button stays enabled only while there are unsaved changes. GetDelimiters reads the registry
 * again on every call, and CheckDelimitersInTextBoxes searches a control tree for text that
 * contains any current delimiter.
 */
namespace HIPAAUtilities
{

  using System;
  using System.Windows.Forms;

  using HIPAABase;
  using HIPAABase.Messages;
  using HipaaCustomControls;

  public partial class FrmDelimiters : Form
  {
    private readonly string _helpPath;
    private readonly RegistryUtil _reg;

    #region DefaultValues

    private static string _defES = "*";
    private static string _defSS = ":";
    private static string _defRS = "^";
    private static string _defST = "~";

    #endregion
    /// <summary>
    /// A write-only flag that enables or disables the Save button; nothing reads it back.
    /// </summary>
    private bool _dirty
    {
      set => btnSave.Enabled = value;
    }

    public FrmDelimiters(string helpPath = "delimiter_setup.htm")
    {
      _helpPath = helpPath;
      InitializeComponent();

      _reg = RegistryUtil.GetRegistryWrapper();

      // The combos are filled before the values load so a stored value can match a list item. The
      // flag is cleared last because setting Text can raise SelectedIndexChanged, which marks the
      // form dirty.
      FillCmb();
      GetSavedOrDefaultValues();

      _dirty = false;
    }

    private void FillCmb()
    {
      var list = new object[]
        {
                    "*",
                    "+",
                    ")",
                    "(",
                      "&",
                      "!",
                      "=",
                      "?",
                      ";",
                      ":",
                      "|",
                      "/",
                      "\\",
                      ".",
                      "-",
                      ",",
                      "_",
                    "]",
                    "[",
                    "~",
                    "%",
                    "$",
                    "#",
                    ">",
                    "<",
                    "{",
                    "}",
                    "^"
        };

      cmbES.Items.AddRange(list);
      cmbSS.Items.AddRange(list);
      cmbRS.Items.AddRange(list);
      cmbST.Items.AddRange(list);
    }

    private void GetSavedOrDefaultValues()
    {
      GetComboValue(cmbES, "ElementSeparator", _defES);
      GetComboValue(cmbSS, "SubelementSeparator", _defSS);
      GetComboValue(cmbRS, "RepetitionSeparator", _defRS);
      GetComboValue(cmbST, "SegmentTerminator", _defST);
    }

    private void GetComboValue(ComboBox cmb, string valueInReg, string defaultValue)
    {
      cmb.Text = GetDelimiter(_reg, valueInReg, defaultValue);
    }

    /// <summary>
    /// A null registry wrapper, or an empty or missing value, yields defaultValue.
    /// </summary>
    private static string GetDelimiter(RegistryUtil reg, string valueInReg, string defaultValue)
    {
      var delimitter = reg?.RegistryValue(valueInReg);
      if (string.IsNullOrEmpty(delimitter))
      {
        delimitter = defaultValue;
      }

      return delimitter;
    }

    private void BtnClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// CheckValues returns true when a value is bad, in which case nothing is written and the form
    /// stays dirty.
    /// </summary>
    private void BtnSave_Click(object sender, EventArgs e)
    {
      if (CheckValues())
      {
        return;
      }
      _reg["ElementSeparator"] = cmbES.Text;
      _reg["SubelementSeparator"] = cmbSS.Text;
      _reg["RepetitionSeparator"] = cmbRS.Text;
      _reg["SegmentTerminator"] = cmbST.Text;

      _dirty = false;
    }

    /// <summary>
    /// Checks the combos in display order and stops at the first bad one, so only one warning is
    /// shown.
    /// </summary>
    private bool CheckValues()
    {
      if (CheckCombo(cmbES, "Element Separator"))
      {
        return true;
      }

      if (CheckCombo(cmbSS, "Subelement Separator"))
      {
        return true;
      }

      if (CheckCombo(cmbRS, "Repetition Separator"))
      {
        return true;
      }
      if (CheckCombo(cmbST, "Segment Terminator"))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns true for a problem: empty text, or a SelectedIndex of -1, meaning no list item is
    /// selected. It also warns the user and focuses the combo.
    /// </summary>
    private static bool CheckCombo(ComboBox cmb, string name)
    {
      if (string.IsNullOrEmpty(cmb.Text))
      {
        HIPAAMessageBox.ShowWarning(name + " is empty!");
        cmb.Focus();

        return true;
      }
      if (cmb.SelectedIndex == -1)
      {
        HIPAAMessageBox.ShowWarning("Value " + cmb.Text + " is not allowed for " + name + "!");
        cmb.Focus();

        return true;
      }

      return false;
    }


    /// <summary>
    /// Puts the defaults only into the combos and does not save them. The form is marked dirty so
    /// the user must press Save to keep them.
    /// </summary>
    private void BtnRestore_Click(object sender, EventArgs e)
    {
      cmbES.Text = _defES;
      cmbSS.Text = _defSS;
      cmbRS.Text = _defRS;
      cmbST.Text = _defST;

      _dirty = true;
    }

    private void Cmb_SelectedIndexChanged(object sender, EventArgs e)
    {
      _dirty = true;
    }

    /// <summary>
    /// Each call reads the registry anew. ES and SS come through GetES and GetSS, which each open
    /// their own wrapper.
    /// </summary>
    public static void GetDelimiters(out string ES, out string SS, out string RS, out string ST)
    {
      var reg = RegistryUtil.GetRegistryWrapper();

      ES = GetES();
      SS = GetSS();
      RS = GetDelimiter(reg, "RepetitionSeparator", _defRS);
      ST = GetDelimiter(reg, "SegmentTerminator", _defST);
    }

    public static string GetSS()
    {
      RegistryUtil reg = RegistryUtil.GetRegistryWrapper();
      return GetDelimiter(reg, "SubelementSeparator", _defSS);
    }

    public static string GetES()
    {
      var reg = RegistryUtil.GetRegistryWrapper();
      return GetDelimiter(reg, "ElementSeparator", _defES);
    }

    /// <summary>
    /// Returns true at the first TextBox, MaskedTextBox or RichTextBox whose text contains any
    /// current delimiter, after revealing and focusing that control and warning the user. Other
    /// controls are searched depth-first through their children, and date pickers are skipped. An
    /// exception is shown in a message box and counts as no hit.
    /// </summary>
    public static bool CheckDelimitersInTextBoxes(Control cntrl)
    {
      GetDelimiters(out string es, out string ss, out string rs, out string ts);
      var delimiters = new[]
                         {
              Convert.ToChar(es),
              Convert.ToChar(ss),
              Convert.ToChar(rs),
              Convert.ToChar(ts)
            };

      try
      {
        if (cntrl is TextBox || cntrl is MaskedTextBox || cntrl is RichTextBox)
        {
          if (cntrl.Text.IndexOfAny(delimiters) > -1)
          {
            SelectParent(cntrl);
            HIPAAMessageBox.ShowWarning("The text contains illegal characters: " + Environment.NewLine + cntrl.Text);
            cntrl.Focus();

            return true;
          }
        }
        else
        {
          if (cntrl is DatePickerWithNull || cntrl is DateTimePicker)
          {
            return false;
          }

          foreach (Control c in cntrl.Controls)
          {
            if (CheckDelimitersInTextBoxes(c))
            {
              return true;
            }
          }
        }
      }
      catch (Exception ex)
      {
        HIPAAMessageBox.Show(ex.Message, "Check Delimiters in " + cntrl.Name, HIPAAMessageIcons.Error);
      }

      return false;
    }

    /// <summary>
    /// Recurses to the top first, so selection runs from the outermost container inward. A TabPage
    /// is also made the selected tab of its TabControl so the control inside it becomes visible.
    /// </summary>
    private static void SelectParent(Control cntrl)
    {
      if (cntrl.Parent == null)
      {
        return;
      }

      SelectParent(cntrl.Parent);
      if (cntrl.GetType() == typeof(TabPage))
      {
        var tabCntrl = cntrl.Parent as TabControl;
        tabCntrl?.SelectTab(cntrl as TabPage);
      }
      cntrl.Select();
    }

    private void BtnHelp_Click(object sender, EventArgs e)
    {
      ShowHelp();
    }

    private void FrmDelimiters_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      ShowHelp();
    }

    private void ShowHelp()
    {
      HelpBase.ShowHelp(this, _helpPath);
    }
  }
}
