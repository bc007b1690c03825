/*
 * Provides the single shared log instance, created once with null base arguments.
 */
using HIPAAUtilities;

namespace HIPAA999Master.Classes
  {
  class Log999 : LogUtil
    {
    private static readonly Log999 _instance = new Log999();

    private Log999() : base(null, null)
      {
      }

    public static Log999 GetLog()
      {
      return _instance;
      }
    }
  }
