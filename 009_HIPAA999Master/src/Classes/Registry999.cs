/*
 * Keeps one Registry999, created by the static constructor. In stand-alone mode it registers the
 * application's option, database, export and image keys and becomes the shared _childInstance that
 * GetRegistryWrapper returns. Otherwise it registers no keys, and GetRegistryWrapper returns
 * whatever _childInstance already holds. GetRegistryWrapper999 always returns this instance.
 */
using HIPAAUtilities;

namespace HIPAA999Master.Classes
{
  public class Registry999 : RegistryUtil
  {
    private static readonly Registry999 m_instance;

    static Registry999()
    {
      m_instance = new Registry999();
      if (Program.IsStandAloneApp)
      {
        _childInstance = m_instance;
      }
    }

    /// <summary>
    /// Returns before registering any key unless the program runs stand-alone.
    /// </summary>
    private Registry999()
    {
      if (!Program.IsStandAloneApp)
      {
        return;
      }
      AddItem("LastDirectory", "Options");
      AddItem("InfoBar", "Options");
      CommonDatabaseKeys();
      AddItem("Print", "Options");
      AddItem("Screen", "Options");
      AddItem("OutputMode", "Options");
      AddItem("PrinterName", "Options");
      AddItem("ProcessedFiles", "Options");
      AddItem("ProcessedFilesDir", "Options");
      AddItem("Log", "Options");
      AddItem("999Ack", "Database Server");
      AddItem("999Transaction", "Database Server");
      AddItem("999Segment", "Database Server");
      AddItem("999Element", "Database Server");
      AddItem("999AckFields", "SQLExport");
      AddItem("999TransactionFields", "SQLExport");
      AddItem("999SegmentFields", "SQLExport");
      AddItem("999ElementFields", "SQLExport");
      ImageFileKeys();
    }

    public static Registry999 GetRegistryWrapper999()
    {
      return m_instance;
    }

    public static RegistryUtil GetRegistryWrapper()
    {
      return _childInstance;
    }
  }
}
