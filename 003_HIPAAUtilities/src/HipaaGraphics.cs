using PdfSharp.Drawing;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using XColor = PdfSharp.Drawing.XColor;
using XFont = PdfSharp.Drawing.XFont;
using XPen = PdfSharp.Drawing.XPen;

namespace HIPAAUtilities
{
    /// <summary>
    /// Custom graphics wrapper to make drawing code compatible
    /// with both System.Drawing.Graphics and PdfSharp.Drawing.XGraphics.
    /// </summary>
    public class HipaaGraphics : IDisposable
    {
        /// <summary>
        /// Standard graphics that was before PDF support added
        /// </summary>
        private readonly Graphics _gr;

        /// <summary>
        /// Graphics that is used to save output to PDF
        /// </summary>
        private readonly XGraphics _xgr;

        /// <summary>
        /// Defines, we use standard (Graphics) or PDF (XGraphics)
        /// </summary>
        private readonly bool _useStandartGraphics;

        /// <summary>
        /// Mono's GDI+ places text in device units whatever the page unit (points on its printer
        /// graphics, the only ones with an empty visible clip; pixels on images) and sizes it as
        /// at 96 dpi, while lines and boxes follow the page unit. 0 elsewhere.
        /// </summary>
        private readonly float _monoTextDpi;

        /// <summary>
        /// Draws text in millimetres on Mono's graphics; draw gets the factor from millimetres to
        /// the 96 dpi units that the text is then drawn in.
        /// </summary>
        private bool DrawMonoText(Action<float> draw)
        {
            if (_monoTextDpi == 0 || _pageUnit != GraphicsUnit.Millimeter)
                return false;
            var state = _gr.Save();
            _gr.ScaleTransform(_monoTextDpi / 96, _monoTextDpi / 96);
            draw(96 / 25.4f);
            _gr.Restore(state);
            return true;
        }

        /// <summary>
        /// Points per millimetre, which is 72 / 25.4. For example, 10 mm becomes about 28.35 pt.
        /// </summary>
        private const float POINTS_IN_MM = 2.8346457f;


        // ↓↓↓ PROPERTIES ↓↓↓


        /// <summary>
        /// Gets or sets the unit of measure used for page coordinates in this <see cref="HipaaGraphics"/>. 
        /// This property affects the width and height properties of this <see cref="HipaaGraphics"/>.
        /// </summary>
        private GraphicsUnit _pageUnit;
        /// <summary>
        /// On PDF output this is only recorded. Each draw call then converts millimetres to points
        /// itself, because XGraphics is not given the unit.
        /// </summary>
        public GraphicsUnit PageUnit
        {
            get
            {
                return _pageUnit;
            }
            set
            {
                _pageUnit = value;
                if(_useStandartGraphics)
                    _gr.PageUnit = value;
            }
        }


        /// <summary>
        /// Graphics for PDF printing returns incorrect X coordinate
        /// </summary>
        private float _addToX;
        /// <summary>
        /// A horizontal shift in page units added to every X before drawing, on both targets. It is
        /// write-only and starts at 0.
        /// </summary>
        public float AddToX
        {
            set { _addToX = value; }
        }
        

        
        /// <summary>
        /// Exactly one of _gr and _xgr is set, and _useStandartGraphics records which one.
        /// </summary>
        public HipaaGraphics(Graphics gr)
        {
            _gr = gr;
            _useStandartGraphics = true;
            _monoTextDpi = Type.GetType("Mono.Runtime") == null ? 0 : gr.VisibleClipBounds.IsEmpty ? 72 : gr.DpiX;
            _addToX = 0;
        }

        public HipaaGraphics(XGraphics gr)
        {
            _xgr = gr;
            _useStandartGraphics = false;
            _addToX = 0;
        }


        /// <summary>
        /// Convert mm into points
        /// </summary>
        /// <param name="x">Value in mm</param>
        /// <returns></returns>
        private static double MmToPoint(float x)
        {
            return x * POINTS_IN_MM;
        }

        /// <summary>
        /// Convert mm into points
        /// </summary>
        /// <param name="x">Value in mm</param>
        /// <returns></returns>
        private static float MmToPointF(float x)
        {
            return x * POINTS_IN_MM;
        }

        #region Primitives

        /// <summary>
        /// In PDF millimetre mode the coordinates and the pen width are converted to points. In any
        /// other unit the values pass through unchanged.
        /// </summary>
        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2)
        {
            var NewX1 = x1 + _addToX;
            var NewX2 = x2 + _addToX;

            if (_useStandartGraphics)
            {
                _gr.DrawLine(pen, NewX1, y1, NewX2, y2);
            }
            else
            {
                if (_pageUnit == GraphicsUnit.Millimeter)
                    _xgr.DrawLine(CreatePen(pen, true), MmToPoint(NewX1), MmToPoint(y1), MmToPoint(NewX2), MmToPoint(y2));
                else
                    _xgr.DrawLine(CreatePen(pen, false), NewX1, y1, NewX2, y2);
            }
        }

