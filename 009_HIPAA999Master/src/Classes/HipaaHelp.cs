/*
 * Points the shared help path at the help file in the application's startup folder.
 */
using System.Windows.Forms;
using HIPAABase;

namespace HIPAA999Master.Classes
  {
  class HipaaHelp : HelpBase
    {
    public static void SetHelp()
      {
      _helpPath = Application.StartupPath + @"\Help\HIPAA999Master.chm";
      }
    }
  }
