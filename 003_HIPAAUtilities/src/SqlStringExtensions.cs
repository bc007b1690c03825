using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace HIPAABase.SQL
{
    /// <summary>
    /// Checks on text that goes into SQL statements.
    /// </summary>
    public static class SqlStringExtensions
    {
        /// <summary>
        /// True when the text holds a quote, a statement separator or a comment.
        /// </summary>
        public static bool IsSQLInjection(this string value)
        {
            return value != null && Regex.IsMatch(value, @"'|;|--|/\*|\*/");
        }

        public static bool IsJson(this string value)
        {
            value = value?.Trim() ?? "";
            if (!(value.StartsWith("{") && value.EndsWith("}")) && !(value.StartsWith("[") && value.EndsWith("]")))
                return false;
            try
            {
                JToken.Parse(value);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