        /// <summary>
        /// Replaces each zero channel with lightDegree and keeps non-zero channels. For example,
        /// red (255,0,0) with 200 gives (255,200,200). makeTransparent divides alpha by 3.
        /// </summary>
        public static Color GetLightColor(Color color, int lightDegree = 220, bool makeTransparent = false) 
        {
            int makeLight(int colorRGB)
            {
                if (colorRGB == 0)
                    return lightDegree;
                else
                    return colorRGB;
            }
            return Color.FromArgb(
                makeTransparent ? color.A / 3 : color.A,
                makeLight(color.R),
                makeLight(color.G),
                makeLight(color.B)
            );
        }

        /// <summary>
        /// Converts System.Drawing.Pen to PdfSharp.Drawing.XPen
        /// </summary>
        /// <param name="pen">GDI pen</param>
        /// <param name="useMm"><code>True</code> when it's necessary to convert width to Points,
        ///  <code>False</code> to keep its widht</param>
        /// <returns></returns>
        private static XPen CreatePen(Pen pen, bool useMm)
        {
            // The width is always converted from millimetres, even when useMm is false. Only the
            // dash lengths follow useMm.
            var xPen = new XPen(XColor.FromArgb(pen.Color.ToArgb()), MmToPoint(pen.Width));
            if (pen.DashStyle == DashStyle.Dot)
            {
                // Thin dotted or custom lines (under 1 pt) are drawn in a lighter colour in the
                // PDF.
                if(xPen.Width < 1)
                    xPen.Color = XColor.FromArgb(GetLightColor(pen.Color, 200).ToArgb());
                xPen.DashStyle = XDashStyle.Dot;
            }
            else if (pen.DashStyle == DashStyle.Custom)
            {
                if (xPen.Width < 1)
                    xPen.Color = XColor.FromArgb(GetLightColor(pen.Color, 200).ToArgb());
                xPen.DashStyle = XDashStyle.Custom;
                var len = pen.DashPattern.Length;
                var dash = new double[len];
                for (int i = 0; i < len; i++)
                    dash[i] = useMm
                        ? MmToPoint(pen.DashPattern[i])
                        : pen.DashPattern[i];
                xPen.DashPattern = dash;
            }
            return xPen;
        }

        /// <summary>
        /// The PDF path draws a solid outline only, so any dash style on the pen is not carried
        /// over.
        /// </summary>
        public void DrawRectangle(Pen pen, float x, float y, float width, float height)
        {
            var NewX = x + _addToX;

            if (_useStandartGraphics)
            {
                _gr.DrawRectangle(pen, NewX, y, width, height);
            }
            else
            {
                if (_pageUnit == GraphicsUnit.Millimeter)
                {
                    var xPen = new PdfSharp.Drawing.XPen(XColor.FromArgb(pen.Color.ToArgb()), MmToPoint(pen.Width));
                    _xgr.DrawRectangle(xPen, MmToPoint(NewX), MmToPoint(y), MmToPoint(width), MmToPoint(height));
                }
                else
                {
                    var xPen = new PdfSharp.Drawing.XPen(XColor.FromArgb(pen.Color.ToArgb()), pen.Width);
                    _xgr.DrawRectangle(xPen, NewX, y, width, height);
                }
            }
        }

        public void FillRectangle(Brush brush, float x, float y, float width, float height)
        {
            var newX = x + _addToX;

            if (_useStandartGraphics)
            {
                _gr.FillRectangle(brush, newX, y, width, height);
            }
            else
            {
                // A hatch brush becomes its foreground colour at roughly half alpha, so hatched
                // areas come out as a flat tint in the PDF.
                Brush b = brush;
                if (brush is HatchBrush horzBrush)
                    b = new SolidBrush(Color.FromArgb(125, horzBrush.ForegroundColor));

                var xBrush = new XSolidBrush(XColor.FromArgb(((SolidBrush)b).Color.ToArgb()));
                if (_pageUnit == GraphicsUnit.Millimeter)
                {                    
                    _xgr.DrawRectangle(xBrush, MmToPoint(newX), MmToPoint(y), MmToPoint(width), MmToPoint(height));
                }
                else
                {
                    _xgr.DrawRectangle(xBrush, newX, y, width, height);
                }
            }
        }
        #endregion

        #region String Drawing

