using System;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    public static class ApiUtil
    {
        /// <summary>
        /// Brings the window to the front and gives it the focus.
        /// </summary>
        public static bool SetForegroundWindow(IntPtr handle)
        {
            var form = Control.FromHandle(handle) as Form;
            if (form == null)
                return false;
            form.Activate();
            return true;
        }
    }
}
