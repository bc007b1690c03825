using System;
using System.Windows.Forms;

namespace HipaaCustomControls.ScreenCapture
{
    /// <summary>
    /// Watches the application's messages for Ctrl+I (the "Report an Issue" key) and then opens the
    /// help topic on reporting an issue. Dispose stops watching.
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
            _help?.Invoke(Control.FromHandle(m.HWnd));
            return true;
        }

        public void Dispose()
        {
            Application.RemoveMessageFilter(this);
        }
    }
}
