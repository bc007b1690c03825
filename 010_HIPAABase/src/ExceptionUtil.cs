/*
 * Extension methods that format an exception as a multi-line report and show that report in a
 * message box.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace HIPAABase
{
    public static class ExceptionUtil
    {
        public static string MessageFromException(this Exception ex)
        {
            try
            {
                // Frame 0 is where the exception was thrown, and file and line are filled in only
                // when debug symbols are available. If building the detailed text throws, for
                // example when the trace has no frames and GetFrame returns null, the catch falls
                // back to the message, inner exception and stack text alone.
                var stackTrace = new StackTrace(ex, true);
                StackFrame sf = stackTrace.GetFrame(0);

                return $"{ex.Message}{Environment.NewLine}{Environment.NewLine}{ex.InnerException}{Environment.NewLine}{Environment.NewLine}Error occurs:" +
                $"{Environment.NewLine}{ex.StackTrace}{Environment.NewLine}At {sf.GetFileName()} Method {sf.GetMethod()} Line {sf.GetFileLineNumber()}";
            }
            catch
            {
                return $"{ex.Message}{Environment.NewLine}{Environment.NewLine}{ex.InnerException}{Environment.NewLine}{Environment.NewLine}" +
                $"Error occurs:{Environment.NewLine}{ex.StackTrace}";
            }
        }

        public static void MessageBoxWithException(this Exception ex)
        {
            MessageBox.Show(MessageFromException(ex), ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
    }
}
