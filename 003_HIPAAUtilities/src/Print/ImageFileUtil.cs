using System;
using System.Windows.Forms;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// Loads and saves the TIFF and PDF options of an image file form: the settings that TiffUtil
    /// and PrintPdf read. Defaults are TiffUtil's: 24 bit, LZW, black is zero, 200 dpi.
    /// </summary>
    public class ImageFileUtil
    {
        private readonly IImageFileForm _form;
        private readonly RegistryUtil _reg;

        public ImageFileUtil(IImageFileForm form)
        {
            _form = form;
            _reg = RegistryUtil.GetRegistryWrapper();
            form.TrackBarHr.Scroll += (sender, e) => ShowResolutions();
            form.TrackBarVr.Scroll += (sender, e) => ShowResolutions();
            form.ChkVRequalHr.CheckedChanged += (sender, e) => ShowResolutions();
            form.BtnSetDefaultValues.Click += (sender, e) => SetValues("24", "LZW", "MINISBLACK", 200, 200, false);
        }

        public void SetTrackBarValues(object sender, EventArgs e)
        {
            SetValues(_reg.RegistryValue("TiffColorDepth"), _reg.RegistryValue("TiffCompression"), _reg.RegistryValue("TiffPhotometric"),
                Resolution("TiffHorizontalResolution"), Resolution("TiffVerticalResolution"), _reg.BooleanValue("UsePdfCompression"));
        }

        public void Save()
        {
            _reg["TiffColorDepth"] = _form.Opt1Bpp.Checked ? "1" : _form.Opt4Bpp.Checked ? "4" : _form.Opt8Bpp.Checked ? "8" : _form.Opt32Bpp.Checked ? "32" : "24";
            _reg["TiffCompression"] = _form.OptCCITT3.Checked ? "CCITT3" : _form.OptCCITT4.Checked ? "CCITT4" : _form.OptPackbits.Checked ? "Packbits" : "LZW";
            _reg["TiffPhotometric"] = _form.OptWhiteIsZero.Checked ? "MINISWHITE" : "MINISBLACK";
            _reg["TiffHorizontalResolution"] = _form.TrackBarHr.Value;
            _reg["TiffVerticalResolution"] = _form.TrackBarVr.Value;
            _reg["UsePdfCompression"] = _form.ChkUseCompressionPdf.Checked;
        }

        private int Resolution(string regKey)
        {
            int.TryParse(_reg.RegistryValue(regKey), out int value);
            return value >= 96 && value <= 300 ? value : 200;
        }

        private void SetValues(string colorDepth, string compression, string photometric, int horizontal, int vertical, bool usePdfCompression)
        {
            RadioButton depth = colorDepth == "1" ? _form.Opt1Bpp : colorDepth == "4" ? _form.Opt4Bpp : colorDepth == "8" ? _form.Opt8Bpp
                : colorDepth == "32" ? _form.Opt32Bpp : _form.Opt24Bpp;
            depth.Checked = true;
            RadioButton comp = compression == "CCITT3" ? _form.OptCCITT3 : compression == "CCITT4" ? _form.OptCCITT4
                : compression == "Packbits" ? _form.OptPackbits : _form.OptLzw;
            comp.Checked = true;
            (photometric == "MINISWHITE" ? _form.OptWhiteIsZero : _form.OptBlackIsZero).Checked = true;
            _form.ChkVRequalHr.Checked = horizontal == vertical;
            _form.TrackBarHr.Value = horizontal;
            _form.TrackBarVr.Value = vertical;
            _form.ChkUseCompressionPdf.Checked = usePdfCompression;
            ShowResolutions();
        }

        private void ShowResolutions()
        {
            if (_form.ChkVRequalHr.Checked)
                _form.TrackBarVr.Value = _form.TrackBarHr.Value;
            _form.LabelHr.Text = _form.TrackBarHr.Value.ToString();
            _form.LabelVr.Text = _form.TrackBarVr.Value.ToString();
        }
    }
}
