/*
 * Connects an image-options form to the stored TIFF and PDF settings. The constructor attaches the
 * form's handlers, then loads colour depth, compression, photometric setting and PDF compression;
 * unknown values fall back to 24 bpp and LZW. Resolutions are loaded separately by
 * SetTrackBarValues. ColorDepthChanged keeps the compression and photometric controls consistent
 * with the depth, and the equal-resolution check box keeps vertical in step with horizontal. Save
 * writes back the same keys and spellings the loaders read.
 */
using BitMiracle.LibTiff.Classic;
using System;

namespace HIPAAUtilities.Print {
    /// <summary>
    /// Loads and saves the TIFF and PDF options of an image options form, in the registry keys that
    /// TiffUtil and PrintPdf read.
    /// </summary>
    public class ImageFileUtil {
        /// <summary>
        /// Used for a missing or out-of-range stored resolution and by the defaults button.
        /// </summary>
        private const int DefaultResolution = 200;

        private readonly IImageFileForm _form;

        public ImageFileUtil(IImageFileForm form) {
            _form = form;

            // Handlers are attached before the stored values are applied, so setting the checks
            // below already fires them.
            _form.Opt1Bpp.CheckedChanged += ColorDepthChanged;
            _form.Opt4Bpp.CheckedChanged += ColorDepthChanged;
            _form.Opt8Bpp.CheckedChanged += ColorDepthChanged;
            _form.Opt24Bpp.CheckedChanged += ColorDepthChanged;
            _form.Opt32Bpp.CheckedChanged += ColorDepthChanged;
            _form.TrackBarHr.ValueChanged += TrackBarHrValueChanged;
            _form.TrackBarVr.ValueChanged += TrackBarVrValueChanged;
            _form.ChkVRequalHr.CheckedChanged += ChkVRequalHrCheckedChanged;
            _form.BtnSetDefaultValues.Click += SetDefaultValues;

            var reg = RegistryUtil.GetRegistryWrapper();
            int depth;
            // A missing or non-numeric value leaves depth at 0, which SetColorDepth maps to 24
            // bpp.
            int.TryParse(reg.RegistryValue("TiffColorDepth"), out depth);
            SetColorDepth(depth);

            // The match is exact and case-sensitive; any other text, including "LZW" or empty,
            // selects LZW.
            switch (reg.RegistryValue("TiffCompression")) {
                case "CCITT3": {
                    _form.OptCCITT3.Checked = true;
                    break;
                }
                case "CCITT4": {
                    _form.OptCCITT4.Checked = true;
                    break;
                }
                case "Packbits": {
                    _form.OptPackbits.Checked = true;
                    break;
                }
                default: {
                    _form.OptLzw.Checked = true;
                    break;
                }
            }

            // Compared with the enum name, the same text Save writes; any other value means black
            // is zero.
            _form.OptWhiteIsZero.Checked = reg.RegistryValue("TiffPhotometric") == Photometric.MINISWHITE.ToString();
            _form.OptBlackIsZero.Checked = !_form.OptWhiteIsZero.Checked;
            _form.ChkUseCompressionPdf.Checked = reg.BooleanValue("UsePdfCompression");
            // Called explicitly so the enabled states match the loaded depth even if no handler
            // fired. It also corrects a saved CCITT choice at a depth other than 1 bpp: depth 8
            // with CCITT4 ends with LZW checked.
            ColorDepthChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Sets the resolution track bars from the registry; the form calls it when it loads.
        /// </summary>
        public void SetTrackBarValues(object sender, EventArgs e) {
            var reg = RegistryUtil.GetRegistryWrapper();
            int horizontal = Resolution(reg.RegistryValue("TiffHorizontalResolution"));
            int vertical = Resolution(reg.RegistryValue("TiffVerticalResolution"));
            // The check box is set before the bars, so unequal values are not overwritten: 200 and
            // 300 leaves it unchecked, and Vr keeps 300.
            _form.ChkVRequalHr.Checked = horizontal == vertical;
            // TrackBar.Value throws outside Minimum..Maximum, so the bars must cover Resolution's
            // 96 to 300 range.
            _form.TrackBarHr.Value = horizontal;
            _form.TrackBarVr.Value = vertical;
            // Refreshes the dpi labels even when the values did not change and no ValueChanged
            // fired.
            TrackBarHrValueChanged(null, EventArgs.Empty);
            TrackBarVrValueChanged(null, EventArgs.Empty);
        }

        public void Save() {
            var reg = RegistryUtil.GetRegistryWrapper();
            // Falls to 24 when no other depth is checked, matching SetColorDepth's default.
            reg["TiffColorDepth"] = _form.Opt1Bpp.Checked ? 1
                : _form.Opt4Bpp.Checked ? 4
                : _form.Opt8Bpp.Checked ? 8
                : _form.Opt32Bpp.Checked ? 32 : 24;
            reg["TiffCompression"] = _form.OptCCITT3.Checked ? "CCITT3"
                : _form.OptCCITT4.Checked ? "CCITT4"
                : _form.OptPackbits.Checked ? "Packbits" : "LZW";
            reg["TiffPhotometric"] = (_form.OptWhiteIsZero.Checked ? Photometric.MINISWHITE : Photometric.MINISBLACK).ToString();
            reg["TiffHorizontalResolution"] = _form.TrackBarHr.Value;
            // While locked, vertical is stored as horizontal whatever the Vr bar shows.
            reg["TiffVerticalResolution"] = _form.ChkVRequalHr.Checked ? _form.TrackBarHr.Value : _form.TrackBarVr.Value;
            reg["UsePdfCompression"] = _form.ChkUseCompressionPdf.Checked;
        }

        /// <summary>
        /// TiffUtil reads the same range (96 to 300 dpi) and otherwise keeps its 200 dpi default.
        /// </summary>
        private static int Resolution(string value) {
            int resolution;
            // "72" and "abc" both give 200; "300" gives 300.
            return int.TryParse(value, out resolution) && resolution >= 96 && resolution <= 300
                ? resolution
                : DefaultResolution;
        }

        private void SetColorDepth(int depth) {
            switch (depth) {
                case 1: {
                    _form.Opt1Bpp.Checked = true;
                    break;
                }
                case 4: {
                    _form.Opt4Bpp.Checked = true;
                    break;
                }
                case 8: {
                    _form.Opt8Bpp.Checked = true;
                    break;
                }
                case 32: {
                    _form.Opt32Bpp.Checked = true;
                    break;
                }
                default: {
                    _form.Opt24Bpp.Checked = true;
                    break;
                }
            }
        }

        /// <summary>
        /// TiffUtil uses CCITT compression only for black and white, and the photometric
        /// interpretation only for 1 and 4 bpp.
        /// </summary>
        private void ColorDepthChanged(object sender, EventArgs e) {
            bool blackWhite = _form.Opt1Bpp.Checked;
            _form.OptCCITT3.Enabled = _form.LblCCITT3.Enabled = blackWhite;
            _form.OptCCITT4.Enabled = _form.LblCCITT4.Enabled = blackWhite;
            // Leaving 1 bpp with CCITT chosen switches to LZW, so a disabled option is never left
            // selected.
            if (!blackWhite && (_form.OptCCITT3.Checked || _form.OptCCITT4.Checked)) {
                _form.OptLzw.Checked = true;
            }

            // Enabled only for 1 and 4 bpp.
            _form.PnlPhotometric.Enabled = blackWhite || _form.Opt4Bpp.Checked;
        }

        private void TrackBarHrValueChanged(object sender, EventArgs e) {
            _form.LabelHr.Text = _form.TrackBarHr.Value + " dpi";
            if (_form.ChkVRequalHr.Checked) {
                _form.TrackBarVr.Value = _form.TrackBarHr.Value;
            }
        }

        private void TrackBarVrValueChanged(object sender, EventArgs e) {
            _form.LabelVr.Text = _form.TrackBarVr.Value + " dpi";
        }

        private void ChkVRequalHrCheckedChanged(object sender, EventArgs e) {
            // A locked vertical bar is disabled and takes the horizontal value.
            _form.TrackBarVr.Enabled = !_form.ChkVRequalHr.Checked;
            if (_form.ChkVRequalHr.Checked) {
                _form.TrackBarVr.Value = _form.TrackBarHr.Value;
            }
        }

        private void SetDefaultValues(object sender, EventArgs e) {
            SetColorDepth(24);
            _form.OptLzw.Checked = true;
            _form.OptBlackIsZero.Checked = true;
            _form.ChkVRequalHr.Checked = true;
            // Because the check box was just set, this value is also copied to the vertical bar.
            // PDF compression is left as it is.
            _form.TrackBarHr.Value = DefaultResolution;
        }
    }
}
