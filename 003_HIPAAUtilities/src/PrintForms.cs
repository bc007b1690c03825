/*
 * Base for printed forms that draws through a HipaaGraphics set to millimetres over either a GDI+
 * Graphics or a PDF XGraphics, with a pen and brush whose colour comes from registry settings.
 * Each constructor stores the registry and log and resets the page counters; then either it only
 * picks the colour or it builds the printer, which SetGraphics can also do later. Building the
 * printer picks the colour, then draws any trial watermark at once, before the form's own content.
 * Static helpers estimate text positions from character counts, and Dispose releases the printer,
 * pen and brush.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using HIPAABase.License;

namespace HIPAAUtilities
{
    public abstract class PrintForms : IDisposable
    {
        public HipaaGraphics oPrinter;
        public Pen DrawPen; // Pen to draw a Box (rectangle)
        public Brush PaintBrush; // solid brush to fill a Box

        protected readonly RegistryUtil reg;
        protected readonly LogUtil log;


        // Char width in Font with Height 8
        protected const float CharWidth = 1.68F;

        /// <summary>
        /// PageUnit must be millimetres before SetWatermark runs, because the watermark positions
        /// are in millimetres; DetermineColor runs again here, so each new graphics gets a fresh
        /// pen and brush.
        /// </summary>
        private void InitializePrinter(Graphics gr)
        {
            oPrinter = new HipaaGraphics(gr)
            {
                PageUnit = GraphicsUnit.Millimeter
            };
            DetermineColor();
            SetWatermark();
        }

        private void InitializePrinter(PdfSharp.Drawing.XGraphics gr)
        {
            oPrinter = new HipaaGraphics(gr)
            {
                PageUnit = GraphicsUnit.Millimeter
            };
            DetermineColor();
            SetWatermark();
        }

        private void Initialize()
        {
            PageNumber = 1;
            MaxPage = 1;
        }

        /// <summary>
        /// With no graphics here, oPrinter stays null until SetGraphics is called.
        /// </summary>
        protected PrintForms(RegistryUtil regUtil, LogUtil logUtil)
        {
            reg = regUtil;
            log = logUtil;
            Initialize();
            DetermineColor();
        }

        protected PrintForms(Graphics gr, RegistryUtil registryUtil, LogUtil logUtil) 
        {
            reg = registryUtil;
            log = logUtil;
            Initialize();
            InitializePrinter(gr);
        }

        protected PrintForms(PdfSharp.Drawing.XGraphics gr, RegistryUtil registryUtil, LogUtil logUtil)
        {
            reg = registryUtil;
            log = logUtil;
            Initialize();
            InitializePrinter(gr);
        }


        /// <summary>
        /// The estimate is raised to at least textOffset; for example "Name:" at 10 gives 10 + 5 *
        /// 1.68 = 18.4, and with a textOffset of 20 the result is 20.
        /// </summary>
        protected static float CountTextPos(string labelText, float startPos, float textOffset)
        {
            float res = CountTextPos(labelText, startPos);

            if (res < textOffset)
                res = textOffset;

            return res;
        }

        protected static float CountTextPos(string labelText, float startPos)
        {
            float len = labelText.Length * CharWidth;
            return startPos + len;
        }

        /// <summary>
        /// Rounds up so a part-filled row counts: 7 columns at 3 per row gives ceil(2.33) = 3 rows;
        /// columnsInRow is expected to be positive.
        /// </summary>
        protected static int RowsCount(int columnsCount, int columnsInRow)
        {
            return (int)Math.Ceiling((double)columnsCount / columnsInRow);
        }

        public void SetGraphics(Graphics gr)
        {
            InitializePrinter(gr);
        }

        public void SetGraphics(PdfSharp.Drawing.XGraphics gr)
        {
            InitializePrinter(gr);
        }

        /// <summary>
        /// Red is the default; "Printer" reads the "Print" key, "Image" reads "Image", and any
        /// other mode reads "Screen". Only the exact text "Black" gives black, and the pen is 0.1
        /// units wide, which is 0.1 mm once the printer is set up.
        /// </summary>
        private void DetermineColor() 
        {
            Color pColor = Color.Red;
            if (reg["OutputMode"] != null)
            {
                if ((string)reg["OutputMode"] == "Printer")
                {
                    if (reg["Print"] != null)
                        pColor = (string)reg["Print"] == "Black" ? Color.Black : Color.Red;
                }
                else if ((string)reg["OutputMode"] == "Image")
                {
                    if (reg["Image"] != null)
                        pColor = (string)reg["Image"] == "Black" ? Color.Black : Color.Red;
                }
                else if (reg["Screen"] != null)
                    pColor = (string)reg["Screen"] == "Black" ? Color.Black : Color.Red;
            }
            DrawPen = new Pen(pColor, 0.1f);
            PaintBrush = new SolidBrush(pColor);
        }

        /// <summary>
        /// Short qualifiers get 1.9 per character and longer ones 1.6, with an 80 cap: 10
        /// characters give pos + 19, 30 give pos + 48, and 60 would give pos + 96, which is capped
        /// to pos + 80.
        /// </summary>
        protected static float DefineRefPosition(string refQual, float pos)
        {
            if (string.IsNullOrEmpty(refQual))
                return pos;

            float refPos = refQual.Length > 20
                ? pos + refQual.Length * 1.6f
                : pos + refQual.Length * 1.9f;
            if (refPos > pos + 80)
                refPos = pos + 80;

            return refPos;
        }

        public int MaxPage { get; set; }

        public int PageNumber { get; set; }

        /// <summary>
        /// Draws only when output is not screen and the licence is an evaluation, and not on three
        /// listed machine names. Any exception, including a null oPrinter, is logged instead of
        /// thrown.
        /// </summary>
        private void SetWatermark()
        {
            try
            {
                var presProject = this.reg.RegistryValue("OutputMode");
                if (string.IsNullOrEmpty(presProject) || presProject == "Screen")
                    return;

                if (ProgramLicense.CurrentLicense.IsEvaluation == false)
                    return;


                var machineNmae = Environment.MachineName;

                if (machineNmae == "DEVHOST-A.example")
                    return;

                if (machineNmae == "DEVHOST-B.example")
                    return;

                if (machineNmae == "DEVHOST-C.example")
                    return;

                SolidBrush brush = new SolidBrush(Color.FromArgb(233, 150, 150, 150));
                Font hugeFont = new Font("Arial", 72);

                // The large lines fall at y = 25, 87, 149 and 211, and the smaller lines below at
                // 54, 116, 178 and 240, so the two sizes alternate down the page.
                for (int i = 0; i < 4; i++)
                    oPrinter.DrawString("Trial Software", hugeFont, brush, 30, 25 + 62 * i);

                Font smallerFont = new Font("Arial", 36);
                for (int i = 54; i <= 240; i += 62)
                {
                    oPrinter.DrawString("commercial use prohibited", smallerFont, brush, 35, i);
                }

                smallerFont.Dispose();
                hugeFont.Dispose();
                brush.Dispose();
            }
            catch (Exception ex)
            {
                log.ErrorMessage(ex);
            }
        }


        #region IDisposable Implemenatation

        /// <summary>
        /// Each field is set to null after disposal, so a second call skips it.
        /// </summary>
        public virtual void Dispose()
        {
            if (oPrinter != null)
            {
                oPrinter.Dispose();
                oPrinter = null;
            }

            if (DrawPen != null)
            {
                DrawPen.Dispose();
                DrawPen = null;
            }

            if (PaintBrush != null)
            {
                PaintBrush.Dispose();
                PaintBrush = null;
            }
        }

        #endregion
    }
}
