using System;
using System.IO;

namespace HIPAAUtilities
{
    /// <summary>
    /// Helpers for writing the EDI files that the programs create.
    /// </summary>
    public static class CreateUtil
    {
        private static long _lastTickId;
        private static readonly object LockTickId = new object();

        /// <summary>
        /// Writes the file and logs message followed by the path; an error is logged and gives false.
        /// </summary>
        public static bool WriteToFile(string path, string content, LogUtil log, string message)
        {
            try
            {
                File.WriteAllText(path, content);
                log.LogEvent(message + path);
                return true;
            }
            catch (Exception ex)
            {
                log.ErrorMessage(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds the extension and, when that file already exists, a counter: "C:\out\a" with "999"
        /// gives "C:\out\a.999", then "C:\out\a_1.999".
        /// </summary>
        public static string CheckFileName(string pathWithoutExt, string ext)
        {
            ext = string.IsNullOrEmpty(ext) ? "" : "." + ext.TrimStart('.');
            string fileName = pathWithoutExt + ext;
            for (int i = 1; File.Exists(fileName); i++)
            {
                fileName = pathWithoutExt + "_" + i + ext;
            }
            return fileName;
        }

        /// <summary>
        /// A nine-digit control number taken from the clock, different on every call.
        /// </summary>
        public static string CreateTickId()
        {
            lock (LockTickId)
            {
                long id = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond % 1000000000;
                if (id <= _lastTickId && _lastTickId - id < 500000000)
                {
                    id = (_lastTickId + 1) % 1000000000;
                }
                _lastTickId = id;
                return id.ToString("D9");
            }
        }
    }
}
