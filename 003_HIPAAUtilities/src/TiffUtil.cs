/*
 * Writes multi-page TIFF files through LibTiff, one page per SavePageToTiff call, converting each
 * GDI+ bitmap to the configured bit depth first. The constructor sets defaults, and Initialize
 * then overrides them from the registry wrapper and builds the GDI+ TIFF encoder parameter sets. A
 * caller opens a file with OpenFileTiff, draws on blank pages from NewImage, saves each page and
 * finishes with CloseFileTiff. All of these share the single open Tiff handle, so pages go into
 * whichever file was opened last. The 1-bit and 4-bit packers depend on ExtractBytes' 32bpp byte
 * order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using BitMiracle.LibTiff.Classic;

namespace HIPAAUtilities {
  public class TiffUtil {

    /// <summary>
    /// Filled by AssignEncoder; these GDI+ encoder settings are not used by the LibTiff write path
    /// in this class.
    /// </summary>
    public ImageCodecInfo TifImageCodecInfo;
    public EncoderParameters tifEncoderParametersPage1;
    public EncoderParameters tifEncoderParametersPageX;
    public EncoderParameters tifEncoderParametersPageLast;

    /// <summary>
    /// Page resolution in DPI, 200 by default; registry values are accepted only from 96 to 300.
    /// </summary>
    public int HorizontalResolution;
    public int VerticalResolution;

    /// <summary>
    /// Blank page size in pixels, recomputed by SetImageSize whenever the resolution changes.
    /// </summary>
    private int _imageWidth;
    private int _imageHeigh;

    private int _colorDepth;
    private PixelFormat _imageFormat;
    private Compression _compression;
    private Photometric _photometric;

    private EncoderParameter tifEncoderParameterMultiFrame;
    private EncoderParameter tifEncoderParameterFrameDimensionPage;
    private EncoderParameter tifEncoderParameterFlush;
    private EncoderParameter tifEncoderParameterCompression;
    private EncoderParameter tifEncoderParameterColorDepth;
    private EncoderParameter tifEncoderParameterLastFrame;

    private Encoder tifEncoderSaveFlag;
    private Encoder tifEncoderCompression;
    private Encoder tifEncoderColorDepth;

    private readonly RegistryUtil _reg;

    /// <summary>
    /// Null whenever no output file is open; SavePageToTiff needs it to be set.
    /// </summary>
    private Tiff tif; // libtiff image
 
    public TiffUtil(RegistryUtil reg) {
      _reg = reg;
      SetDefaultValues();
      
    }

    /// <summary>
    /// The registry must be read first, because AssignEncoder chooses its parameters from
    /// _colorDepth and _compression.
    /// </summary>
    public void Initialize() {
      GetValuesFromRegistry();
      AssignEncoder();
    }

    /// <summary>
    /// With openNew false and a file already open, the existing handle is kept and tiffName is
    /// ignored. Mode "w" creates the file or overwrites it. Returns false and logs if an exception
    /// is thrown.
    /// </summary>
    public bool OpenFileTiff(string tiffName, bool openNew, LogUtil log = null) {
      try {
        if (openNew && tif != null) {
          tif.Dispose();
          tif= null;
        }
        if (tif == null) {
          tif = Tiff.Open(tiffName, "w");
          if (log != null) {
            log.LogEvent("\tThe file '" + tiffName + "' has been created");
          }
        }
        return true;
      } catch (Exception e) {
        if (log != null)  {
          log.ErrorMessage(e);
        }
        return false;
      }
    }

    public bool CloseFileTiff() {
      try {
        // Disposing the handle finishes and closes the file, so every page written before this
        // call is kept.
        tif?.Dispose();
        tif = null;
        return true;
      } catch (Exception) {
        return false;
      }
    }

    /// <summary>
    /// Requires an open file. Each call sets the tags for the current directory, writes every row
    /// and then commits it, so the calls append pages in order.
    /// </summary>
    public void SavePageToTiff(Bitmap pageImage) {
      PixelFormat bpp;
      int bytesperpixel;
             
       // Only 1, 4, 8 and 32 get their own formats; any other depth accepted from the registry,
       // such as 16, is written as 24-bit RGB.
       switch (_colorDepth) {
         case 1:
           bpp = PixelFormat.Format1bppIndexed;
           tif.SetField(TiffTag.PHOTOMETRIC, _photometric);
           tif.SetField(TiffTag.BITSPERSAMPLE, 1);
           bytesperpixel = 1;
           break;

         case 4:
           bpp = PixelFormat.Format4bppIndexed;
           tif.SetField(TiffTag.PHOTOMETRIC, _photometric);
           tif.SetField(TiffTag.BITSPERSAMPLE, 4);
           bytesperpixel = 1;
           break;

         case 8:
           bpp = PixelFormat.Format8bppIndexed;
           tif.SetField(TiffTag.PHOTOMETRIC, Photometric.PALETTE);
           tif.SetField(TiffTag.BITSPERSAMPLE, 8);
           bytesperpixel = 1;

           // The 8-bit case replaces pageImage with a GIF-encoded copy and disposes the caller's
           // bitmap, so the caller must not use it afterwards.
           pageImage = ConvertToPalette(pageImage); // makes 8 bit images into gif files which is basically 8 bit indexed files
           ColorPalette pal = pageImage.Palette;
           UInt16[] red = new UInt16[256];
           UInt16[] green = new UInt16[256];
           UInt16[] blue = new UInt16[256];

           // This color map is of the type ushort[3][2^BitsPerSample]
           //Where red = red_map[*][1 << BitsPerSample]
           //  green = green_map[*][1 << BitsPerSample]
           //  blue = blue_map[*][1 << BitsPerSample]
           for (int i = 0; i < pal.Entries.Count(); i++) {
             // Scales 8-bit palette channels to the 16-bit TIFF colormap range: 255 becomes 65280.
             // Slots past the palette's entry count stay zero.
             red[i] = (UInt16)(pal.Entries[i].R * 256);
             green[i] = (UInt16)(pal.Entries[i].G * 256);
             blue[i] = (UInt16)(pal.Entries[i].B * 256);
           }

           // sets the color map
           tif.SetField(TiffTag.COLORMAP, red, green, blue);
           break;

         case 32:
           bpp = PixelFormat.Format32bppArgb;
           tif.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
           tif.SetField(TiffTag.BITSPERSAMPLE, 8);
           bytesperpixel = 4;
           break;

         default: // 24 bit assumed
           bpp = PixelFormat.Format24bppRgb;
           tif.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
           tif.SetField(TiffTag.BITSPERSAMPLE, 8);
           bytesperpixel = 3;
           break;
       }

       // basic tiff tags
       tif.SetField(TiffTag.IMAGEWIDTH, pageImage.Width);
       tif.SetField(TiffTag.IMAGELENGTH, pageImage.Height);
       tif.SetField(TiffTag.COMPRESSION, _compression);
       // For the indexed depths this is 1 sample per pixel. RGB gets 3 and ARGB gets 4, each of 8
       // bits.
       tif.SetField(TiffTag.SAMPLESPERPIXEL, bytesperpixel);
       // The whole page is stored as a single strip.
       tif.SetField(TiffTag.ROWSPERSTRIP, pageImage.Height);
       tif.SetField(TiffTag.XRESOLUTION, pageImage.HorizontalResolution);
       tif.SetField(TiffTag.YRESOLUTION, pageImage.VerticalResolution);
       tif.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
       tif.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);

       byte[] bits = GetImageRasterBytes(pageImage, bpp);
       // The row stride includes GDI+'s padding to 4 bytes. At 24 bpp, a width of 1701 needs 5103
       // bytes per row, which is stored in 5104.
       int stride = bits.Length / pageImage.Height;

       // GDI+ stores pixels as B,G,R(,A), but TIFF RGB expects R first.
       if (_colorDepth > 8) {
         ConvertSamples(bits, pageImage.Width, pageImage.Height, bytesperpixel);
       }

       for (int i = 0, offset = 0; i < pageImage.Height; i++) {
         // Rows are read from the padded buffer at offset y*stride, so the padding bytes at each
         // row's end are never treated as pixels.
         tif.WriteScanline(bits, offset, i, 0); // writes the data to tiff

         offset += stride;
       }

       bits = null;
       tif.WriteDirectory(); // commits the tiff page in the stack

    }

    /// <summary>
    /// Gives a white page of the configured size and format for the caller to draw on before saving
    /// it.
    /// </summary>
    public Bitmap NewImage(){
      Bitmap rv = new Bitmap(_imageWidth, _imageHeigh, _imageFormat);
      rv.SetResolution(VerticalResolution, HorizontalResolution);
      using (Graphics g = Graphics.FromImage(rv)) {
        g.FillRectangle(Brushes.White, 0, 0, _imageWidth, _imageHeigh);
      }
      return rv;
    }

    private void SetDefaultValues() {
      _colorDepth = 24;
      _imageFormat = PixelFormat.Format24bppRgb;
      HorizontalResolution = 200;
      VerticalResolution = 200;
      _photometric = Photometric.MINISBLACK;

      SetImageSize();
    }

    private void SetImageSize() {
       // With the default 200 DPI this gives 2200 × 1700 pixels, a letter page.
       _imageHeigh = (int)(HorizontalResolution * 11); // assumption default is 200
       _imageWidth = (int)(VerticalResolution * 8.5);  // assumption default is 200
    }


    private void GetValuesFromRegistry() {
      
        int intValue;
        if (_reg["TiffColorDepth"] != null) {
          // A failed parse leaves intValue at 0, which fails the range check and keeps the current
          // depth.
          int.TryParse(_reg["TiffColorDepth"].ToString(), out intValue);
          if (intValue >= 1 && intValue <= 32  ) {
            _colorDepth = intValue;

            if (_colorDepth == 32) {
              _imageFormat = PixelFormat.Format32bppRgb;
            } else {
              // Every depth other than 32 draws on a 24bpp page, including 1, 4 and 8: Mono's GDI+
              // cannot draw on the 16bpp format that Windows takes for those.
              _imageFormat = PixelFormat.Format24bppRgb;
            }
          }
        }

        string value = _reg.RegistryValue("TiffCompression");
        // The CCITT fax codecs are used only for 1-bit images; any other value, or CCITT with a
        // different depth, falls back to LZW. This check relies on the color depth having been
        // read just above.
        if (value == "CCITT3" && _colorDepth == 1) {
          _compression = Compression.CCITTFAX3;
        } else if (value == "CCITT4" && _colorDepth == 1) {
          _compression = Compression.CCITTFAX4;
        } else if (value == "Packbits") {
          _compression = Compression.PACKBITS;
        } else {
          _compression = Compression.LZW;
        }

        string phot = _reg.RegistryValue("TiffPhotometric");
        if (!string.IsNullOrEmpty(phot)) {
          // If parsing fails, TryParse sets _photometric to the enum's default value, not to the
          // previous MINISBLACK.
          Enum.TryParse(phot, out _photometric);
        }

        if (_reg["TiffHorizontalResolution"] != null) {
          int.TryParse(_reg["TiffHorizontalResolution"].ToString(), out intValue);
          if (intValue >= 96 && intValue <= 300) {
            HorizontalResolution = intValue;
          }
        }

        if (_reg["TiffVerticalResolution"] != null) {
          int.TryParse(_reg["TiffVerticalResolution"].ToString(), out intValue);
          if (intValue >= 96 && intValue <= 300) {
            VerticalResolution = intValue;
          }
        }

        // Resizes the blank page to match any new resolution.
        SetImageSize();

    }

    private void AssignEncoder() {
      // set up parameters that we know right away for our multi-page TIF file
      foreach (ImageCodecInfo encoder in ImageCodecInfo.GetImageEncoders()) {
        // If several encoders report the TIFF MIME type, the last one found is kept.
        if (encoder.MimeType == "image/tiff") {
          TifImageCodecInfo = encoder;
        }
      }

      tifEncoderSaveFlag = Encoder.SaveFlag;
      tifEncoderCompression = Encoder.Compression;
      tifEncoderColorDepth = Encoder.ColorDepth;
      tifEncoderParameterMultiFrame = new EncoderParameter(tifEncoderSaveFlag, (long)EncoderValue.MultiFrame);
      tifEncoderParameterFrameDimensionPage = new EncoderParameter(tifEncoderSaveFlag, (long)EncoderValue.FrameDimensionPage);
      tifEncoderParameterFlush = new EncoderParameter(tifEncoderSaveFlag, (long)EncoderValue.Flush);

      if (_colorDepth == 1 && _compression == Compression.CCITTFAX3) {
        tifEncoderParameterCompression = new EncoderParameter(tifEncoderCompression, (long)EncoderValue.CompressionCCITT3);;
       }  else if (_colorDepth == 1 && _compression == Compression.CCITTFAX4) {
        tifEncoderParameterCompression = new EncoderParameter(tifEncoderCompression, (long)EncoderValue.CompressionCCITT4);
      } else {
        tifEncoderParameterCompression = _compression == Compression.PACKBITS ? new EncoderParameter(tifEncoderCompression, (long)EncoderValue.CompressionRle) : new EncoderParameter(tifEncoderCompression, (long)EncoderValue.CompressionLZW);
      }

      tifEncoderParameterColorDepth = new EncoderParameter(tifEncoderColorDepth, _colorDepth);
      tifEncoderParameterLastFrame = new EncoderParameter(tifEncoderSaveFlag, (long)EncoderValue.LastFrame);   

      // variable encoders
      tifEncoderParametersPage1 = new EncoderParameters(3);
      tifEncoderParametersPage1.Param[0] = tifEncoderParameterMultiFrame;
      tifEncoderParametersPage1.Param[1] = tifEncoderParameterCompression;
      tifEncoderParametersPage1.Param[2] = tifEncoderParameterColorDepth;

      tifEncoderParametersPageX = new EncoderParameters(3);
      tifEncoderParametersPageX.Param[0] = tifEncoderParameterFrameDimensionPage;
      tifEncoderParametersPageX.Param[1] = tifEncoderParameterCompression;
      tifEncoderParametersPageX.Param[2] = tifEncoderParameterColorDepth;

      tifEncoderParametersPageLast = new EncoderParameters(3);
      tifEncoderParametersPageLast.Param[0] = tifEncoderParameterFlush;
      tifEncoderParametersPageLast.Param[1] = tifEncoderParameterLastFrame;
      tifEncoderParametersPageLast.Param[2] = tifEncoderParameterColorDepth;

    }

    private byte[] GetImageRasterBytes(Bitmap bmp, PixelFormat format) {
      // Lock a rectangular portion of the bitmap for writing.
      Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
      byte[] bits = null;
      try {
        // LockBits cannot reduce a colour bitmap to 1 or 4 bits itself, so the page is first
        // packed by hand into the target format.
        if (format == PixelFormat.Format1bppIndexed &&  bmp.PixelFormat != PixelFormat.Format1bppIndexed) {
          bmp = ConvertToBitonal(bmp);
        }
        if (format == PixelFormat.Format4bppIndexed && bmp.PixelFormat != PixelFormat.Format4bppIndexed) {
          bmp = ConvertToGrayscale(bmp);
        }
        // The buffer holds Stride × Height bytes, including the padding at the end of each row.
        BitmapData bitmapData = bmp.LockBits(rect, ImageLockMode.ReadWrite, format);

        // Declare an array to hold the bytes of the bitmap.
        bits = new byte[(bitmapData.Stride * bitmapData.Height)];

        System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, bits, 0, bits.Length);

        // Unlock the bits.
        bmp.UnlockBits(bitmapData);
      } catch (Exception e) {
        // On failure the error goes to the console and null is returned.
        Console.WriteLine(e.Message);
        Console.WriteLine(e.StackTrace);
        return null;
      }

      return bits;
    }

    private static byte[] ExtractBytes(Bitmap original, out int stride) {
      Bitmap temp = null;

      try {
        // Redraws any other format onto a 32bpp ARGB copy, so callers can always read 4 bytes per
        // pixel in B,G,R,A order.
        if (original.PixelFormat != PixelFormat.Format32bppArgb) {
          temp = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);
          temp.SetResolution(original.HorizontalResolution, original.VerticalResolution);
          using (Graphics g = Graphics.FromImage(temp)) {
            g.DrawImageUnscaled(original, 0, 0);
          }
        } else {
          temp = original;
        }

        BitmapData data = temp.LockBits(new Rectangle(0, 0, temp.Width, temp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
        stride = data.Stride;
        int length = data.Stride * data.Height;

        byte[] rv = new byte[length];
        System.Runtime.InteropServices.Marshal.Copy(data.Scan0, rv, 0, length);
        temp.UnlockBits(data);
        return rv;
      }
      finally {
        // Only the temporary copy is disposed; the caller's bitmap is left alone.
        if (!ReferenceEquals(temp, original) && temp != null) {
          temp.Dispose();
        }
      }
    }

    private static Bitmap ConvertToPalette(Bitmap original) {
      var stream = new System.IO.MemoryStream(); // stays open while the returned bitmap exists
      {
        original.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);
        var res = new Bitmap(stream);
        // Safe to dispose here because the new bitmap was decoded from the stream and not from
        // original.
        original.Dispose();
        return res;
      }
    }

    
    private Bitmap ConvertToGrayscale(Bitmap original) {
      int stride;
      byte[] values = ExtractBytes(original, out stride);
      
      Bitmap rv = new Bitmap(original.Width, original.Height, PixelFormat.Format4bppIndexed);
      rv.SetResolution(original.HorizontalResolution, original.VerticalResolution);
      BitmapData destData = rv.LockBits(new Rectangle(0, 0, rv.Width, rv.Height), ImageLockMode.WriteOnly, PixelFormat.Format4bppIndexed);

      int destinationBufferLength = destData.Stride * destData.Height;
      byte[] destinationBuffer = new byte[destinationBufferLength];

      int height = rv.Height;
      int width = rv.Width;

      for (int y = 0; y < height; y++) {
        int sourceyOffset = y * stride;
        int destinationyOffset = y * destData.Stride;

        byte outputByte = 0x00;
        int x;
        for (x = 0; x < width; x++) {
          // Sums B, G and R and divides by 48, which maps the range 0–765 onto 0–15: white gives
          // 765/48 = 15.
          int grayscaleValue = (values[sourceyOffset + 2] + values[sourceyOffset + 1] + values[sourceyOffset]) / 48;
          outputByte += (byte)grayscaleValue;
          // Pixels are packed two per byte, and the even-x pixel is shifted into the high nibble.
          if (x % 2 == 1) {
            if (_photometric == Photometric.MINISWHITE) {
              // MINISWHITE inverts the whole byte, so 0 means white.
              outputByte ^= 0xff;
            }
            destinationBuffer[destinationyOffset] = outputByte;
            destinationyOffset++;
            outputByte = 0x00;
          } else {
            outputByte <<= 4;
          }
          sourceyOffset += 4;
        }

        // For an odd width the last pixel is still unstored in the high nibble, so it is written
        // here.
        if (x % 2 == 1) {
          if (_photometric == Photometric.MINISWHITE) {
            outputByte ^= 0xff;
          }
          destinationBuffer[destinationyOffset] = outputByte;
        }
      }
      System.Runtime.InteropServices.Marshal.Copy(destinationBuffer, 0, destData.Scan0, destinationBufferLength);
      rv.UnlockBits(destData);
      return rv;
    }

    private Bitmap ConvertToBitonal(Bitmap original) {
      int stride;
      byte[] values = ExtractBytes(original, out stride);

      
      Bitmap rv = new Bitmap(original.Width, original.Height, PixelFormat.Format1bppIndexed);
      rv.SetResolution(original.HorizontalResolution, original.VerticalResolution);
      BitmapData destData = rv.LockBits(new Rectangle(0, 0, rv.Width, rv.Height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);

      int destinationBufferLength = destData.Stride * destData.Height;
      byte[] destinationBuffer = new byte[destinationBufferLength]; 

      int height = rv.Height;
      int width = rv.Width;

      // A pixel is set only if R+G+B exceeds 750 out of 765, an average above 250 per channel, so
      // only near-white pixels become 1.
      int Threshold = 750;

      for (int y = 0; y < height; y++) {
        int sourceyOffset = y * stride;
        int destinationyOffset = y * destData.Stride;

        byte outputByte = 0x00;
        // The bit mask runs from 128 down to 1, filling each byte starting with its most
        // significant bit.
        byte m = 128;
        int x;
        for (x = 0; x < width; x++) {
          if (values[sourceyOffset] + values[sourceyOffset + 1] + values[sourceyOffset + 2] > Threshold) {
            outputByte += m;
          }
          if (m == 1) {
            if (_photometric == Photometric.MINISWHITE) {
              outputByte ^= 0xff;
            }
            destinationBuffer[destinationyOffset] = outputByte;
            destinationyOffset++;
            outputByte = 0x00;
            m = 128;
          }  else {
              m >>= 1;
            }
          sourceyOffset += 4;
        }

        // Writes the partial last byte when the width is not a multiple of 8.
        if (m != 128) {
          if (_photometric == Photometric.MINISWHITE) {
            outputByte ^= 0xff;
          }
          destinationBuffer[destinationyOffset] = outputByte;
        }
      }

      System.Runtime.InteropServices.Marshal.Copy(destinationBuffer, 0, destData.Scan0, destinationBufferLength);
      rv.UnlockBits(destData);

      return rv;
    }

    // We need to transpose data from BGR to RGB when saving a 24/32bppRGB image
    private static void ConvertSamples(byte[] data, int width, int height, int samplesPerPixel) {
      // Assumes rows padded evenly, so the stride is the total length divided by the row count.
      int stride = data.Length / height;

      for (int y = 0; y < height; y++) {
        int offset = stride * y;
        int strideEnd = offset + (width * samplesPerPixel);

        for (int i = offset; i < strideEnd; i += samplesPerPixel) {
          // Swaps bytes 0 and 2 of each pixel and leaves G, and A for 32-bit, in place.
          byte temp = data[i + 2];
          data[i + 2] = data[i];
          data[i] = temp;
        }
      }
    }
  }
}
