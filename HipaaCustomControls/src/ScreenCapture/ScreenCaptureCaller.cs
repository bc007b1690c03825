using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace HipaaCustomControls.ScreenCapture
{
    /// <summary>
    /// Watches the application's messages for Ctrl+I (the "Report an Issue" key): the window in
    /// front is saved as a picture in the temp folder, to go with the report, and the help on
    /// reporting an issue opens. Dispose stops watching.
    /// </summary>
    public class ScreenCaptureCaller : IMessageFilter, IDisposable
    {
        private const int WM_KEYDOWN = 0x100;
        private readonly Action<Control> _help;

        public ScreenCaptureCaller(int productCode, Action<Control> help)
        {
            _help = help;
            Application.AddMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN || (Keys)m.WParam.ToInt32() != Keys.I || Control.ModifierKeys != Keys.Control)
                return false;
            Form form = Control.FromHandle(m.HWnd)?.FindForm() ?? Form.ActiveForm;
            if (form != null)
                Capture(form);
            _help?.Invoke(form);
            return true;
        }

        private static void Capture(Form form)
        {
            using (var bitmap = new Bitmap(form.Width, form.Height))
            {
                form.DrawToBitmap(bitmap, new Rectangle(Point.Empty, form.Size));
                bitmap.Save(Path.Combine(Path.GetTempPath(), "ScreenCapture_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png"), ImageFormat.Png);
            }
        }

        public void Dispose()
        {
            Application.RemoveMessageFilter(this);
        }
    }
}
