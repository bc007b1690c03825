using System;
using System.Runtime.InteropServices;

namespace HIPAAUtilities
{
    public static class HDPIWrapper
    {
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        /// <summary>
        /// Tells Windows that the program scales itself on high-DPI screens; elsewhere nothing to do.
        /// </summary>
        public static void SetHDPI()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6)
                return;
            SetProcessDPIAware();
        }
    }
}
