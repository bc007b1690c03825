/*
 * Shows one feature row: a bold name label, an On/Off radio pair and a request checkbox docked on
 * the right, all inside an inner panel. Callers mark the feature licensed by setting Checked. That
 * ticks and relabels the checkbox, enables both radios and selects one. NotLicensedFeature marks
 * it unlicensed by clearing and disabling both radios. Each On/Off change ends in SelectRb, which
 * bolds the selected radio with the two shared fonts and raises FeatureIsOnChanged.
 * FeatureIsLicensed and the checkbox together decide FeatureIsRequested, and a licensed feature's
 * checkbox cannot be unticked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HIPAABase.License
{
    /// <summary>
    /// controls on FrmControlFeatures
    /// </summary>
  [ToolboxBitmap(typeof(Panel))]
  public class CtrlFeaturePanel : UserControl
  {
    /// <summary>
    /// SelectRb swaps these bold and regular fonts between the two radios. They are built after
    /// InitializeComponent, so the fonts set there stay on the radios until the first selection.
    /// </summary>
    private readonly Font _fontSelected;
        private readonly Font _fontUnselected;
    private IContainer components;
    private Panel panel2;
    private CheckBox chkRequest;
    private RadioButton rbOff;
    private Label lblFeatureName;
    private RadioButton rbOn;

        /// <summary>
        /// Creates an instance of CtrlFeaturePanel
        /// </summary>
        public CtrlFeaturePanel()
    {
      InitializeComponent ();
      this._fontSelected = new Font ("Microsoft Sans Serif", 9.75f, FontStyle.Bold);
      this._fontUnselected = new Font ("Microsoft Sans Serif", 9.75f);
    }

    /// <summary>
    /// This event fires when the On/Off selection changes
    /// </summary>
    [Browsable (true)]
    public event EventHandler FeatureIsOnChanged;

    /// <summary>
    /// Determines if this function is enabled by license
    /// </summary>
    public bool FeatureIsLicensed { get; private set; }

    /// <summary>
    /// Checks if this function was selected for request
    /// </summary>
    public bool FeatureIsRequested => this.chkRequest.Checked && !this.FeatureIsLicensed;

    /// <summary>
    /// Sets checked state
    /// </summary>
    public bool Checked
    {
      // Reads rbOff only, so this is true whenever Off is not selected, including when neither
      // radio is selected.
      get => !this.rbOff.Checked;
      set => this.CheckFeature (value);
    }

    /// <summary>
    /// Sets panel header
    /// </summary>
    [Category ("Appearance")]
    [Description ("The text displayed by the control.")]
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
    [Browsable (true)]
    [EditorBrowsable (EditorBrowsableState.Always)]
    [Bindable (true)]
    public override string Text
    {
      get => base.Text;
      set
      {
        // The label inside the panel is what shows on screen. base.Text is set too, so the Text
        // property reads back the same value.
        this.lblFeatureName.Text = value;
        base.Text = value;
      }
    }

    /// <summary>
    /// Gets panel margin
    /// </summary>
    [DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
    [Browsable (true)]
    [EditorBrowsable (EditorBrowsableState.Always)]
    [Bindable (true)]
    public new Padding Margin
    {
      // Hides the base Margin and forwards it to the inner panel. The this.Margin assignment in
      // InitializeComponent resolves to this member, so it also lands on the panel.
      get => this.panel2.Margin;
      set => this.panel2.Margin = value;
    }

    /// <summary>
    /// Leaves function names but disables all radio buttons
    /// </summary>
    public void NotLicensedFeature()
    {
      // Licensed state and checkbox text change only when the checkbox exists. The radios are
      // cleared, greyed and set to the regular font in every case.
      if (this.chkRequest != null)
      {
        this.FeatureIsLicensed = false;
        this.chkRequest.Text = "Add to License Request";
      }
      this.rbOn.Checked = false;
      this.rbOn.Enabled = false;
      this.rbOn.Font = this._fontUnselected;
      this.rbOff.Checked = false;
      this.rbOff.Enabled = false;
      this.rbOff.Font = this._fontUnselected;
    }

    /// <summary>
    /// Disables "On" button. Sets off to True.
    /// </summary>
    public void DisableFeature()
    {
      // Selecting Off here unchecks On if it was set. That fires rbOn_CheckedChanged and so
      // SelectRb, which updates the fonts and raises FeatureIsOnChanged.
      this.rbOff.Checked = true;
      this.rbOff.Text = "Off (No EDI Exchange)";
      this.rbOn.Enabled = false;
    }
    /// <summary>
    /// Re-enables "On" button without selecting it.
    /// </summary>
    public void EnableFeature()
    {
      // Only the Off label and the On button are restored. The current selection is kept, so a
      // feature forced Off by DisableFeature stays Off until changed.
      this.rbOff.Text = "Off";
      this.rbOn.Enabled = true;
    }

    /// <summary>
    /// Sets the function to Off or On.
    /// </summary>
    private void CheckFeature(bool isOn)
    {
      // Setting Checked marks the feature licensed whatever value is set. FeatureIsLicensed is set
      // before the checkbox is ticked, so the CheckedChanged handler that ticking triggers sees a
      // licensed, ticked box and leaves it alone.
      if (this.chkRequest != null)
      {
        this.FeatureIsLicensed = true;
        this.chkRequest.Checked = true;
        this.chkRequest.Text = "Licensed";
      }
      this.rbOn.Enabled = true;
      this.rbOff.Enabled = true;
      if (isOn)
        this.rbOn.Checked = true;
      else
        this.rbOff.Checked = true;
      // Called directly because selecting a radio that is already selected raises no
      // CheckedChanged. When the selection does change, rbOn_CheckedChanged has already run
      // SelectRb once.
      this.SelectRb ();
    }

    /// <summary>
    /// Prevent un checking enabled feature.
    /// </summary>
    /// <returns>True - leave unchecked</returns>
    private bool ChkRequestChanged()
    {
      // An unlicensed feature's box may toggle freely. A licensed one being unticked is ticked
      // again, which re-enters chkRequest_CheckedChanged; that nested call returns false here
      // because the box is now ticked.
      if (!this.FeatureIsLicensed || this.chkRequest.Checked)
        return false;
      this.chkRequest.Checked = true;
      return true;
    }
    private static void EnableRequest ()
    {
    }

    /// <summary>
    /// Bolds whichever radio is selected and sets the other to regular, then notifies subscribers.
    /// Any exception, including one thrown by a FeatureIsOnChanged handler, is shown in a message
    /// box with its stack trace instead of propagating.
    /// </summary>
    private void SelectRb()
    {
      try
      {
        if (this.rbOn.Checked)
        {
          this.rbOn.Font = this._fontSelected;
          this.rbOff.Font = this._fontUnselected;
        }
        else
        {
          this.rbOn.Font = this._fontUnselected;
          this.rbOff.Font = this._fontSelected;
        }
        this.OnFeatureIsOnChanged ();
      }
      catch (Exception ex)
      {
        MessageBox.Show (ex.Message + Environment.NewLine + Environment.NewLine + "Error occurs:" + Environment.NewLine + ex.StackTrace, ex.GetType ().ToString ());
      }
    }

    private void chkRequest_CheckedChanged(object sender, EventArgs e)
    {
      if (this.ChkRequestChanged ())
        return;
      CtrlFeaturePanel.EnableRequest ();
    }

    /// <summary>
    /// Both radios sit in one panel, so selecting one unchecks the other. A switch between On and
    /// Off therefore always changes rbOn and reaches this handler; selecting Off when neither radio
    /// was selected does not.
    /// </summary>
    private void rbOn_CheckedChanged(object sender, EventArgs e) => this.SelectRb ();

        /// <summary>
        /// Event handler
        /// </summary>
        protected virtual void OnFeatureIsOnChanged()
    {
      FeatureIsOnChanged?.Invoke (this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose ();
      base.Dispose (disposing);
    }

    /// <summary>
    /// rbOn and rbOff are both added to panel2, which makes them one auto-check group. Only rbOn
    /// and chkRequest get CheckedChanged handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.panel2 = new Panel ();
      this.chkRequest = new CheckBox ();
      this.rbOff = new RadioButton ();
      this.lblFeatureName = new Label ();
      this.rbOn = new RadioButton ();
      this.panel2.SuspendLayout ();
      this.SuspendLayout ();
      this.panel2.Controls.Add (this.chkRequest);
      this.panel2.Controls.Add (this.rbOff);
      this.panel2.Controls.Add (this.lblFeatureName);
      this.panel2.Controls.Add (this.rbOn);
      this.panel2.Location = new Point (0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size (600, 29);
      this.panel2.TabIndex = 6;
      this.chkRequest.AutoSize = true;
      this.chkRequest.CheckAlign = ContentAlignment.MiddleRight;
      this.chkRequest.Dock = DockStyle.Right;
      this.chkRequest.Location = new Point (438, 0);
      this.chkRequest.Name = "chkRequest";
      this.chkRequest.Size = new Size (162, 29);
      this.chkRequest.TabIndex = 3;
      this.chkRequest.Text = "Add to License Request";
      this.chkRequest.TextAlign = ContentAlignment.MiddleRight;
      this.chkRequest.UseVisualStyleBackColor = true;
      this.chkRequest.CheckedChanged += new EventHandler (this.chkRequest_CheckedChanged);
      this.rbOff.AutoSize = true;
      this.rbOff.Font = new Font ("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
      this.rbOff.Location = new Point (304, 5);
      this.rbOff.Name = "rbOff";
      this.rbOff.Size = new Size (69, 33);
      this.rbOff.TabIndex = 2;
      this.rbOff.TabStop = true;
      this.rbOff.Text = "Off";
      this.rbOff.UseVisualStyleBackColor = true;
      this.lblFeatureName.Font = new Font ("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204);
      this.lblFeatureName.Location = new Point (3, 7);
      this.lblFeatureName.Name = "lblFeatureName";
      this.lblFeatureName.Size = new Size (179, 29);
      this.lblFeatureName.TabIndex = 0;
      this.lblFeatureName.Text = "Feature Name";
      this.rbOn.AutoSize = true;
      this.rbOn.Font = new Font ("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
      this.rbOn.Location = new Point (249, 5);
      this.rbOn.Name = "rbOn";
      this.rbOn.Size = new Size (70, 33);
      this.rbOn.TabIndex = 1;
      this.rbOn.TabStop = true;
      this.rbOn.Text = "On";
      this.rbOn.UseVisualStyleBackColor = true;
      this.rbOn.CheckedChanged += new EventHandler (this.rbOn_CheckedChanged);
      this.AutoScaleDimensions = new SizeF (6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add (this.panel2);
      this.Margin = new Padding (0);
      this.Name = "CtrlFeaturePanel";
      this.Size = new Size (600, 29);
      this.panel2.ResumeLayout (false);
      this.panel2.PerformLayout ();
      this.ResumeLayout (false);
    }
  }
}
