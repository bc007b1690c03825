using System.Linq;

namespace HIPAAUtilities
{
    public static class CmdUtil
    {
        /// <summary>
        /// Parameters are separated by commas, not by spaces: the words are joined with single
        /// spaces and split at the commas, so "C:\in box\a.999," "XP" gives "C:\in box\a.999" and "XP".
        /// </summary>
        public static string[] TransformArguments(string[] args)
        {
            string argsString = string.Join(" ", args.Select(a => a.Trim()));
            return argsString.Trim(',', ' ').Split(',').Select(a => a.Trim()).Where(a => a.Length > 0).ToArray();
        }
    }
}
