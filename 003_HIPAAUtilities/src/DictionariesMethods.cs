/*
 * Extension helpers that turn code-to-description dictionaries into display text and fill WinForms
 * combo boxes and grid combo columns with "code - desc" items. Lookups fall back to the key itself
 * when the dictionary is null or lacks it, so callers still get printable text. The combo fillers
 * format items through CodeWithDesc and catch exceptions, showing them in an error box instead of
 * throwing. The allowedCodes overloads limit the items to a space-separated list of codes, in that
 * list's order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HIPAABase.Messages;

namespace HIPAAUtilities
{
    public static class DictionariesMethods
    {
        /// <summary>
        /// Returns the stored description, or the key unchanged when dict is null or has no such
        /// key; e.g. a missing "X9" gives "X9".
        /// </summary>
        public static string RefLookUpInDict(this Dictionary<string, string> dict, string key)
        {
            string result;
            return (dict != null && dict.TryGetValue(key, out result)) ? result : key;
        }

        /// <summary>
        /// Same fallback to the key, but a found description is shortened to at most length
        /// characters at a word boundary.
        /// </summary>
        public static string RefLookUpInDict(this Dictionary<string, string> dict, string key, int length)
        {
            string result;
            return (dict != null && dict.TryGetValue(key, out result)) ? CutTextWithoutCuttingWords(result, length) : key;
        }

        /// <summary>
        /// A lookup result equal to the key counts as not found, so a description identical to its
        /// code yields just the code; otherwise the result is "code - desc" with any tail from the
        /// last tab removed.
        /// </summary>
        public static string GetDescription(this Dictionary<string, string> dict, string key)
        {
            var result = RefLookUpInDict(dict, key);
            return (result != key) ? CodeWithDesc(key, result, true) : key;
        }

        /// <summary>
        /// Replaces all items with one "code - desc" entry per pair, in the dictionary's
        /// enumeration order; a null dict makes the loop throw into the catch.
        /// </summary>
        public static void FillComboBox(this ComboBox comboBox, Dictionary<string, string> dict)
        {
            try
            {
                comboBox.Items.Clear();
                foreach (var kvp in dict)
                {
                    comboBox.Items.Add(CodeWithDesc(kvp.Key, kvp.Value));
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), ex.GetType().ToString());
            }
        }

        public static void FillComboBoxColumn(this DataGridViewComboBoxColumn comboBoxColumn, Dictionary<string, string> dict)
        {
            try
            {
                if (comboBoxColumn == null) return;
                comboBoxColumn.Items.Clear();
                foreach (var kvp in dict)
                {
                    comboBoxColumn.Items.Add(CodeWithDesc(kvp.Key, kvp.Value));
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), ex.GetType().ToString());
            }
        }

        public static void FillComboBox(this ComboBox comboBox, Dictionary<string, string> dict, string allowedCodes)
        {
            try
            {
                // An empty allowedCodes leaves the combo box untouched, keeping its old items; "A
                // B C" splits into three codes.
                if (string.IsNullOrEmpty(allowedCodes)) return;
                var codes = allowedCodes.Split(' ');
                if (codes.Length == 0) return;
                FillComboBox(comboBox, dict, codes);
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), ex.GetType().ToString());
            }
        }

        /// <summary>
        /// With checkForTab, text from the last tab onward is dropped, e.g. "Yes\tnote" becomes
        /// "Yes"; a tab at index 0 is kept because only i &gt; 0 cuts.
        /// </summary>
        private static string CodeWithDesc(string code, string desc, bool checkForTab = false)
        {
            if (checkForTab)
            {
                var i = desc.LastIndexOf('\t');
                if (i > 0) desc = desc.Substring(0, i);
            }
            return code + " - " + desc;
        }

        /// <summary>
        /// Items follow codesToFill order, and codes absent from dict appear as the bare code. A
        /// null dict shows a warning naming the combo box and keeps its existing items.
        /// </summary>
        public static void FillComboBox(this ComboBox comboBox, Dictionary<string, string> dict, IEnumerable<string> codesToFill)
        {
            try
            {
                if (dict == null)
                {
                    HIPAAMessageBox.ShowWarning("Dictionary for " + comboBox.Name + " was not found", "Error");
                    return;
                }
                comboBox.Items.Clear();
                foreach (var code in codesToFill)
                {
                    comboBox.Items.Add(dict.ContainsKey(code) ? CodeWithDesc(code, dict[code]) : code);
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), ex.GetType().ToString());
            }
        }

        /// <summary>
        /// The column is not cleared first, so these codes are appended after any items it already
        /// has.
        /// </summary>
        public static void FillComboBoxColumn(this DataGridViewComboBoxColumn comboBoxColumn, Dictionary<string, string> dict, string allowedCodes)
        {
            try
            {
                if (string.IsNullOrEmpty(allowedCodes)) return;
                if (comboBoxColumn == null) return;
                var codes = allowedCodes.Split(' ');
                if (codes.Length == 0) return;
                foreach (var code in codes)
                {
                    comboBoxColumn.Items.Add(dict.ContainsKey(code) ? CodeWithDesc(code, dict[code]) : code);
                }
            }
            catch (Exception ex)
            {
                HIPAAMessageBox.ShowError(LogUtil.MessageFromException(ex), ex.GetType().ToString());
            }
        }

        /// <summary>
        /// Returns empty for blank input or a non-positive limit, and the input unchanged when it
        /// already fits.
        /// </summary>
        public static string CutTextWithoutCuttingWords(string input, int maxLength)
        {
            if (string.IsNullOrWhiteSpace(input) || maxLength <= 0)
            {
                return string.Empty;
            }

            if (input.Length <= maxLength)
            {
                return input;
            }

            // Find the last space within the maxLength or right after it
            string substring = input.Substring(0, maxLength);
            // Looks one character past the limit so a space right after it counts: for "hello
            // world foo" with 11, index 11 is a space and "hello world" stays whole; with 8,
            // "hello wor" has its last space at 5, giving "hello". The +1 stays in range because
            // input is longer than maxLength.
            int lastSpaceIndex = input.Substring(0, maxLength + 1).LastIndexOf(' ');

            if (lastSpaceIndex > 0)
            {
                return substring.Substring(0, lastSpaceIndex).TrimEnd();
            }

            return substring; // If no space found, return the substring (maybe cut a big word)
        }
    }
}
