/*
 * Holds one shared LogUtil for the application, created lazily with double-checked locking and
 * with file opening and messages set off.
 */
using HIPAAUtilities;

namespace EDI_Exchange.Classes
{
  public class LogExchange : LogUtil
  {
    private static LogExchange _instance;
    private static readonly object lockObj = new object();

    public static LogExchange Instance
    {
      get
      {
        if (_instance == null)
        {
          lock (lockObj)
          {
            // The second check stops two threads that both saw null from each creating an
            // instance.
            if (_instance == null)
              _instance = new LogExchange();
          }
        }
        return _instance;
      }
    }

    private LogExchange() : base(null, null)
    {
      FileIsOpen = false;
      WithoutMessage = false;
    }
  }
}
