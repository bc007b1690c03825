/*
 * Declares two contracts with no behavior of their own. IImageFileForm hands out the controls of
 * an image output settings form: bit depth, compression including CCITT Group 3 and 4, photometric
 * polarity, horizontal and vertical resolution track bars with an equal-resolution check box, PDF
 * compression, and a defaults button. IRegistryCollection gives keyed access to stored settings as
 * strings, flags and DynamicArray values.
 */
using DynamicArrayNamespace;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    public interface IImageFileForm
    {
        RadioButton Opt1Bpp { get; }
        RadioButton Opt4Bpp { get; }
        RadioButton Opt8Bpp { get; }
        RadioButton Opt24Bpp { get; }
        RadioButton Opt32Bpp { get; }
        RadioButton OptLzw { get; }
        RadioButton OptPackbits { get; }
        Label LblCCITT3 { get; }
        RadioButton OptCCITT3 { get; }
        Label LblCCITT4 { get; }
        RadioButton OptCCITT4 { get; }
        Panel PnlPhotometric { get; }
        RadioButton OptBlackIsZero { get; }
        RadioButton OptWhiteIsZero { get; }
        TrackBar TrackBarHr { get; }
        TrackBar TrackBarVr { get; }
        Label LabelHr { get; }
        CheckBox ChkVRequalHr { get; }
        Label LabelVr { get; }
        CheckBox ChkUseCompressionPdf { get; }
        Button BtnSetDefaultValues { get; }
    }

    /// <summary>
    /// Extends the license settings contract, so any implementation must also serve license
    /// settings. Entries are registered by name and registry path through AddItem or AddItems.
    /// </summary>
    public interface IRegistryCollection :  HIPAABase.License.ILicenseSettingsProvider
    {
       string[] GetImageFields();

        DynamicArray GetFieldInArray(string regKey);
        void SetFieldInArray(string regKey, DynamicArray ar);

        bool IsNullOrEmpty(string regKey);

        string RegistryValue(string regKey);

        bool BooleanValueWithDefaultTrue(string regKey);
        bool Exists(string regKey);

        void AddItem(string name, string registryPath, object valueIn = null);

        void AddItems(System.Collections.Generic.Dictionary<string, string> items);

        void UpdateItems();
     }
}
