/*
 * Declares Kernel32's SetConsoleCtrlHandler, which adds or removes a console control handler.
 * CtrlType holds the signal codes that the handler receives.
 */
using System;
using System.Runtime.InteropServices;

namespace HIPAAUtilities
{
  public static class HookConsoleClosing
  {
    public delegate bool EventHandler(CtrlType sig);

    [DllImport("Kernel32")]
    public static extern bool SetConsoleCtrlHandler(EventHandler handler, bool add);

    public enum CtrlType
    {
      CTRL_C_EVENT = 0,
      CTRL_BREAK_EVENT = 1,
      CTRL_CLOSE_EVENT = 2,
      CTRL_LOGOFF_EVENT = 5,
      CTRL_SHUTDOWN_EVENT = 6
    }
  }
}