        /// <summary>
        /// Null or whitespace-only text draws nothing. The value-mark separators are turned into
        /// spaces before drawing.
        /// </summary>
        public void DrawString(string s, Font font, Brush brush, float x, float y)
        {
            // sometimes the text is Null like TLO14 - Payor Name? field in ANSI 270 x12Forms
            if (s == null)
                return;

            // skip empty string
            if (s.Trim().Length == 0)
                return;

            s = s.Replace(Unidata.SVM, " ").Replace(Unidata.VM, " ");
            var newX = x + _addToX;

            if (_useStandartGraphics)
            {
                if (!DrawMonoText(k => _gr.DrawString(s, font, brush, newX * k, y * k)))
                    _gr.DrawString(s, font, brush, newX, y);
                return;
            }

            var xBrush = new XSolidBrush(XColor.FromArgb(((SolidBrush)brush).Color.ToArgb()));
            // The font is rebuilt in world units before it is converted to XFont, so that its size
            // is not rescaled a second time.
            var newFont = new Font(font.FontFamily, font.Size, font.Style, GraphicsUnit.World);
            var xFont = new XFont(newFont.Name, newFont.Size, (XFontStyleEx)newFont.Style);

            if (_pageUnit == GraphicsUnit.Millimeter)
            {                
                // XGraphics places text by its baseline, not its top. Adding the font size in
                // points moves the text down so it matches the screen position.
                var yOffset = MmToPoint(y) + font.SizeInPoints - 0.5;
                // A lone "X" (a checkbox mark) is raised one more point to sit inside its box.
                if (s == "X") yOffset--;
                // A 0.5 mm left inset matches the spacing of the screen output.
                _xgr.DrawString(s, xFont, xBrush, MmToPoint(newX + 0.5f), yOffset);
            }
            else
            {
                _xgr.DrawString(s, xFont, xBrush, newX, y);
            }

            newFont.Dispose();
        }

        /// <summary>
        /// Alignment values are copied one by one to XStringFormat. A value not listed keeps the
        /// XStringFormat default.
        /// </summary>
        public void DrawString(string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format)
        {
            // sometimes the text is Null
            if (s == null)
                return;

            // skip empty string
            if (s.Trim().Length == 0)
                return;

            var newRect = new RectangleF(layoutRectangle.X + _addToX, layoutRectangle.Y, layoutRectangle.Width, layoutRectangle.Height);

            if (_useStandartGraphics)
            {
                // On Mono's printer graphics a layout rectangle draws nothing, so the text is placed
                // by its alignment.
                if (!DrawMonoText(k => _gr.DrawString(s, font, brush, newRect.X * k +
                        (newRect.Width * k - _gr.MeasureString(s, font).Width) * (int)format.Alignment / 2, newRect.Y * k)))
                    _gr.DrawString(s, font, brush, newRect, format);
                return;
            }

            var xBrush = new XSolidBrush(XColor.FromArgb(((SolidBrush)brush).Color.ToArgb()));
            var newFont = new Font(font.FontFamily, font.Size, font.Style, GraphicsUnit.World);
            var xFont = new XFont(newFont.Name, newFont.Size, (XFontStyleEx)newFont.Style);

            var xFormat = new XStringFormat();
            switch (format.Alignment)
            {
                case StringAlignment.Center:
                    xFormat.Alignment = XStringAlignment.Center;
                    break;
                case StringAlignment.Far:
                    xFormat.Alignment = XStringAlignment.Far;
                    break;
                case StringAlignment.Near:
                    xFormat.Alignment = XStringAlignment.Near;
                    break;
                default:
                    break;
            }
            switch (format.LineAlignment)
            {
                case StringAlignment.Center:
                    xFormat.LineAlignment = XLineAlignment.Center;
                    break;
                case StringAlignment.Far:
                    xFormat.LineAlignment = XLineAlignment.Far;
                    break;
                case StringAlignment.Near:
                    xFormat.LineAlignment = XLineAlignment.Near;
                    break;
                default:
                    break;
            }

            if (_pageUnit == GraphicsUnit.Millimeter)
            {
                var x = layoutRectangle.X + _addToX;
                var w = layoutRectangle.Width;
                // A 0.5 mm inset is applied on the aligned side only, at the left for Near and by
                // narrowing the width for Far.
                if(format.Alignment == StringAlignment.Near) 
                {
                    x += 0.5f;
                }
                else if (format.Alignment == StringAlignment.Far)
                {
                    w -= 0.5f;
                }
                var newRect2 = new RectangleF(MmToPointF(x), MmToPointF(layoutRectangle.Y), MmToPointF(w), MmToPointF(layoutRectangle.Height));
                DrawString(_xgr, newRect2, s, xFont, xBrush, xFormat, format);
            }
            else
            {
                // In units other than millimetres the text goes straight to PdfSharp, with no
                // trimming or wrapping.
                _xgr.DrawString(s, xFont, xBrush, new XRect(newRect.X, newRect.Y, newRect.Width, newRect.Height), xFormat);
            }

            newFont.Dispose();
        }


