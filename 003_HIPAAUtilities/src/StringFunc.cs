/*
 * Converts raw fixed-width field values into display text: compact digit dates and times, ZIP
 * codes, SSNs, phone numbers, amounts and percentages. It also backs WinForms screens with
 * combo-box lookups, a prompt dialog, file-name cleanup and keystroke checks. All methods are
 * static and share only the read-only EngCulture. SSN builds on Format, Phone on IsNumeric, and
 * SplitSeveralRows on Split. The GetCode helpers treat the text before the first space of an item
 * as its code. Many formatters return the input unchanged, or an empty string, when it does not
 * fit.
 */
using HIPAABase.Messages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    public static class StringFunc
    {
        /// <summary>
        /// en-US with user overrides turned off, so formatting done with it ignores the machine's
        /// regional customizations and gives the same text on every workstation.
        /// </summary>
        public static readonly CultureInfo EngCulture = new CultureInfo("en-US", false);

        /// <summary>
        /// Returns the pintPos-th piece (1-based) of pstrRange split on the single delimiter
        /// character, e.g. ("A*B*C", 2, "*") gives "B". A position past the last piece, or zero or
        /// negative, hits the IndexOutOfRangeException branch and yields "". A null string, or a
        /// delimiter not exactly one character long, comes out as ApplicationException.
        /// </summary>
        public static string Range(string pstrRange, int pintPos, string pstrDelimiter)
        {
            string strReturn;
            try
            {
                strReturn = pstrRange.Split(Convert.ToChar(pstrDelimiter))[pintPos - 1];
            }
            catch (System.IndexOutOfRangeException)
            {
                strReturn = "";
            }
            catch (Exception e)
            {
                throw new ApplicationException(string.Format("Unhandled error in Function 'Range' :{0}", e.Message));
            }
            return strReturn;
        }

        /// <summary>
        /// True only for plain digits with an optional "." decimal point, whatever the current
        /// culture: no sign, spaces or thousands separators are allowed. So "12.5" passes while
        /// "-5" and " 7" fail, and null or empty gives false.
        /// </summary>
        public static bool IsNumeric(string NumStr) {
            double Result;
            return double.TryParse(NumStr, NumberStyles.AllowDecimalPoint, new NumberFormatInfo() { NumberDecimalSeparator = "." }, out Result);
        }

        /// <summary>
        /// The format code picks which character positions of a compact value are read and how they
        /// are joined, e.g. "12345678" under "D8" gives "56/78/1234" and under "D8-&gt;D6" gives
        /// "56/78/34". Input too short for the chosen code makes Substring throw, and the catch
        /// turns that into "".
        /// </summary>
        public static string DateFormat(this string DateString, string FormatCode)
        {
            string DateStr = "";
            if (string.IsNullOrEmpty(DateString))
            {
                return string.Empty;
            }
            try
            {
                switch (FormatCode)
                {
                    // The middle group is taken from the last two characters rather than a fixed
                    // index, so a longer value still contributes its final two characters there.
                    case "D8":
                        DateStr = DateString.Substring(4, 2) + "/" +
                            DateString.Substring(DateString.Length - 2) + "/" +
                            DateString.Substring(0, 4);
                        break;
                    case "D8->D6":
                        DateStr = DateString.Substring(4, 2) + "/" +
                            DateString.Substring(DateString.Length - 2) + "/" +
                            DateString.Substring(2, 2);
                        break;
                    // Two eight-digit values joined by one separator character at index 8:
                    // "12345678-ABCDEFGH" gives "56/78/1234-EF/GH/ABCD".
                    case "RD8":
                        DateStr = DateString.Substring(4, 2) + "/" +
                            DateString.Substring(6, 2) + "/" +
                            DateString.Substring(0, 4);
                        DateStr += "-" + DateString.Substring(13, 2) + "/" +
                            DateString.Substring(15, 2) + "/" +
                            DateString.Substring(9, 4);
                        break;
                    // "123456" gives "34/56/12"; the middle group again comes from the last two
                    // characters.
                    case "D6":
                        DateStr = DateString.Substring(2, 2) + "/" +
                            DateString.Substring(DateString.Length - 2) + "/" +
                            DateString.Substring(0, 2);
                        break;
                    // Two six-digit values with a separator at index 6: "123456-abcdef" gives
                    // "34/56/12-cd/ef/ab".
                    case "RD6":
                        DateStr = DateString.Substring(2, 2) + "/" +
                            DateString.Substring(4, 2) + "/" +
                            DateString.Substring(0, 2);
                        DateStr += "-" + DateString.Substring(9, 2) + "/" +
                            DateString.Substring(11, 2) + "/" +
                            DateString.Substring(7, 2);
                        break;
                    // Everything after the first two characters forms the second part, so "1234"
                    // gives "12/34" and "12345" gives "12/345".
                    case "MD":
                        DateStr = DateString.Substring(0, 2) + "/" +
                            DateString.Substring(2);
                        break;
                    // Only lengths 2, 4 and 6 or more are formatted: "123456789" gives "12:34:56"
                    // with extra characters ignored, "1234" gives "12:34", "12" gives "12:00".
                    // Lengths 1, 3 and 5 leave the result empty.
                    case "TM":
                        if (DateString.Length >= 6)
                        {
                            DateStr = (DateString.Substring(0, 2) + ":" +
                            DateString.Substring(2, 2) + ":" +
                            DateString.Substring(4, 2)).Trim(Convert.ToChar(":"));

                        }
                        else if (DateString.Length == 4)
                        {
                            DateStr = (DateString.Substring(0, 2) + ":" +
                            DateString.Substring(2, 2)).Trim(Convert.ToChar(":"));
                        }
                        else if (DateString.Length == 2)
                        {
                            DateStr = DateString.Substring(0, 2) + ":00";
                        }
                        break;
                    // A 10-character value is padded with "00" so it takes the 12-character
                    // branch: "1234567890" gives "56/78/1234-90:00". Lengths 8, 9, 11 or above 12
                    // keep only the date part, and anything shorter than 8 returns "".
                    case "DT":
                        if (DateString.Length == 10)
                        {
                            DateString = DateString + "00";
                        }
                        if (DateString.Length == 12)
                        {
                            DateStr = DateString.Substring(4, 2) + "/" +
                            DateString.Substring(6, 2) + "/" +
                            DateString.Substring(0, 4);
                            DateStr += "-" + DateString.Substring(8, 2) + ":" +
                                DateString.Substring(10);
                        }
                        else if (DateString.Length >= 8)
                        {
                            DateStr = DateString.Substring(4, 2) + "/" +
                            DateString.Substring(6, 2) + "/" +
                            DateString.Substring(0, 4);
                        }
                        else
                        {
                            return "";
                        }
                        break;
                    case "RTM":
                        // A time range such as "0800-1700" gives "08:00-17:00"; the character at
                        // index 4 is the separator.
                        DateStr = DateString.Substring(0, 2) + ":" +
                            DateString.Substring(2, 2) + "-" +
                            DateString.Substring(5, 2) + ":" +
                            DateString.Substring(7, 2);
                        break;
                    // An unknown format code leaves DateStr empty, so the call returns "".
                    default:
                        break;
                }
                // Blank input produces only separators and spaces; eight spaces under "D8" give "
                // /  /    ", which trims to "/  /". These leftovers, like the lone ":" that four
                // spaces under "TM" trim to, are returned as "".
                if (DateStr.Trim() == "//")
                {
                    DateStr = "";
                }
                if (DateStr.Trim() == "/  /")
                {
                    DateStr = "";
                }
                if (DateStr.Trim() == ":")
                {
                    DateStr = "";
                }
                if (DateStr.Trim() == "//-//")
                {
                    DateStr = "";
                }
                // Drops a trailing "-//" so a range whose second half came out empty shows just
                // its first part.
                if (DateStr.Length > 8 && DateStr.Substring(DateStr.Length - 3) == "-//")
                {
                    DateStr = DateStr.Substring(0, DateStr.Length - 3);
                }
                return DateStr;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Parses with the current culture but writes the number with en-US, then strips leading
        /// zeros: "007" gives "7", "0.25" gives ".25" and "-0.5" gives "-.5". Zero is returned as
        /// "0", and text that does not parse is returned unchanged.
        /// </summary>
        public static string NumberFormat(string Instring)
        {
            double ret;
            if (double.TryParse(Instring, out ret))
            {
                if (ret == 0)
                {
                    return ret.ToString();
                }
                string tmp = ret.ToString(EngCulture);
                if (ret < 0)
                {
                    return "-" + tmp.TrimStart('-').TrimStart('0');
                }
                else
                {
                    return tmp.TrimStart('0');
                }
            }
            return Instring;
        }

        /// <summary>
        /// Inserts a dash only into a nine-character value, so "123456789" gives "12345-6789"; any
        /// other length, five included, is returned as is.
        /// </summary>
        public static string Zip(string Instring)
        {
            string zip = Instring;
            if (Instring.Length == 9)
            {
                zip = Instring.Substring(0, 5) + "-" + Instring.Substring(5);
            }
            return zip;
        }

        /// <summary>
        /// A nine-character value is shaped by the "@@@-@@-@@@@" mask, so "ABCDEFGHI" gives
        /// "ABC-DE-FGHI"; other lengths pass through unchanged.
        /// </summary>
        public static string SSN(string Instring)
        {
            string ssn = Instring;
            if (Instring.Length == 9)
            {
                ssn = Format(ssn, "@@@-@@-@@@@");
            }
            return ssn;
        }

        /// <summary>
        /// Fills each '@' in the mask, left to right, with the next character of StrToFormat and
        /// copies every other mask character as it is. A leading '!' selects start alignment, and
        /// the count of '@' decides how the input is fitted before filling.
        /// </summary>
        public static string Format(string StrToFormat, string StrHowFormat)
        {
            int strlength = 0;
            bool fromStart = false;
            // An empty mask makes Substring(0, 1) throw here.
            if (StrHowFormat.Substring(0, 1) == "!")
            {
                fromStart = true;
                StrHowFormat = StrHowFormat.Substring(1);
            }

            char[] fmChar = StrHowFormat.ToCharArray();

            foreach (char item in fmChar)
            {
                if (item == '@')
                {
                    strlength++;
                }
            }

            string tail = "";
            string fStr;

            // Short input is padded with spaces, on the right with '!' and on the left without:
            // Format("12", "@@-@@") gives "  -12", and Format("12", "!@@-@@") gives "12-  ".
            if (StrToFormat.Length < strlength)
            {
                fStr = fromStart ? StrToFormat.PadRight(strlength) : StrToFormat.PadLeft(strlength);
            }
            else if (StrToFormat.Length > strlength)
            {
                // Long input keeps its first strlength characters for the mask. With '!' the rest
                // is dropped; without it, the rest is appended unformatted: Format("1234567",
                // "@@-@@") gives "12-34567", while "!@@-@@" gives "12-34".
                if (fromStart)
                {
                    tail = "";
                    fStr = StrToFormat.Substring(0, strlength);
                }
                else
                {
                    tail = StrToFormat.Substring(strlength);
                    fStr = StrToFormat.Substring(0, strlength);
                }
            }
            else
            {
                fStr = StrToFormat;
            }

            char[] formStr = fStr.ToCharArray();
            int cpos = 0;
            fStr = "";
            // cpos stays within formStr because fStr now holds exactly as many characters as the
            // mask has '@' placeholders.
            for (int i = 0; i < fmChar.Length; i++)
            {
                if (fmChar[i] == '@')
                {
                    fmChar[i] = formStr[cpos];
                    cpos++;
                }
                fStr = fStr + fmChar[i].ToString(EngCulture);
            }
            fStr = fStr + tail;
            return fStr;
        }

        /// <summary>
        /// Accepts any numeric style under en-US, so "1,234.5" and "$1,234.5" both give
        /// "$1,234.50"; text that does not parse gives "".
        /// </summary>
        public static string FormatC(string StrToFormat)
        {
            double i;
            if(!double.TryParse(StrToFormat, NumberStyles.Any, EngCulture, out i))
            {
                return "";
            }
            return i.ToString("C2", EngCulture);
        }

        /// <summary>
        /// Parses and formats with the current culture; "P2" multiplies by 100, so "0.125" shows
        /// 12.50 with the culture's percent sign placement. Unparsable text is returned unchanged.
        /// </summary>
        public static string FormatP(string StrToFormat)
        {
            double i;
            string res = StrToFormat;
            if (double.TryParse(StrToFormat, out i))
            {
                res = i.ToString("P2");
            }

            return res;
        }

        /// <summary>
        /// Only values IsNumeric accepts are reshaped, so input already holding dashes, spaces or
        /// parentheses is returned as is. Ten characters give "(123) 456-7890" and seven give
        /// "456-7890"; other lengths stay unchanged.
        /// </summary>
        public static string Phone(string strToFormat)
        {
            string strPhone = strToFormat;

            if (IsNumeric(strToFormat))
            {
                if (strToFormat.Length == 10)
                {
                    strPhone = "(" + strToFormat.Substring(0, 3) + ") " +
                        strToFormat.Substring(3, 3) +
                        "-" + strToFormat.Substring(6);
                }
                else if (strToFormat.Length == 7)
                {
                    strPhone = strToFormat.Substring(0, 3) +
                        "-" + strToFormat.Substring(3);
                }
            }
            return strPhone;
        }

        /// <summary>
        /// Weeks start on Monday, and week 1 is the first week with at least four days in the year.
        /// The number is returned as en-US text.
        /// </summary>
        public static string WeekNumber(this DateTime dtPassed)
        {
            return EngCulture.Calendar.GetWeekOfYear(dtPassed, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday).ToString(EngCulture);
        }

        /// <summary>
        /// Keeps only the leading run of digits after trimming: "  42abc" gives "42", while "abc"
        /// and "-5" give "0" because the anchored pattern matches at most once and never a sign. A
        /// run too large for int also fails TryParse and gives "0".
        /// </summary>
        public static string Val(string value)
        {
            string strRet = string.Empty;

            foreach (Match m in Regex.Matches(value.Trim(), @"^\d+"))
            {
                strRet += m.ToString();
            }
            int i = 0;
            int.TryParse(strRet, out i);
            return i.ToString(EngCulture);
        }

        /// <summary>
        /// Remainders 11 to 13 (11, 112, 213 and so on) take "th" before the last-digit rule: 21
        /// gives "21st", 112 gives "112th". Negative values leave negative remainders that match no
        /// case, so each of them gets "th", as does 0.
        /// </summary>
        public static string GetOrdinal(int value)
        {
            switch (value % 100)
            {
                case 11:
                case 12:
                case 13:
                    return value + "th";
            }
            switch (value % 10)
            {
                case 1:
                    return string.Concat(value, "st");
                case 2:
                    return string.Concat(value, "nd");
                case 3:
                    return string.Concat(value, "rd");
                default:
                    return string.Concat(value, "th");
            }
        }

        /// <summary>
        /// Wraps text into pieces of at most length characters, breaking at the last space in each
        /// window and cutting hard when the window has none. Text no longer than length comes back
        /// whole and untrimmed as one element. ("alpha beta gamma", 8) gives "alpha", "beta",
        /// "gamma", and ("abcdefghij", 4) gives "abcd", "efgh", "ij".
        /// </summary>
        public static string[] Split(string strToSplit, int length)
        {
            string[] strRet;
            if (length >= strToSplit.Length)
            {
                strRet = new string[1];
                strRet[0] = strToSplit;
                return strRet;
            }

            List<string> tmpstr = new List<string>();
            while (!string.IsNullOrEmpty(strToSplit))
            {
                string tmp = strToSplit.Substring(0, Math.Min(length, strToSplit.Length)).Trim();
                // The else branch takes the final window, shorter than length, and ends the loop.
                if (length <= strToSplit.Length)
                {
                    // A window that shrank when trimmed had spaces at its edge, so it is taken
                    // whole and the remainder starts after its trimmed length: "abc  defg" with
                    // length 5 yields "abc", then "defg".
                    if (length > tmp.Length)
                    {
                        tmpstr.Add(tmp);
                        if (strToSplit.Length > tmp.Length)
                        {
                            strToSplit = strToSplit.Substring(tmp.Length).Trim();
                            continue;
                        }
                    }
                    int pos = length;
                    int pos1 = tmp.LastIndexOf(' ');
                    if (pos1 > 0)
                    {
                        pos = pos1;
                    }
                    tmpstr.Add(tmp.Substring(0, pos).Trim());

                    // Once the cut point reaches the end of the remaining text, nothing is left to
                    // emit.
                    if (strToSplit.Length <= pos)
                    {
                        break;
                    }
                    strToSplit = strToSplit.Substring(pos).Trim();
                }
                else
                {
                    tmpstr.Add(tmp.Trim());
                    break;
                }
            }
            strRet = new string[tmpstr.Count];
            tmpstr.CopyTo(strRet);
            return strRet;
        }

        /// <summary>
        /// Fits the values into at most numOfRows rows, wrapping each with Split at 38 characters
        /// and giving every kept value at least one row. Blank values are skipped, except the first
        /// when firstStringAlwaysForFirstValue is set.
        /// </summary>
        public static List<string> SplitSeveralRows
            (int numOfRows, int length, bool firstStringAlwaysForFirstValue, params string[] values)
        {
            if (numOfRows <= 0)
            {
                throw new ArgumentException("Parameter must be positive", "numOfRows");
            }
            if (values.Length > numOfRows)
            {
                throw new ArgumentOutOfRangeException("values", "Quantity of values in string must be less or equal numOfRows");
            }

            // numOfRowsLeft starts as the rows not reserved by kept values, and each value hands
            // its reserved row back before emitting. With 2 rows, a 100-character text and "x", no
            // row is spare: the text keeps only its first piece and "x" takes the second row.
            int numOfRowsLeft = numOfRows;
            List<string> listInRows = new List<string>();
            for (int i = 0; i < values.Length; i++)
            {
                if (!string.IsNullOrWhiteSpace(values[i]) || (i == 0 && firstStringAlwaysForFirstValue))
                {
                    numOfRowsLeft--;
                    listInRows.Add(values[i]);
                }
            }
            List<string> strRetList = new List<string>();
            foreach (string instr in listInRows)
            {
                numOfRowsLeft++;
                foreach (string substr in Split(instr, 38))
                {
                    strRetList.Add(substr);
                    numOfRowsLeft--;
                    // When the budget reaches zero, the value's remaining pieces are dropped,
                    // leaving the reserved rows for later values.
                    if (numOfRowsLeft == 0)
                    {
                        break;
                    }
                }
            }

            return strRetList;
        }

        /// <summary>
        /// Returns the index of the first item for which Unidata.Field(item text, " ", 1) equals
        /// strToFind exactly (case-sensitive), or -1 when none does.
        /// </summary>
        public static int GetComboBoxIndex(string strToFind, ComboBox comboBox)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (Unidata.Field(comboBox.Items[i].ToString(), " ", 1) == strToFind)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Same search as GetComboBoxIndex, but selects the match; with no match SelectedIndex
        /// becomes -1, clearing any earlier selection.
        /// </summary>
        public static void FindIndex(this ComboBox comboBox, string strToFind)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (Unidata.Field(comboBox.Items[i].ToString(), " ", 1) == strToFind)
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
            comboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Assigns the matching item object itself to the cell's Value and returns true; with no
        /// match, Value is set to null and false is returned.
        /// </summary>
        public static bool FindIndex(this DataGridViewComboBoxCell comboBox, string strToFind)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (Unidata.Field(comboBox.Items[i].ToString(), " ", 1) == strToFind)
                {
                    comboBox.Value = comboBox.Items[i];
                    return true;
                }
            }
            comboBox.Value = null;
            return false;
        }

        /// <summary>
        /// The code is the displayed Text up to its first space, so "AB Some text" gives "AB". No
        /// selection, text without a space, text starting with a space, or any exception gives "".
        /// </summary>
        public static string GetCode(this ComboBox comboBox)
        {
            try
            {
                if (comboBox.SelectedIndex == -1)
                {
                    return "";
                }
                string tmp = comboBox.Text;
                if (string.IsNullOrEmpty(tmp))
                {
                    return "";
                }
                int i = tmp.IndexOf(' ');
                return (i > 0) ? tmp.Substring(0, i) : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Counterpart of the ComboBox overload, reading the cell's Value through ToString instead
        /// of Text.
        /// </summary>
        public static string GetCode(this DataGridViewComboBoxCell comboBox)
        {
            try
            {
                if (comboBox.Value == null)
                {
                    return "";
                }
                string tmp = comboBox.Value.ToString();
                if (string.IsNullOrEmpty(tmp))
                {
                    return "";
                }
                int i = tmp.IndexOf(' ');
                return (i > 0) ? tmp.Substring(0, i) : "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Shows a modal prompt and writes the text box content back into value whichever button
        /// closed it, so callers must check the DialogResult before using value. Enter triggers OK
        /// and Escape triggers Cancel through AcceptButton and CancelButton.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // The size is set before the controls are added, so the right-anchored text box and
            // buttons measure their offsets from a 396-pixel width. The later resize fits a long
            // auto-sized prompt or narrows to 300, and the anchors move the buttons and stretch
            // the text box with it.
            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Replaces every run of characters the platform forbids in file names with one underscore,
        /// so "a&lt;&gt;b" becomes "a_b" on Windows. '/' and ':' are appended to the class, so they
        /// are replaced whatever the platform list holds.
        /// </summary>
        public static string MakeValidFileName(this string name)
        {
            string invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            invalidChars += "/:";
            string invalidRegStr = string.Format(@"[{0}]+", invalidChars);

            return Regex.Replace(name, invalidRegStr, "_");
        }

        /// <summary>
        /// Same replacement using the path-invalid characters plus '/' and ':', then trims trailing
        /// dots, spaces and commas: "Reports: Q1." becomes "Reports_ Q1".
        /// </summary>
        public static string MakeValidFolderName(this string name)
        {
            string invalidChars = Regex.Escape(new string(Path.GetInvalidPathChars()));
            invalidChars += "/:";
            string invalidRegStr = string.Format(@"[{0}]+", invalidChars);

            return Regex.Replace(name, invalidRegStr, "_").TrimEnd(new char[]{'.',' ',','});
        }

        public static bool EmailValidation(string email)
        {
            Regex regex = new Regex(@"^[a-zA-Z][\w\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$");
            if (email.Length > 0 && !regex.IsMatch(email))
            {
                HIPAAMessageBox.ShowError("E-Mail expected", "Error");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true for a character that is neither a decimal digit nor backspace (character
        /// code 8). Char.IsDigit also accepts non-Latin decimal digits.
        /// </summary>
        public static bool NumberIntValidation(char symb)
        {
            return !(Char.IsDigit(symb) || symb == 8);
        }

        /// <summary>
        /// As NumberIntValidation, but '.' and ',' also return false; each character is checked
        /// alone, so nothing limits how many separators are typed.
        /// </summary>
        public static bool NumberFloatValidation(char symb)
        {
            return !(Char.IsDigit(symb) || symb == 8 || symb == '.' || symb == ',');
        }

        /// <summary>
        /// Cuts text to its first symbolsToReturn characters. Null, empty or already short text is
        /// returned as is, and a negative count with non-empty text makes Substring throw.
        /// </summary>
        public static string TrimString(this string text, int symbolsToReturn)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            if (text.Length <= symbolsToReturn)
            {
                return text;
            }
            return text.Substring(0, symbolsToReturn);
        }
    }
}
