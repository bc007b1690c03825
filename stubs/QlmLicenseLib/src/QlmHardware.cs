// Stand-in for the machine identification of the commercial licence library QlmLicenseLib.
// It reads what Linux tells of the machine; elsewhere it finds nothing.
using System;
using System.IO;

namespace QlmLicenseLib
{
    public class QlmHardware
    {
        public bool RunningOnVM()
        {
            return ReadText("/proc/cpuinfo").Contains(" hypervisor");
        }

        public string GetSMBiosUUID()
        {
            return ReadText("/sys/class/dmi/id/product_uuid").Trim();
        }

        public string GetMachineName()
        {
            return Environment.MachineName;
        }

        public string GetUniqueSystemIdentifier1()
        {
            return ReadText("/etc/machine-id").Trim();
        }

        private static string ReadText(string path)
        {
            try
            {
                return File.Exists(path) ? File.ReadAllText(path) : "";
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
