/*
 * Keeps a whole multi-value record in one string and edits it by position. Insert and Remove
 * shorten the position with Trim, then call Change, which goes down one mark level per recursion,
 * splits on Marks[level] and joins the items back. Extract and CountItems read with the same
 * per-level splitting. Iconv and Oconv convert between external text and the stored forms through
 * IconvStr and OconvStr: dates as day counts from DayZero, times as seconds after midnight, money
 * as hundredths.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DynamicArrayNamespace
{
    /// <summary>
    /// A multi-value string in the Pick/UniData manner: fields (attributes), values, sub-values,
    /// text marks and sub-text marks separated by the characters 254, 253, 252, 251 and 250.
    /// Positions count from 1; -1 appends at its level and 0 stands for the whole parent.
    /// </summary>
    public class DynamicArray : IDisposable
    {
        /// <summary>
        /// The array index is the level: index 0 splits fields, and index 4 is the deepest split.
        /// </summary>
        internal static readonly char[] Marks = { (char)254, (char)253, (char)252, (char)251, (char)250 };
        /// <summary>
        /// A fixed culture makes parsing and formatting independent of the machine's regional
        /// settings.
        /// </summary>
        private static readonly CultureInfo EngCulture = new CultureInfo("en-US");
        /// <summary>
        /// Day 0, so 1 Jan 1968 is stored as 1 and earlier dates as negative numbers.
        /// </summary>
        private static readonly DateTime DayZero = new DateTime(1967, 12, 31);

        public DynamicArray()
        {
            StringValue = "";
        }

        public DynamicArray(string value)
        {
            // A null argument becomes "", although the public setter can still store null later.
            StringValue = value ?? "";
        }

        public string StringValue { get; set; }

        /// <summary>Record key kept beside the data; not part of StringValue.</summary>
        public string ItemID { get; set; }

        public DynamicArrayElement Field(int field) => new DynamicArrayElement(this, field);

        public DynamicArrayElement Value(int field, int value) => new DynamicArrayElement(this, field, value);

        public DynamicArrayElement SubValue(int field, int value, int subValue) =>
            new DynamicArrayElement(this, field, value, subValue);

        public DynamicArrayElement TextValue(int field, int value, int subValue, int text) =>
            new DynamicArrayElement(this, field, value, subValue, text);

        public DynamicArrayElement SubTextValue(int field, int value, int subValue, int text, int subText) =>
            new DynamicArrayElement(this, field, value, subValue, text, subText);

        /// <summary>The number of fields, 0 for an empty array.</summary>
        public int Count() => CountItems(StringValue, 0);

        /// <summary>
        /// Counts characters, mark characters included.
        /// </summary>
        public int Length() => StringValue.Length;

        /// <summary>Inserts value before the position, shifting the following items up one.</summary>
        public void Insert(string value, params int[] position)
        {
            // Trim(new[] { 0 }) is empty, so Insert(x, 0) replaces the whole string with x.
            StringValue = Change(StringValue, Trim(position), 0, value ?? "", ChangeKind.Insert);
        }

        /// <summary>Deletes the item at the position together with its mark.</summary>
        public void Remove(params int[] position)
        {
            // An empty position, or one that starts with 0, clears the whole string.
            StringValue = Change(StringValue, Trim(position), 0, "", ChangeKind.Delete);
        }

        /// <summary>Converts value from the external form and stores it at the position.</summary>
        public void Iconv(string value, string conversion, params int[] position)
        {
            // For D, MT and MR2, input that does not parse is stored as "".
            new DynamicArrayElement(this, position).StringValue = IconvStr(value, conversion);
        }

        /// <summary>Reads the position and returns it in the external form.</summary>
        public string Oconv(string conversion, params int[] position)
        {
            return OconvStr(new DynamicArrayElement(this, position).StringValue, conversion);
        }

        private static string IconvStr(string value, string conversion)
        {
            // Null or blank input gives "" for every conversion.
            value = (value ?? "").Trim();
            if (value == "")
            {
                return "";
            }
            switch (conversion)
            {
                case "D":
                    DateTime date;
                    // The two exact formats are tried first, then a general en-US parse;
                    // "01/15/1968" gives 15.
                    if (DateTime.TryParseExact(value, new[] { "yyyyMMdd", "MM/dd/yyyy" }, EngCulture, DateTimeStyles.None, out date)
                        || DateTime.TryParse(value, EngCulture, DateTimeStyles.AllowWhiteSpaces, out date))
                    {
                        return (date.Date - DayZero).Days.ToString(EngCulture);
                    }
                    return "";
                case "MT":
                    TimeSpan time;
                    if (TimeSpan.TryParse(value, EngCulture, out time) && time < TimeSpan.FromDays(1))
                    {
                        // The cast drops fractional seconds; "08:30" gives 30600.
                        return ((int)time.TotalSeconds).ToString(EngCulture);
                    }
                    // Fallback for forms such as "8:30 PM", which gives 73800; only the time of
                    // day is used.
                    if (DateTime.TryParse(value, EngCulture, DateTimeStyles.NoCurrentDateDefault, out date))
                    {
                        return ((int)date.TimeOfDay.TotalSeconds).ToString(EngCulture);
                    }
                    return "";
                case "MR2":
                    decimal amount;
                    if (decimal.TryParse(value, NumberStyles.Number, EngCulture, out amount))
                    {
                        // Stores hundredths, rounding halves away from zero: "12.345" gives 1235,
                        // and "1,234.5" gives 123450.
                        return Math.Round(amount * 100, MidpointRounding.AwayFromZero).ToString("0", EngCulture);
                    }
                    return "";
                default:
                    return value;
            }
        }

        public static string OconvStr(string value, string conversion)
        {
            value = (value ?? "").Trim();
            if (value == "")
            {
                return "";
            }
            long number;
            decimal amount;
            // A value that is not in the internal form, such as a date kept as text, comes back as it is.
            switch (conversion)
            {
                case "D4/":
                case "D":
                case "YYYYMMDD":
                    if (!long.TryParse(value, NumberStyles.Integer, EngCulture, out number))
                    {
                        return value;
                    }
                    // D4/ and D produce MM/dd/yyyy, YYYYMMDD produces yyyyMMdd: 1 gives 01/01/1968
                    // or 19680101.
                    return DayZero.AddDays(number).ToString(conversion == "YYYYMMDD" ? "yyyyMMdd" : "MM/dd/yyyy", EngCulture);
                case "MT":
                case "MTS":
                    if (!long.TryParse(value, NumberStyles.Integer, EngCulture, out number))
                    {
                        return value;
                    }
                    // Seconds are wrapped into one day, so 90000 gives 01:00; MT drops seconds and
                    // MTS keeps them (30600 gives 08:30 and 08:30:00).
                    return TimeSpan.FromSeconds(number % 86400).ToString(conversion == "MT" ? "hh\\:mm" : "hh\\:mm\\:ss", EngCulture);
                case "MR2":
                    if (!decimal.TryParse(value, NumberStyles.Number, EngCulture, out amount))
                    {
                        return value;
                    }
                    // Always two decimals: 1235 gives 12.35 and 1200 gives 12.00.
                    return (amount / 100).ToString("0.00", EngCulture);
                case "MR2-EDI":
                    if (!decimal.TryParse(value, NumberStyles.Number, EngCulture, out amount))
                    {
                        return value;
                    }
                    // Same scaling as MR2 but in the X12 form: 1200 gives 12, 1235 gives 12.35.
                    return EdiNumber(amount / 100);
                case "N-EDI":
                    // Not scaled, and a leading $ is accepted under en-US: "$1,200.50" gives
                    // 1200.5.
                    if (!decimal.TryParse(value, NumberStyles.Number | NumberStyles.AllowCurrencySymbol, EngCulture, out amount))
                    {
                        return value;
                    }
                    return EdiNumber(amount);
                default:
                    return value;
            }
        }

        /// <summary>The X12 decimal form: no thousands separator and no trailing zeros after the point.</summary>
        private static string EdiNumber(decimal amount)
        {
            // Keeps at most ten decimals and rounds beyond them; 3.10 gives 3.1.
            return amount.ToString("0.##########", EngCulture);
        }

        public override string ToString() => StringValue;

        /// <summary>
        /// Empty: the object holds only strings, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #region Positions

        /// <summary>
        /// Replace is the case that neither inserts nor deletes; Change overwrites the target item
        /// with it.
        /// </summary>
        internal enum ChangeKind { Replace, Insert, Delete }

        /// <summary>A 0 position stands for the whole parent, so the path ends before it.</summary>
        internal static int[] Trim(int[] position)
        {
            // A null position is treated as empty, which addresses the whole string.
            position = position ?? new int[0];
            // Everything from the first 0 on is dropped: {2, 0, 3} becomes {2}.
            int length = Array.IndexOf(position, 0);
            if (length < 0)
            {
                return position;
            }
            int[] trimmed = new int[length];
            Array.Copy(position, trimmed, length);
            return trimmed;
        }

        /// <summary>DCOUNT: the number of items at the level, 0 for an empty string.</summary>
        internal static int CountItems(string text, int level)
        {
            // Beyond the deepest mark, non-empty text counts as one item.
            if (string.IsNullOrEmpty(text) || level >= Marks.Length)
            {
                return string.IsNullOrEmpty(text) ? 0 : 1;
            }
            return text.Split(Marks[level]).Length;
        }

        internal static string Extract(string text, int[] position, int level)
        {
            // Returns the text unchanged once the path is used up or deeper than the five mark
            // levels.
            if (level == position.Length || level >= Marks.Length)
            {
                return text;
            }
            string[] items = text.Split(Marks[level]);
            int index = position[level];
            // Out-of-range and negative indexes read as "", so -1 never reads the last item.
            if (index < 1 || index > items.Length)
            {
                return "";
            }
            return Extract(items[index - 1], position, level + 1);
        }

        internal static string Change(string text, int[] position, int level, string value, ChangeKind kind)
        {
            if (level == position.Length || level >= Marks.Length)
            {
                return value;
            }
            // Empty text starts with no items, so padding alone decides the count: Replace at {3}
            // on "" gives "", "", "x" joined by field marks.
            List<string> items = text == "" ? new List<string>() : new List<string>(text.Split(Marks[level]));
            int index = position[level];
            bool last = level == position.Length - 1;
            if (index < 0)
            {
                // Any negative index means one past the end, so Replace and Insert append there.
                index = items.Count + 1;
            }
            // Deleting a missing item, an appended -1 included, returns the text unchanged.
            if (kind == ChangeKind.Delete && index > items.Count)
            {
                return text;
            }
            if (last && kind == ChangeKind.Delete)
            {
                // a, b, c deleted at {2} leave a and c; the mark before the removed item goes with
                // it.
                items.RemoveAt(index - 1);
                return string.Join(Marks[level].ToString(), items);
            }
            // An insert at the last level pads only to index - 1 items, so Insert("x", 5) on two
            // fields adds two empty fields and puts x fifth; every other case pads to index items.
            while (items.Count < index - (last && kind == ChangeKind.Insert ? 1 : 0))
            {
                items.Add("");
            }
            if (last && kind == ChangeKind.Insert)
            {
                items.Insert(index - 1, value);
            }
            else
            {
                // Deeper levels recurse into the item, so Insert(v, 2, 1) adds a new first value
                // inside field 2 and shifts the rest.
                items[index - 1] = Change(items[index - 1], position, level + 1, value, kind);
            }
            return string.Join(Marks[level].ToString(), items);
        }

        #endregion
    }
}
