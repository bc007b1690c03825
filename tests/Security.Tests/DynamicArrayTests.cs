/*
 * Tests DynamicArray, a delimited string addressed by field, value, sub-value and text position.
 * It covers writes that pad and append, counts, insert and delete at each level, sorted lookup,
 * and Iconv/Oconv of dates, times and amounts. Each test builds its own array, and Marked turns
 * readable delimiters into the array's marks before any comparison.
 */
using DynamicArrayNamespace;
using Xunit;

namespace Security.Tests
{
    public class DynamicArrayTests
    {
        /// <summary>
        /// Maps ^, ], \ and { to U+00FE, U+00FD, U+00FC and U+00FB, which the asserts show
        /// separating fields, values, sub-values and text parts.
        /// </summary>
        private static string Marked(string text) =>
            text.Replace("^", "\u00FE").Replace("]", "\u00FD").Replace("\\", "\u00FC").Replace("{", "\u00FB");

        [Fact]
        public void WritesPadAndAppendAtEachLevelAndElementsWriteThrough()
        {
            var array = new DynamicArray();
            array.Field(-1).StringValue = "A";
            array.Field(-1).StringValue = "B";
            // Position -1 appends. Writing value 2 of field 4 pads the missing field 3 and the
            // empty value 1, giving A^B^^]x.
            array.Value(4, 2).StringValue = "x";
            array.SubValue(4, 2, -1).StringValue = "y";
            // TextValue pads the same way, so field 5 gets an empty first text part before t,
            // hence {t.
            array.TextValue(5, 1, 1, 2).StringValue = "t";
            Assert.Equal(Marked("A^B^^]x\\y^{t"), array.StringValue);
            Assert.Equal(Marked("x\\y"), array.Value(4, 2).StringValue);
            // Value 0 stands for the whole field. Reading past the end gives an empty string
            // instead of failing.
            Assert.Equal(array.Field(4).StringValue, array.Value(4, 0).StringValue);
            Assert.Equal("", array.SubValue(9, 3, 1).StringValue);
            // Relies on an element converting implicitly to string.
            string implicitText = array.SubValue(4, 2, 2);
            Assert.Equal("y", implicitText);
            Assert.Equal(array.StringValue, array.ToString());
        }

        [Fact]
        public void CountsAreZeroForEmptyParts()
        {
            var array = new DynamicArray(Marked("1^^a]b]c"));
            Assert.Equal(3, array.Count());
            // An empty field counts 0, not 1.
            Assert.Equal(0, array.Field(2).count);
            Assert.Equal(3, array.Field(3).count);
            Assert.Equal(0, array.Value(3, 9).count);
            Assert.Equal(0, new DynamicArray().Count());
        }

        [Fact]
        public void InsertAndDeleteShiftItemsAtEachLevel()
        {
            var array = new DynamicArray(Marked("ISA01^ISA02"));
            array.Insert("ISA", 1);
            Assert.Equal(Marked("ISA^ISA01^ISA02"), array.StringValue);
            array.Value(4, 3).StringValue = "c";
            // After writing value 3, field 4 was ]]c. Inserting a at value 1 shifts the rest
            // along, giving a]]]c.
            array.Insert("a", 4, 1);
            Assert.Equal(Marked("a]]]c"), array.Field(4).StringValue);
            array.Value(4, 2).Del();
            Assert.Equal(Marked("a]]c"), array.Field(4).StringValue);
            array.SubValue(5, 1, 2).StringValue = "s2";
            array.Remove(5, 1, 1);
            Assert.Equal("s2", array.Field(5).StringValue);
            array.Field(1).Del();
            Assert.Equal("ISA01", array.Field(1).StringValue);
            // The position does not exist, so the four fields ISA01, ISA02, a]]c and s2 are left
            // as they were.
            array.Remove(9, 9);
            Assert.Equal(4, array.Count());
        }

        [Fact]
        public void LocateFindsOrGivesTheInsertionPosition()
        {
            var array = new DynamicArray(Marked("^2024]2026"));
            // With AL the index is where the value sits or would be inserted. 2025 goes before
            // 2026 at 2, 2027 goes after it at 3, and an empty field gives 1.
            Assert.True(array.Field(2).Locate("2026", out int found, "AL"));
            Assert.Equal(2, found);
            Assert.False(array.Field(2).Locate("2025", out int between, "AL"));
            Assert.Equal(2, between);
            Assert.False(array.Field(2).Locate("2027", out int after, "AL"));
            Assert.Equal(3, after);
            Assert.False(array.Field(1).Locate("x", out int empty, "AL"));
            Assert.Equal(1, empty);
            // With no order given, a miss gives count + 1, here 3.
            Assert.False(array.Field(2).Locate("2025", out int unordered));
            Assert.Equal(3, unordered);
            array.Field(3).StringValue = Marked("10]9");
            // Under DR over 10 then 9, 8 belongs after 9, at 3.
            Assert.False(array.Field(3).Locate("8", out int descending, "DR"));
            Assert.Equal(3, descending);
        }

        [Fact]
        public void DatesTimesAndAmountsConvertBothWays()
        {
            var array = new DynamicArray();
            array.Iconv("03/15/2024", "D", 1);
            array.Iconv("3/15/2024 12:00:00 AM", "D", 2);
            Assert.Equal("20529", array.Field(1).StringValue);
            Assert.Equal(array.Field(1).StringValue, array.Field(2).StringValue);
            Assert.Equal("03/15/2024", array.Oconv("D4/", 1));
            Assert.Equal("20240315", array.Oconv("YYYYMMDD", 1));
            array.Iconv("13:45:12.1234567", "MT", 3);
            // 13 * 3600 + 45 * 60 + 12 = 49512, so the fraction of a second is not kept.
            Assert.Equal("49512", array.Field(3).StringValue);
            Assert.Equal("13:45", array.Oconv("MT", 3));
            Assert.Equal("13:45:12", array.Oconv("MTS", 3));
            // MR2 stores the amount scaled by 100, so 12.5 becomes 1250, and Oconv shows it with
            // two decimals.
            array.Iconv("12.5", "MR2", 4, 2);
            Assert.Equal("1250", array.Value(4, 2).StringValue);
            Assert.Equal("12.50", array.Oconv("MR2", 4, 2));
            // The -EDI variants trim trailing zeros and grouping: 12.50 shows as 12.5, and
            // 1,200.00 as 1200.
            Assert.Equal("12.5", array.Oconv("MR2-EDI", new[] { 4, 2 }));
            Assert.Equal("1200", DynamicArray.OconvStr("1,200.00", "N-EDI"));
            Assert.Equal("", array.Oconv("D4/", 9));
            // Text passes through OconvStr unchanged here. An Iconv of unparsable text leaves its
            // field empty.
            Assert.Equal("03/15/2024", DynamicArray.OconvStr("03/15/2024", "D4/"));
            array.Iconv("not a date", "D", 5);
            Assert.Equal("", array.Field(5).StringValue);
        }
    }
}
