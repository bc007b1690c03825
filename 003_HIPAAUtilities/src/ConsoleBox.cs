using HIPAAUtilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HIPAAUtilities
{
    /// <summary>
    /// Provides a variety of console table utilities.
    /// </summary>
    public static class ConsoleBox
    {
        /// <summary>
        /// Wraps a string for a console box.
        /// </summary>
        /// <param name="text">Select the text string to wrap.</param>
        /// <param name="width">Select the maximum character length for each line in the wrap.</param>
        /// <returns>Returns an <see cref="IEnumerable{T}"/> of the wrapped text strings.</returns>
        public static IEnumerable<string> WordWrap(this string text, int width)
        {
            // Carriage returns are removed so that "\r\n" input splits on '\n' alone, and a
            // leftover '\r' never counts toward a line's length. The outer Trim also drops leading
            // and trailing blank lines before any measuring.
            text = text.Trim().Replace("\r", "");

            // A width below 1 turns wrapping off: the whole trimmed text comes back as one
            // element, even if it holds '\n' characters.
            if(width < 1)
            {
                return new List<string>() { text };
            }

            int pos, next;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Each pass handles one '\n'-delimited source line from pos up to eol, then moves pos
            // past that newline to next.
            for(pos = 0; pos < text.Length; pos = next)
            {
                // Find the end of the current line
                int eol = text.IndexOf('\n', pos);
                // When no newline remains, the last line runs to the end of the text, and next is
                // set so that the loop ends after this pass.
                if(eol == -1)
                {
                    next = eol = text.Length;
                }
                else
                {
                    next = eol + 1;
                }

                // Copy this line of text, breaking into smaller lines as needed.
                if(eol > pos)
                {
                    // A source line longer than width is emitted in chunks. The loop stops once
                    // pos reaches eol, after the trailing whitespace has been skipped. An empty
                    // source line (eol == pos) is skipped entirely, so blank lines inside the text
                    // do not appear in the output.
                    do
                    {
                        int len = eol - pos;
                        // BreakLine is called only when more than width characters remain. That
                        // keeps pos + width strictly before eol, so BreakLine can read text[pos +
                        // width] without going past the end of the string.
                        if(len > width)
                        {
                            len = BreakLine(text, pos, width);
                        }
                        sb.Append(text, pos, len);
                        sb.Append('\n');

                        // Trim whitespace following break
                        pos += len;
                        // Whitespace at a break point is dropped so that the next chunk never
                        // begins with a space. With width 8, "hello world" gives "hello" and then
                        // "world", not " world".
                        while(pos < eol && char.IsWhiteSpace(text[pos]))
                        {
                            pos++;
                        }
                    }
                    while(eol > pos);
                }
            }

            // Stray '\n' at either end is trimmed before splitting, so no trailing empty element
            // is produced. Empty or all-whitespace text still yields a single empty string, never
            // an empty sequence.
            return sb.ToString().Trim('\n').Split('\n');
        }

        /// <summary>
        /// Private method used by <see cref="WordWrap(string, int)"/> to determine how wide the text should display. This will break the text at the nearest white space when possible.
        /// </summary>
        /// <param name="text">Text to break.</param>
        /// <param name="pos">Start position.</param>
        /// <param name="max">Maximum length of a line.</param>
        /// <returns>Number of characters to break.</returns>
        private static int BreakLine(string text, int pos, int max)
        {
            // The scan starts at index max, the first character past the allowed width. If that
            // character is whitespace, the whole max-length chunk fits exactly. Example: "hello
            // world" with max 8 starts at 'r' (index 8) and walks back to the space at index 5.
            int i = max;
            while(i >= 0 && !char.IsWhiteSpace(text[pos + i]))
            {
                i--;
            }
            // No whitespace in the first max + 1 characters means one word is longer than the
            // width, so it is cut hard at max characters.
            if(i < 0)
            {
                return max;
            }

            // The walk backs over the whole whitespace run, so the returned length ends at the
            // last character of the preceding word. In the example, i moves from 5 to 4 and the
            // result is 5, which gives "hello".
            while(i >= 0 && char.IsWhiteSpace(text[pos + i]))
            {
                i--;
            }
            return i + 1;
        }

        /// <summary>
        /// Draws a horizontal ruler used for separation of console text inside console boxes.
        /// </summary>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        /// <param name="horizontalRulerStyle">Select the style of the horizontal ruler.</param>
        /// <param name="color">Select the color of the horizontal ruler.</param>
        /// <param name="length">Select the length of the horizontal ruler. Defaults to 100 characters.</param>
        public static void HorizontalRuler(bool print = true, HorizontalRulerStyle horizontalRulerStyle = HorizontalRulerStyle.DoubleLine, ConsoleColor color = ConsoleColor.Green, int length = 100)
        {
            // With print false nothing is written and the console color is left unchanged.
            if(print)
            {
                Console.ForegroundColor = color;
                char lineCharacter = ' ';
                // Any style value without its own case, including values outside the enum, draws a
                // single line.
                switch(horizontalRulerStyle)
                {
                    case HorizontalRulerStyle.Diamonds:
                        lineCharacter = '♦';
                        break;
                    case HorizontalRulerStyle.BoldLine:
                        lineCharacter = '▬';
                        break;
                    case HorizontalRulerStyle.DoubleLine:
                        lineCharacter = '═';
                        break;
                    case HorizontalRulerStyle.SingleLine:
                    default:
                        lineCharacter = '─';
                        break;
                }
                // length is passed straight to the string constructor, so a negative length throws
                // ArgumentOutOfRangeException. A length of 0 prints an empty line.
                Console.WriteLine(new string(lineCharacter, length));
                // The color is reset so that later console output does not inherit the ruler's
                // color.
                Console.ResetColor();
            }
        }

        #region Boxes

        /// <summary>
        /// <para>
        /// Lists a series of strings with colored text and an outline color.
        /// </para>
        /// </summary>
        /// <param name="boxItems">A <see cref="List{T}"/> collection of <see cref="BoxItem"/> strings used for displaying text and color inside a list box.</param>
        /// <param name="borderColor">Select the color for the border of the box.</param>
        /// <param name="padding">Select the padding used for all left and right sides of the box.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string List(List<BoxItem> boxItems, ConsoleColor borderColor = ConsoleColor.White, int padding = 2, bool print = true)
        {
            // All layout work is inside this block. With print false, even an empty list does not
            // throw, and only the JSON is produced.
            if(print)
            {
                // MaxContentWidth is nullable: null items do not count, and when all are null the
                // result is 0, which means "no limit". Max over int? returns null for an empty
                // list rather than throwing.
                int maxWidth = boxItems.Max(x => x.MaxContentWidth).GetValueOrDefault();
                // This is the longest trimmed line across all items. Max over plain ints throws
                // InvalidOperationException for an empty list, so printing needs at least one
                // item.
                int maxLength = boxItems.Max(x => x.Text.Split('\n').ToList().Max(y => y.Trim().Length));
                // The width limit never widens the box past its longest line. Example: a limit of
                // 100 with lines of 12 and 30 characters gives maxWidth 30, and a limit of 20 with
                // the same lines gives 20, so the 30-character line wraps.
                if(maxWidth == 0 || maxLength < maxWidth)
                {
                    maxWidth = maxLength;
                }
                // Every item is padded by the largest Padding in the list, which keeps all rows
                // the same width and the right border aligned.
                int maxPadding = boxItems.Max(x => x.Padding);
                int boxItemsCount = boxItems.Count();

                Console.ForegroundColor = borderColor;
                // The outer padding indents every row, including the borders. The horizontal span
                // is always maxWidth + 2 * maxPadding, to match the content rows.
                Console.Write(new string(' ', padding) + "╓");
                Console.Write(new string('─', maxWidth + maxPadding * 2));
                Console.Write("╖\n");

                for(int i = 0; i < boxItemsCount; i++)
                {
                    // The last item gets no separator after it, because the bottom border follows.
                    if(boxItemsCount - 1 == i)
                    {
                        List<string> lines = WordWrap(boxItems[i].Text, maxWidth).ToList();
                        for(int j = 0; j < lines.Count; j++)
                        {
                            Console.ForegroundColor = borderColor;
                            Console.Write(new string(' ', padding) + "║");
                            Console.ForegroundColor = boxItems[i].Color;
                            // PadRight fills each wrapped line to maxWidth so the right border
                            // lines up. Lines never exceed maxWidth because they were wrapped to
                            // that width.
                            Console.Write(new string(' ', maxPadding) + lines[j].PadRight(maxWidth) + new string(' ', maxPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("║\n");
                        }
                    }
                    else
                    {
                        List<string> lines = WordWrap(boxItems[i].Text, maxWidth).ToList();
                        for(int j = 0; j < lines.Count; j++)
                        {
                            Console.ForegroundColor = borderColor;
                            Console.Write(new string(' ', padding) + "║");
                            Console.ForegroundColor = boxItems[i].Color;
                            Console.Write(new string(' ', maxPadding) + lines[j].PadRight(maxWidth) + new string(' ', maxPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("║\n");
                        }
                        Console.Write(new string(' ', padding) + "╟");
                        Console.Write(new string('─', maxWidth + maxPadding * 2));
                        Console.Write("╢\n");
                    }
                }
                // The border color is set again here because the last content write may have left
                // the item's color active.
                Console.ForegroundColor = borderColor;
                Console.Write(new string(' ', padding) + "╙");
                Console.Write(new string('─', maxWidth + maxPadding * 2));
                Console.Write("╜\n");
                // Resetting restores the console's default colors for any output that follows the
                // box.
                Console.ResetColor();
            }

            // The Type value lets a reader of the JSON tell which overload produced it. The JSON
            // is returned whether or not the box was printed.
            return JsonConvert.SerializeObject(new { Type = "ListBoxItems", BoxItems = boxItems });
        }

        /// <summary>
        /// <para>
        /// Lists a series of strings with colored text and an outline color with a title bar.
        /// </para>
        /// </summary>
        /// <param name="title">Select the title text.</param>
        /// <param name="boxItems">A <see cref="List{T}"/> collection of <see cref="BoxItem"/> strings used for displaying text and color inside a list box.</param>
        /// <param name="borderColor">Select the color for the border of the box.</param>
        /// <param name="titleColor">Select the color for the title text.</param>
        /// <param name="padding">Select the padding used for all left and right sides of the box.</param>
        /// <param name="titlePadding">Select the padding used for all left and right sides of the title.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string List(string title, List<BoxItem> boxItems, ConsoleColor borderColor = ConsoleColor.White, ConsoleColor titleColor = ConsoleColor.White, int padding = 2, int titlePadding = 2, bool print = true)
        {
            if(print)
            {
                // The width and padding rules are the same as in the untitled item list. An empty
                // list makes the longest-line Max below throw.
                int maxWidth = boxItems.Max(x => x.MaxContentWidth).GetValueOrDefault();
                int maxLength = boxItems.Max(x => x.Text.Split('\n').ToList().Max(y => y.Trim().Length));
                if(maxWidth == 0 || maxLength < maxWidth)
                {
                    maxWidth = maxLength;
                }
                int maxPadding = boxItems.Max(x => x.Padding);
                int boxItemsCount = boxItems.Count();
                // The title bar's inner width is the title plus titlePadding on both sides.
                // Example: "Error" with titlePadding 2 gives 9.
                int titleLength = title.Length + titlePadding * 2;
                // contentWidth is the inner width of the body rows, excluding the two border
                // characters.
                int contentWidth = maxWidth + maxPadding * 2;

                Console.ForegroundColor = borderColor;
                Console.Write(new string(' ', padding) + "╓");
                Console.Write(new string('─', titleLength));
                Console.Write("╖\n");
                Console.Write(new string(' ', padding) + "║");
                Console.ForegroundColor = titleColor;
                Console.Write(new string(' ', titlePadding) + title + new string(' ', titlePadding));
                Console.ForegroundColor = borderColor;
                Console.Write("║\n");
                // This row joins the title bar, which is titleLength wide, to the body, which is
                // contentWidth wide. Example: titleLength 9 and contentWidth 20 gives 9 dashes, a
                // ╨ below the title's right edge, and 10 dashes, for a total of 20.
                if(titleLength < contentWidth)
                {
                    Console.Write(new string(' ', padding) + "╟");
                    Console.Write(new string('─', titleLength));
                    Console.Write("╨");
                    Console.Write(new string('─', contentWidth - titleLength - 1));
                    Console.Write("╖\n");
                }
                else if(titleLength == contentWidth)
                {
                    Console.Write(new string(' ', padding) + "╟");
                    Console.Write(new string('─', contentWidth));
                    Console.Write("╢\n");
                }
                else
                {
                    // When the title is wider, the body closes at ╥ and dashes carry the title's
                    // edge on to ╜. Example: titleLength 12 and contentWidth 8 gives 8 + 1 + 3 =
                    // 12 characters.
                    Console.Write(new string(' ', padding) + "╟");
                    Console.Write(new string('─', contentWidth));
                    Console.Write("╥" + new string('─', titleLength - contentWidth - 1) + "╜\n");
                }

                for(int i = 0; i < boxItemsCount; i++)
                {
                    // Only the last item, which is always the only item in a one-item list, skips
                    // the separator row.
                    if(boxItemsCount == 1 || boxItemsCount - 1 == i)
                    {
                        List<string> lines = WordWrap(boxItems[i].Text, maxWidth).ToList();
                        for(int j = 0; j < lines.Count; j++)
                        {
                            Console.ForegroundColor = borderColor;
                            Console.Write(new string(' ', padding) + "║");
                            Console.ForegroundColor = boxItems[i].Color;
                            Console.Write(new string(' ', maxPadding) + lines[j].PadRight(maxWidth) + new string(' ', maxPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("║\n");
                        }
                    }
                    else
                    {
                        List<string> lines = WordWrap(boxItems[i].Text, maxWidth).ToList();
                        for(int j = 0; j < lines.Count; j++)
                        {
                            Console.ForegroundColor = borderColor;
                            Console.Write(new string(' ', padding) + "║");
                            Console.ForegroundColor = boxItems[i].Color;
                            Console.Write(new string(' ', maxPadding) + lines[j].PadRight(maxWidth) + new string(' ', maxPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("║\n");
                        }
                        Console.Write(new string(' ', padding) + "╟");
                        Console.Write(new string('─', maxWidth + maxPadding * 2));
                        Console.Write("╢\n");
                    }
                }
                Console.ForegroundColor = borderColor;
                Console.Write(new string(' ', padding) + "╙");
                Console.Write(new string('─', maxWidth + maxPadding * 2));
                Console.Write("╜\n");
                Console.ResetColor();
            }

            return JsonConvert.SerializeObject(new { Type = "ListBoxItemsTitle", Title = title, BoxItems = boxItems, BorderColor = borderColor, TitleColor = titleColor, Padding = padding, TitlePadding = titlePadding });
        }

        /// <summary>
        /// <para>
        /// Lists a series of word and definition strings with colored text and an outline color.
        /// </para>
        /// </summary>
        /// <param name="boxDefinitions">A <see cref="List{T}"/> collection of <see cref="BoxDefinition"/> strings used for displaying word and definition text and color inside a list box.</param>
        /// <param name="borderColor">Select the color for the border of the box.</param>
        /// <param name="padding">Select the padding used for all left and right sides of the box.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string List(List<BoxDefinition> boxDefinitions, ConsoleColor borderColor = ConsoleColor.White, int padding = 2, bool print = true)
        {
            if(print)
            {
                // The word column and the definition column are sized independently, each by the
                // same limit-versus-longest-line rule as item boxes.
                int maxWordWidth = boxDefinitions.Max(x => x.Word.MaxContentWidth).GetValueOrDefault();
                int maxDefinitionWidth = boxDefinitions.Max(x => x.Definition.MaxContentWidth).GetValueOrDefault();
                // Max over plain ints throws InvalidOperationException on an empty list, so
                // printing needs at least one definition.
                int maxWordLength = boxDefinitions.Max(x => x.Word.Text.Split('\n').ToList().Max(y => y.Trim().Length));
                int maxDefinitionLength = boxDefinitions.Max(x => x.Definition.Text.Split('\n').ToList().Max(y => y.Trim().Length));
                if(maxWordWidth == 0 || maxWordLength < maxWordWidth)
                {
                    maxWordWidth = maxWordLength;
                }
                if(maxDefinitionWidth == 0 || maxDefinitionLength < maxDefinitionWidth)
                {
                    maxDefinitionWidth = maxDefinitionLength;
                }
                // Each column uses the largest padding found among its own cells.
                int maxWordPadding = boxDefinitions.Max(x => x.Word.Padding);
                int maxDefinitionPadding = boxDefinitions.Max(x => x.Definition.Padding);
                int boxDefinitionsCount = boxDefinitions.Count();

                Console.ForegroundColor = borderColor;
                // The top border puts ┬ where the column divider │ falls in the body rows.
                Console.Write(new string(' ', padding) + "╓");
                Console.Write(new string('─', maxWordWidth + maxWordPadding * 2));
                Console.Write("┬");
                Console.Write(new string('─', maxDefinitionWidth + maxDefinitionPadding * 2));
                Console.Write("╖\n");

                for(int i = 0; i < boxDefinitionsCount; i++)
                {
                    if(boxDefinitionsCount - 1 == i)
                    {
                        List<string> wordLines = WordWrap(boxDefinitions[i].Word.Text, maxWordWidth).ToList();
                        List<string> defLines = WordWrap(boxDefinitions[i].Definition.Text, maxDefinitionWidth).ToList();
                        int wordLinesCount = wordLines.Count;
                        int defLinesCount = defLines.Count;
                        // A row pair takes as many lines as its taller cell. The shorter column is
                        // filled with blank, padded lines so that the divider and right border
                        // stay aligned.
                        int lineCount = wordLines.Count() > defLines.Count() ? wordLines.Count() : defLines.Count();
                        for(int j = 0; j < lineCount; j++)
                        {
                            Console.ForegroundColor = borderColor;
                            Console.Write(new string(' ', padding) + "║");
                            Console.ForegroundColor = boxDefinitions[i].Word.Color;
                            // When this column has run out of lines, an empty string padded to the
                            // column width keeps the row the same width.
                            Console.Write(new string(' ', maxWordPadding) + (wordLinesCount > j ? wordLines[j].PadRight(maxWordWidth) : "".PadRight(maxWordWidth)) + new string(' ', maxWordPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("│");
                            Console.ForegroundColor = boxDefinitions[i].Definition.Color;
                            Console.Write(new string(' ', maxDefinitionPadding) + (defLinesCount > j ? defLines[j].PadRight(maxDefinitionWidth) : "".PadRight(maxDefinitionWidth)) + new string(' ', maxDefinitionPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("║\n");
                        }
                    }
                    else
                    {
                        List<string> wordLines = WordWrap(boxDefinitions[i].Word.Text, maxWordWidth).ToList();
                        List<string> defLines = WordWrap(boxDefinitions[i].Definition.Text, maxDefinitionWidth).ToList();
                        int wordLinesCount = wordLines.Count;
                        int defLinesCount = defLines.Count;
                        int lineCount = wordLines.Count() > defLines.Count() ? wordLines.Count() : defLines.Count();
                        for(int j = 0; j < lineCount; j++)
                        {
                            Console.ForegroundColor = borderColor;
                            Console.Write(new string(' ', padding) + "║");
                            Console.ForegroundColor = boxDefinitions[i].Word.Color;
                            Console.Write(new string(' ', maxWordPadding) + (wordLinesCount > j ? wordLines[j].PadRight(maxWordWidth) : "".PadRight(maxWordWidth)) + new string(' ', maxWordPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("│");
                            Console.ForegroundColor = boxDefinitions[i].Definition.Color;
                            Console.Write(new string(' ', maxDefinitionPadding) + (defLinesCount > j ? defLines[j].PadRight(maxDefinitionWidth) : "".PadRight(maxDefinitionWidth)) + new string(' ', maxDefinitionPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("║\n");
                        }
                        Console.ForegroundColor = borderColor;
                        Console.Write(new string(' ', padding) + "╟");
                        Console.Write(new string('─', maxWordWidth + maxWordPadding * 2));
                        // The separator's ┼ sits in the divider column, between rows.
                        Console.Write("┼");
                        Console.Write(new string('─', maxDefinitionWidth + maxDefinitionPadding * 2));
                        Console.Write("╢\n");
                    }
                }
                // The bottom border closes the divider with ┴.
                Console.ForegroundColor = borderColor;
                Console.Write(new string(' ', padding) + "╙");
                Console.Write(new string('─', maxWordWidth + maxWordPadding * 2));
                Console.Write("┴");
                Console.Write(new string('─', maxDefinitionWidth + maxDefinitionPadding * 2));
                Console.Write("╜\n");
                Console.ResetColor();
            }

            // The JSON records the inputs, not the computed widths.
            return JsonConvert.SerializeObject(new { Type = "ListBoxDefinitions", BoxDefinitions = boxDefinitions, BorderColor = borderColor, Padding = padding });
        }

        /// <summary>
        /// <para>
        /// Lists a series of word and definition strings with colored text and an outline color with a title bar.
        /// </para>
        /// </summary>
        /// <param name="title">Select the title text.</param>
        /// <param name="boxDefinitions">A <see cref="List{T}"/> collection of <see cref="BoxDefinition"/> strings used for displaying word and definition text and color inside a list box.</param>
        /// <param name="borderColor">Select the color for the border of the box.</param>
        /// <param name="titleColor">Select the color for the title text.</param>
        /// <param name="padding">Select the padding used for all left and right sides of the box.</param>
        /// <param name="titlePadding">Select the padding used for all left and right sides of the title.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string List(string title, List<BoxDefinition> boxDefinitions, ConsoleColor borderColor = ConsoleColor.White, ConsoleColor titleColor = ConsoleColor.White, int padding = 2, int titlePadding = 2, bool print = true)
        {
            if(print)
            {
                int maxWordWidth = boxDefinitions.Max(x => x.Word.MaxContentWidth).GetValueOrDefault();
                int maxDefinitionWidth = boxDefinitions.Max(x => x.Definition.MaxContentWidth).GetValueOrDefault();
                int maxWordLength = boxDefinitions.Max(x => x.Word.Text.Split('\n').ToList().Max(y => y.Trim().Length));
                int maxDefinitionLength = boxDefinitions.Max(x => x.Definition.Text.Split('\n').ToList().Max(y => y.Trim().Length));
                if(maxWordWidth == 0 || maxWordLength < maxWordWidth)
                {
                    maxWordWidth = maxWordLength;
                }
                if(maxDefinitionWidth == 0 || maxDefinitionLength < maxDefinitionWidth)
                {
                    maxDefinitionWidth = maxDefinitionLength;
                }
                int maxWordPadding = boxDefinitions.Max(x => x.Word.Padding);
                int maxDefinitionPadding = boxDefinitions.Max(x => x.Definition.Padding);
                int boxDefinitionsCount = boxDefinitions.Count();
                // This is the same title width rule as the titled item list. Example: "Info" with
                // titlePadding 2 gives 8.
                int titleLength = title.Length + titlePadding * 2;
                // wordLength and definitionLength are the column inner widths. The full body inner
                // width is wordLength + 1 + definitionLength, where 1 is the divider.
                int wordLength = maxWordWidth + maxWordPadding * 2;
                int definitionLength = maxDefinitionWidth + maxDefinitionPadding * 2;

                Console.ForegroundColor = borderColor;
                Console.Write(new string(' ', padding) + "╓");
                Console.Write(new string('─', titleLength));
                Console.Write("╖\n");
                Console.Write(new string(' ', padding) + "║");
                Console.ForegroundColor = titleColor;
                Console.Write(new string(' ', titlePadding) + title + new string(' ', titlePadding));
                Console.ForegroundColor = borderColor;
                Console.Write("║\n");
                // The title's edge falls inside the word column, so ╨ marks the title and ┬ still
                // starts the divider. Example: title 8, word 12, definition 20 gives 8 + 1 + 3 + 1
                // + 20 = 33 = 12 + 1 + 20.
                if(titleLength < wordLength)
                {
                    Console.Write(new string(' ', padding) + "╟");
                    Console.Write(new string('─', titleLength));
                    Console.Write("╨");
                    Console.Write(new string('─', wordLength - titleLength - 1));
                    Console.Write("┬");
                    Console.Write(new string('─', definitionLength));
                    Console.Write("╖\n");
                }
                else if(titleLength == wordLength)
                {
                    Console.Write(new string(' ', padding) + "╟");
                    Console.Write(new string('─', wordLength));
                    Console.Write("╫");
                    Console.Write(new string('─', definitionLength));
                    Console.Write("╖\n");
                }
                else if(titleLength < wordLength + definitionLength + 1)
                {
                    Console.Write(new string(' ', padding) + "╟");
                    Console.Write(new string('─', wordLength));
                    Console.Write("┬");
                    Console.Write(new string('─', titleLength - wordLength - 1));
                    Console.Write("╨");
                    Console.Write(new string('─', definitionLength - (titleLength - wordLength)));
                    Console.Write("╖\n");
                }
                else if(titleLength == wordLength + definitionLength + 1)
                {
                    Console.Write(new string(' ', padding) + "╟");
                    Console.Write(new string('─', wordLength));
                    Console.Write("┬");
                    Console.Write(new string('─', definitionLength));
                    Console.Write("╢\n");
                }
                else
                {
                    Console.Write(new string(' ', padding) + "╟");
                    Console.Write(new string('─', wordLength));
                    Console.Write("┬");
                    Console.Write(new string('─', definitionLength));
                    Console.Write("╥" + new string('─', titleLength - wordLength - definitionLength - 2) + "╜\n");
                }

                for(int i = 0; i < boxDefinitionsCount; i++)
                {
                    if(boxDefinitionsCount - 1 == i)
                    {
                        List<string> wordLines = WordWrap(boxDefinitions[i].Word.Text, maxWordWidth).ToList();
                        List<string> defLines = WordWrap(boxDefinitions[i].Definition.Text, maxDefinitionWidth).ToList();
                        int wordLinesCount = wordLines.Count;
                        int defLinesCount = defLines.Count;
                        int lineCount = wordLines.Count() > defLines.Count() ? wordLines.Count() : defLines.Count();
                        for(int j = 0; j < lineCount; j++)
                        {
                            Console.ForegroundColor = borderColor;
                            Console.Write(new string(' ', padding) + "║");
                            Console.ForegroundColor = boxDefinitions[i].Word.Color;
                            Console.Write(new string(' ', maxWordPadding) + (wordLinesCount > j ? wordLines[j].PadRight(maxWordWidth) : "".PadRight(maxWordWidth)) + new string(' ', maxWordPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("│");
                            Console.ForegroundColor = boxDefinitions[i].Definition.Color;
                            Console.Write(new string(' ', maxDefinitionPadding) + (defLinesCount > j ? defLines[j].PadRight(maxDefinitionWidth) : "".PadRight(maxDefinitionWidth)) + new string(' ', maxDefinitionPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("║\n");
                        }
                    }
                    else
                    {
                        List<string> wordLines = WordWrap(boxDefinitions[i].Word.Text, maxWordWidth).ToList();
                        List<string> defLines = WordWrap(boxDefinitions[i].Definition.Text, maxDefinitionWidth).ToList();
                        int wordLinesCount = wordLines.Count;
                        int defLinesCount = defLines.Count;
                        int lineCount = wordLines.Count() > defLines.Count() ? wordLines.Count() : defLines.Count();
                        for(int j = 0; j < lineCount; j++)
                        {
                            Console.ForegroundColor = borderColor;
                            Console.Write(new string(' ', padding) + "║");
                            Console.ForegroundColor = boxDefinitions[i].Word.Color;
                            Console.Write(new string(' ', maxWordPadding) + (wordLinesCount > j ? wordLines[j].PadRight(maxWordWidth) : "".PadRight(maxWordWidth)) + new string(' ', maxWordPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("│");
                            Console.ForegroundColor = boxDefinitions[i].Definition.Color;
                            Console.Write(new string(' ', maxDefinitionPadding) + (defLinesCount > j ? defLines[j].PadRight(maxDefinitionWidth) : "".PadRight(maxDefinitionWidth)) + new string(' ', maxDefinitionPadding));
                            Console.ForegroundColor = borderColor;
                            Console.Write("║\n");
                        }
                        Console.ForegroundColor = borderColor;
                        Console.Write(new string(' ', padding) + "╟");
                        Console.Write(new string('─', maxWordWidth + maxWordPadding * 2));
                        Console.Write("┼");
                        Console.Write(new string('─', maxDefinitionWidth + maxDefinitionPadding * 2));
                        Console.Write("╢\n");
                    }
                }
                Console.ForegroundColor = borderColor;
                Console.Write(new string(' ', padding) + "╙");
                Console.Write(new string('─', maxWordWidth + maxWordPadding * 2));
                Console.Write("┴");
                Console.Write(new string('─', maxDefinitionWidth + maxDefinitionPadding * 2));
                Console.Write("╜\n");
                Console.ResetColor();
            }

            return JsonConvert.SerializeObject(new { Type = "ListDefinitionsTitle", Title = title, BoxDefinitions = boxDefinitions, BorderColor = borderColor, TitleColor = titleColor, Padding = padding, TitlePadding = titlePadding });
        }

        /// <summary>
        /// Displays a single text string in a console box with a border.
        /// </summary>
        /// <param name="boxItem">A <see cref="BoxItem"/> strings used for displaying text and color inside a console box.</param>
        /// <param name="borderColor">Select the color for the border of the box.</param>
        /// <param name="padding">Select the padding used for all left and right sides of the box.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string Single(BoxItem boxItem, ConsoleColor borderColor = ConsoleColor.White, int padding = 2, bool print = true)
        {
            // This delegates to the untitled item list with one element so the layout matches. The
            // JSON below describes this single call.
            if(print)
            {
                List(new List<BoxItem>() { boxItem }, borderColor, padding, true);
            }

            return JsonConvert.SerializeObject(new { Type = "SingleBoxItem", BoxItem = boxItem, BorderColor = borderColor, Padding = padding });
        }

        /// <summary>
        /// Displays a single text string in a console box with a border and a title bar.
        /// </summary>
        /// <param name="title">Select the title text.</param>
        /// <param name="boxItem">A <see cref="BoxItem"/> strings used for displaying text and color inside a console box.</param>
        /// <param name="borderColor">Select the color for the border of the box.</param>
        /// <param name="titleColor">Select the color for the title text.</param>
        /// <param name="padding">Select the padding used for all left and right sides of the box.</param>
        /// <param name="titlePadding">Select the padding used for all left and right sides of the title.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string Single(string title, BoxItem boxItem, ConsoleColor borderColor = ConsoleColor.White, ConsoleColor titleColor = ConsoleColor.White, int padding = 2, int titlePadding = 2, bool print = true)
        {
            // This delegates to the titled item list with a one-element list.
            if(print)
            {
                List(title, new List<BoxItem>() { boxItem }, borderColor, titleColor, padding, titlePadding, true);
            }

            return JsonConvert.SerializeObject(new { Type = "SingleBoxItemTitle", Title = title, BoxItem = boxItem, BorderColor = borderColor, TitleColor = titleColor, Padding = padding, TitlePadding = titlePadding });
        }

        /// <summary>
        /// Displays a single word and definition strings in a console box with a border.
        /// </summary>
        /// <param name="boxDefinition">A <see cref="BoxDefinition"/> strings used for displaying word and definition text and color inside a console box.</param>
        /// <param name="borderColor">Select the color for the border of the box.</param>
        /// <param name="padding">Select the padding used for all left and right sides of the box.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string Single(BoxDefinition boxDefinition, ConsoleColor borderColor = ConsoleColor.White, int padding = 2, bool print = true)
        {
            // This delegates to the untitled definition list with one element.
            if(print)
            {
                List(new List<BoxDefinition>() { boxDefinition }, borderColor, padding, true);
            }

            return JsonConvert.SerializeObject(new { Type = "SingleBoxDefinition", BoxDefinition = boxDefinition, BorderColor = borderColor, Padding = padding });
        }

        /// <summary>
        /// Displays a single word and definition strings in a console box with a border and a title bar.
        /// </summary>
        /// <param name="title">Select the title text.</param>
        /// <param name="boxDefinition">A <see cref="BoxDefinition"/> strings used for displaying word and definition text and color inside a console box.</param>
        /// <param name="borderColor">Select the color for the border of the box.</param>
        /// <param name="titleColor">Select the color for the title text.</param>
        /// <param name="padding">Select the padding used for all left and right sides of the box.</param>
        /// <param name="titlePadding">Select the padding used for all left and right sides of the title.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string Single(string title, BoxDefinition boxDefinition, ConsoleColor borderColor = ConsoleColor.White, ConsoleColor titleColor = ConsoleColor.White, int padding = 2, int titlePadding = 2, bool print = true)
        {
            // This delegates to the titled definition list with one element.
            if(print)
            {
                List(title, new List<BoxDefinition>() { boxDefinition }, borderColor, titleColor, padding, titlePadding, true);
            }

            return JsonConvert.SerializeObject(new { Type = "SingleBoxDefinitionTitle", Title = title, BoxDefinition = boxDefinition, BorderColor = borderColor, TitleColor = titleColor, Padding = padding, TitlePadding = titlePadding });
        }

        /// <summary>
        /// Displays a single error text string in a console box with a border and colors for an error.
        /// </summary>
        /// <param name="text">Select the text for the error message.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the error box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Error".</param>
        /// <param name="maxContentWidth">Select the maximum content width of the error box. This defaults to 100.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string ErrorBox(string text, bool showTitle = false, string title = "Error", int? maxContentWidth = 100, bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    // The preset uses red text with a dark red border and fixed paddings of 2.
                    // maxContentWidth is passed on as the item's wrap limit, and null means no
                    // limit.
                    Single(title, new BoxItem() { Text = text, Color = ConsoleColor.Red, MaxContentWidth = maxContentWidth }, ConsoleColor.DarkRed, ConsoleColor.Red, 2, 2, true);
                }
                else
                {
                    Single(new BoxItem() { Text = text, Color = ConsoleColor.Red, MaxContentWidth = maxContentWidth }, ConsoleColor.DarkRed, 2, true);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "ErrorBox", Text = text, ShowTitle = showTitle, Title = title, MaxContentWidth = maxContentWidth });
        }

        /// <summary>
        /// Displays a list of error strings in a console box with a border and colors for an error.
        /// </summary>
        /// <param name="strings">Select an error messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the error box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Error".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string ErrorList(List<string> strings, bool showTitle = false, string title = "Error", bool print = true)
        {
            // The items built from plain strings have no MaxContentWidth, so the box is as wide as
            // the longest line.
            List<BoxItem> boxItems = new List<BoxItem>();
            foreach(string item in strings)
            {
                boxItems.Add(new BoxItem() { Text = item, Color = ConsoleColor.Red });
            }

            if(print)
            {
                if(showTitle)
                {
                    // print is always true here, since this line is inside the print check.
                    List(title, boxItems, ConsoleColor.DarkRed, ConsoleColor.Red, 2, 2, print);
                }
                else
                {
                    List(boxItems, ConsoleColor.DarkRed, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "ErrorListStrings", Title = title, Strings = strings, ShowTitle = showTitle });
        }

        /// <summary>
        /// Displays a list of error text strings in a console box with a border and colors for an error.
        /// </summary>
        /// <param name="boxItems">Select an error messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the error box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Error".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string ErrorList(List<BoxItem> boxItems, bool showTitle = false, string title = "Error", bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    List(title, boxItems, ConsoleColor.DarkRed, ConsoleColor.Red, 2, 2, print);
                }
                else
                {
                    List(boxItems, ConsoleColor.DarkRed, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "ErrorListBoxItems", Title = title, BoxItems = boxItems, ShowTitle = showTitle });
        }

        /// <summary>
        /// Displays a list of error word and definition strings in a console box with a border and colors for an error.
        /// </summary>
        /// <param name="boxDefinitions">Select an error messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the error box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Error".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string ErrorList(List<BoxDefinition> boxDefinitions, bool showTitle = false, string title = "Error", bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    List(title, boxDefinitions, ConsoleColor.DarkRed, ConsoleColor.Red, 2, 2, print);
                }
                else
                {
                    List(boxDefinitions, ConsoleColor.DarkRed, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "ErrorListBoxDefinitions", Title = title, BoxDefinitions = boxDefinitions, ShowTitle = showTitle });
        }

        /// <summary>
        /// Displays a single warning text string in a console box with a border and colors for a warning.
        /// </summary>
        /// <param name="text">Select the text for the warning message.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the warning box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Warning".</param>
        /// <param name="maxContentWidth">Select the maximum content width of the warning box. This defaults to 100.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string WarningBox(string text, bool showTitle = false, string title = "Warning", int? maxContentWidth = 100, bool print = true)
        {
            // Only the warning preset cuts text to its first 2000 characters. This happens before
            // printing, so the JSON carries the shortened text too.
            if(text != null && text.Length > 2000)
            {
                text = text.Substring(0, 2000);
            }

            if(print)
            {
                if(showTitle)
                {
                    Single(title, new BoxItem() { Text = text, Color = ConsoleColor.Yellow, MaxContentWidth = maxContentWidth }, ConsoleColor.DarkYellow, ConsoleColor.Yellow, 2, 2, true);
                }
                else
                {
                    Single(new BoxItem() { Text = text, Color = ConsoleColor.Yellow, MaxContentWidth = maxContentWidth }, ConsoleColor.DarkYellow, 2, true);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "WarningBox", Text = text, ShowTitle = showTitle, Title = title, MaxContentWidth = maxContentWidth });
        }

        /// <summary>
        /// Displays a list of warning text strings in a console box with a border and colors for a warning.
        /// </summary>
        /// <param name="strings">Select the warning messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the warning box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Warning".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string WarningList(List<string> strings, bool showTitle = false, string title = "Warning", bool print = true)
        {
            List<BoxItem> boxItems = new List<BoxItem>();
            foreach(string item in strings)
            {
                boxItems.Add(new BoxItem() { Text = item, Color = ConsoleColor.Yellow });
            }

            if(print)
            {
                if(showTitle)
                {
                    List(title, boxItems, ConsoleColor.DarkYellow, ConsoleColor.Yellow, 2, 2, print);
                }
                else
                {
                    List(boxItems, ConsoleColor.DarkYellow, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "WarningListStrings", Title = title, Strings = strings, ShowTitle = showTitle });
        }

        /// <summary>
        /// Displays a list of warning text strings in a console box with a border and colors for a warning.
        /// </summary>
        /// <param name="boxItems">Select the warning messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the warning box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Warning".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string WarningList(List<BoxItem> boxItems, bool showTitle = false, string title = "Warning", bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    List(title, boxItems, ConsoleColor.DarkYellow, ConsoleColor.Yellow, 2, 2, print);
                }
                else
                {
                    List(boxItems, ConsoleColor.DarkYellow, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "WarningListBoxItems", Title = title, ShowTitle = showTitle, BoxItems = boxItems });
        }

        /// <summary>
        /// Displays a list of warning text strings in a console box with a border and colors for a warning.
        /// </summary>
        /// <param name="boxDefinitions">Select the warning messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the warning box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Warning".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string WarningList(List<BoxDefinition> boxDefinitions, bool showTitle = false, string title = "Warning", bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    List(title, boxDefinitions, ConsoleColor.DarkYellow, ConsoleColor.Yellow, 2, 2, print);
                }
                else
                {
                    List(boxDefinitions, ConsoleColor.DarkYellow, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "WarningListBoxDefinitions", ShowTitle = showTitle, Title = title, BoxDefinitions = boxDefinitions });
        }

        /// <summary>
        /// Displays a single informational text string in a console box with a border and colors for information.
        /// </summary>
        /// <param name="text">Select the text for the informational message.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the information box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Information".</param>
        /// <param name="maxContentWidth">Select the maximum content width of the information box. This defaults to 100.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string InformationBox(string text, bool showTitle = false, string title = "Information", int? maxContentWidth = 100, bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    Single(title, new BoxItem() { Text = text, Color = ConsoleColor.Cyan, MaxContentWidth = maxContentWidth }, ConsoleColor.DarkCyan, ConsoleColor.Cyan, 2, 2, true);
                }
                else
                {
                    Single(new BoxItem() { Text = text, Color = ConsoleColor.Cyan, MaxContentWidth = maxContentWidth }, ConsoleColor.DarkCyan, 2, true);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "InformationBox", Text = text, ShowTitle = showTitle, Title = title });
        }

        /// <summary>
        /// Displays a list of informational text strings in a console box with a border and colors for information.
        /// </summary>
        /// <param name="strings">Select the informational messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the information box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Information".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string InformationList(List<string> strings, bool showTitle = false, string title = "Information", bool print = true)
        {
            List<BoxItem> boxItems = new List<BoxItem>();
            foreach(string item in strings)
            {
                boxItems.Add(new BoxItem() { Text = item, Color = ConsoleColor.Cyan });
            }

            if(print)
            {
                if(showTitle)
                {
                    List(title, boxItems, ConsoleColor.DarkCyan, ConsoleColor.Cyan, 2, 2, print);
                }
                else
                {
                    List(boxItems, ConsoleColor.DarkCyan, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "InformationListStrings", Strings = strings, ShowTitle = showTitle, Title = title });
        }

        /// <summary>
        /// Displays a list of informational text strings in a console box with a border and colors for information.
        /// </summary>
        /// <param name="boxItems">Select the informational messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the information box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Information".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string InformationList(List<BoxItem> boxItems, bool showTitle = false, string title = "Information", bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    List(title, boxItems, ConsoleColor.DarkCyan, ConsoleColor.Cyan, 2, 2, print);
                }
                else
                {
                    List(boxItems, ConsoleColor.DarkCyan, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "InformationListBoxItems", ShowTitle = showTitle, Title = title, BoxItems = boxItems });
        }

        /// <summary>
        /// Displays a list of informational text strings in a console box with a border and colors for information.
        /// </summary>
        /// <param name="boxDefinitions">Select the informational messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the information box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Information".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string InformationList(List<BoxDefinition> boxDefinitions, bool showTitle = false, string title = "Information", bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    List(title, boxDefinitions, ConsoleColor.DarkCyan, ConsoleColor.Cyan, 2, 2, print);
                }
                else
                {
                    List(boxDefinitions, ConsoleColor.DarkCyan, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "InformationListBoxDefinitions", ShowTitle = showTitle, Title = title, BoxDefinitions = boxDefinitions });
        }

        /// <summary>
        /// Displays a single success text string in a console box with a border and colors for a success.
        /// </summary>
        /// <param name="text">Select the text for the success message.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the success box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Success".</param>
        /// <param name="maxContentWidth">Select the maximum content width of the success box. This defaults to 100.</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string SuccessBox(string text, bool showTitle = false, string title = "Success", int? maxContentWidth = 100, bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    Single(title, new BoxItem() { Text = text, Color = ConsoleColor.Green, MaxContentWidth = maxContentWidth }, ConsoleColor.DarkGreen, ConsoleColor.Green, 2, 2, true);
                }
                else
                {
                    Single(new BoxItem() { Text = text, Color = ConsoleColor.Green, MaxContentWidth = maxContentWidth }, ConsoleColor.DarkGreen, 2, true);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "SuccessBox", Text = text, ShowTitle = showTitle, Title = title });
        }

        /// <summary>
        /// Displays a list of successful text strings in a console box with a border and colors for a success.
        /// </summary>
        /// <param name="strings">Select the success messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the success box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Success".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string SuccessList(List<string> strings, bool showTitle = false, string title = "Success", bool print = true)
        {
            List<BoxItem> boxItems = new List<BoxItem>();
            foreach(string item in strings)
            {
                boxItems.Add(new BoxItem() { Text = item, Color = ConsoleColor.Green });
            }

            if(print)
            {
                if(showTitle)
                {
                    List(title, boxItems, ConsoleColor.DarkGreen, ConsoleColor.Green, 2, 2, print);
                }
                else
                {
                    List(boxItems, ConsoleColor.DarkGreen, 2, print);
                }
            }

            return JsonConvert.SerializeObject(new { Type = "SuccessListStrings", Title = title, Strings = strings, ShowTitle = showTitle });
        }

        /// <summary>
        /// Displays a list of successful text strings in a console box with a border and colors for a success.
        /// </summary>
        /// <param name="boxItems">Select the success messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the success box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Success".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string SuccessList(List<BoxItem> boxItems, bool showTitle = false, string title = "Success", bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    List(title, boxItems, ConsoleColor.DarkGreen, ConsoleColor.Green, 2, 2, print);
                }
                else
                {
                    List(boxItems, ConsoleColor.DarkGreen, 2, print);
                }
            }

            // This JSON lists only the item texts; colors and paddings are not included.
            return JsonConvert.SerializeObject(new { Type = "SuccessListBoxItems", Title = title, Texts = boxItems.Select(x => x.Text), ShowTitle = showTitle });
        }

        /// <summary>
        /// Displays a list of successful text strings in a console box with a border and colors for a success.
        /// </summary>
        /// <param name="boxDefinitions">Select the success messages to be displayed in a console box.</param>
        /// <param name="showTitle">Set to true to show a title. This defaults to <see cref="false"/>.</param>
        /// <param name="title">Select the title of the success box. If the <paramref name="showTitle"/> is false this is ignored. This defaults to "Success".</param>
        /// <param name="print">Prints the box to the default <see cref="Console"/> when true.</param>
        public static string SuccessList(List<BoxDefinition> boxDefinitions, bool showTitle = false, string title = "Success", bool print = true)
        {
            if(print)
            {
                if(showTitle)
                {
                    List(title, boxDefinitions, ConsoleColor.DarkGreen, ConsoleColor.Green, 2, 2, print);
                }
                else
                {
                    List(boxDefinitions, ConsoleColor.DarkGreen, 2, print);
                }
            }

            // Each definition becomes a single "word : definition" string in the JSON.
            return JsonConvert.SerializeObject(new { Type = "SuccessListBoxDefinitions", Title = title, Texts = boxDefinitions.Select(x => x.Word.Text + " : " + x.Definition.Text), ShowTitle = showTitle });
        }

        #endregion
    }
}
