using System;
using System.Net;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    public static class ProgramUtil
    {
        /// <summary>
        /// What every program sets before its first window: visual styles, TLS 1.2 for its web
        /// calls, and the log for exceptions that nothing else caught.
        /// </summary>
        public static void SetDefaultAppSettings(LogUtil log)
        {
            Application.EnableVisualStyles();
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            Application.ThreadException += (sender, e) => log.ErrorMessage(e.Exception);
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                if (e.ExceptionObject is Exception ex)
                {
                    log.ErrorMessage(ex);
                }
            };
        }
    }
}