        /// <summary>
        /// Draw string with respection to alignment
        /// </summary>
        /// <param name="zGFX">Graphics object to draw string to</param>
        /// <param name="rectF">Rectangle coordinates to draw string into</param>
        /// <param name="zText">The string</param>
        /// <param name="zFont">The font the string</param>
        /// <param name="zBrush">The brush to use when drawing string</param>
        /// <param name="zFormat">Pdf string format</param>
        /// <param name="stndFormat">Standard Graphics string format</param>
        private static void DrawString(
            XGraphics zGFX, RectangleF rectF, string zText,
            XFont zFont, XBrush zBrush, XStringFormat zFormat, StringFormat stndFormat)
        {
            // A width of 0 or less draws nothing.
            var availableWidth = rectF.Width;
            if((availableWidth <= 0) || string.IsNullOrWhiteSpace(zText))
            {
                return;
            }

            // Without trimming the whole text is handed to PdfSharp in one call.
            if (stndFormat.Trimming == StringTrimming.None)
            {
                zGFX.DrawString(zText, zFont, zBrush, new XRect(rectF.X, rectF.Y, rectF.Width, rectF.Height), zFormat);
                return;
            }

            // Words are split on single spaces only. With character trimming, each word is cut one
            // character at a time until it fits the width.
            var words = zText.Split(' ');
            var WordsWidthTable = new System.Collections.Generic.List<double>();
            for (int i = 0; i < words.Length; i++)
            {
                //trim single word
                if (stndFormat.Trimming == StringTrimming.Character)
                {
                    if (zGFX.MeasureString(words[i], zFont, zFormat).Width > availableWidth)
                    {
                        while (zGFX.MeasureString(words[i], zFont, zFormat).Width > availableWidth)
                        {
                            words[i] = words[i].Substring(0, words[i].Length - 1);
                        }
                    }
                }

                WordsWidthTable.Add(
                    zGFX.MeasureString(words[i], zFont, zFormat).Width);
            }

            //creat lines
            var lines = new System.Collections.Generic.List<string>();
            // Line height is taken from the first word.
            var singleLineMesure = zGFX.MeasureString(words[0], zFont, zFormat).Height;
            double rectHeight = rectF.Height;
            double lineWidth = 0;
            var lineText = "";
            for (int i = 0; i < words.Length; i++)
            {
                // Breaks to a new line when the next word would overflow. Once less than one line
                // of height remains, the loop stops and the remaining words are dropped.
                if ((lineText != "") &&
                    (WordsWidthTable[i] + lineWidth > availableWidth))
                {
                    lines.Add(lineText.Trim());
                    rectHeight -= singleLineMesure;
                    if (rectHeight < singleLineMesure) break;//print only what's visible
                    lineText = "";
                    lineWidth = 0;
                }
                lineText = lineText + words[i] + " ";
                lineWidth += WordsWidthTable[i];
            }
            if(!string.IsNullOrEmpty(lineText.Trim()))
            {
                lines.Add(lineText.Trim());
            }

            // Each line is drawn one line height below the one before, with the same format.
            double lineY = rectF.Y;
            foreach (var line in lines)
            {
                zGFX.DrawString(line, zFont, zBrush, new XRect(rectF.X, lineY, rectF.Width, rectF.Height), zFormat);
                lineY += singleLineMesure;
            }
        }
        #endregion

        #region Image

        public void DrawImage(Image image, float x, float y, float width, float height)
        {
            var newX = x + _addToX;
            if (_useStandartGraphics)
            {
                _gr.DrawImage(image, newX, y, width, height);
            }
            else
            {
                // Conversion to XImage happens on each call, and the PDF path converts the
                // rectangle to points.
                if (_pageUnit == GraphicsUnit.Millimeter)
                    _xgr.DrawImage(FromGdiPlusImage(image), MmToPoint(newX), MmToPoint(y), MmToPoint(width), MmToPoint(height));
                else
                    _xgr.DrawImage(FromGdiPlusImage(image), newX, y, width, height);
            }
        }

        private static XImage FromGdiPlusImage(Image image)
        {
            var stream = new System.IO.MemoryStream();
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            stream.Position = 0;
            return XImage.FromStream(stream);
        }

        #endregion

        /// <summary>
        /// The scale is applied directly to the underlying surface. Coordinates passed to later
        /// calls are not adjusted for it.
        /// </summary>
        public void ScaleTransform(float sx, float sy)
        {
            if(_useStandartGraphics)
            {
                _gr.ScaleTransform(sx, sy);
            }
            else
            {
                _xgr.ScaleTransform(sx, sy);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes whichever surface was wrapped, including one owned by the caller.
        /// </summary>
        public void Dispose()
        {
            if (_gr != null)
                _gr.Dispose();

            if (_xgr != null)
                _xgr.Dispose();
        }

        #endregion
    }
}
