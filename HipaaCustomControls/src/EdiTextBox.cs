/*
 * Shows plain text coloured by a chosen scheme. Each change of the text schedules a single
 * recolouring through BeginInvoke, creating the handle colours once, and SetColorSchema recolours
 * at once. ColorText sets all text back to ForeColor, then Paint selects every match of the
 * scheme's patterns and colours it, and the caret selection and Modified flag are put back
 * afterwards. The _coloring and _colorPending flags stop changes made during a pass, or further
 * changes before it runs, from queueing more passes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HipaaCustomControls
{
    /// <summary>
    /// A plain-text editor that colours its text by a scheme: "SQL" colours key words, strings and
    /// comments; "Edi" colours segment names and separators. Files are read and written as plain
    /// text.
    /// </summary>
    public class EdiTextBox : RichTextBox
    {
        /// <summary>
        /// ColorText skips longer texts, so they keep the colours they already have; each match
        /// costs one selection.
        /// </summary>
        private const int MaxColoredLength = 200000;

        private static readonly Regex SqlKeywords = new Regex(@"\b(CREATE|TABLE|ALTER|ADD|DROP|COLUMN|SELECT|INSERT|INTO|UPDATE|DELETE|FROM|WHERE|AND|OR|NOT|NULL|PRIMARY|KEY|CONSTRAINT|DEFAULT|IDENTITY|AUTO_INCREMENT|VALUES|SET|ON|INDEX|UNIQUE|GO|INT|INTEGER|BIGINT|VARCHAR|NVARCHAR|VARCHAR2|CHAR|DATE|TIME|DATETIME|DECIMAL|NUMBER|NUMERIC|TEXT|CLOB)\b", RegexOptions.IgnoreCase);
        /// <summary>
        /// Strings and -- comments share one alternation scanned left to right, so in "-- it's" the
        /// quote belongs to the comment and the whole comment matches.
        /// </summary>
        private static readonly Regex SqlStrings = new Regex(@"'[^']*'|--[^\n]*");
        /// <summary>
        /// Group 2 is the segment name: one capital letter and then one or two capitals or digits,
        /// at a line start or after ~, followed by *, | or ^. In "ISA*00~GS*PO" it matches ISA and
        /// GS.
        /// </summary>
        private static readonly Regex EdiSegments = new Regex(@"(^|[~\n])\s*([A-Z][A-Z0-9]{1,2})(?=[*|^])", RegexOptions.Multiline);
        private static readonly Regex EdiSeparators = new Regex(@"[*~:^|]");

        private string _scheme = "";
        private bool _coloring;
        private bool _colorPending;

        public EdiTextBox()
        {
            DetectUrls = false;
            WordWrap = false;
            Font = new Font(FontFamily.GenericMonospace, 10F);
        }

        public double FontSize
        {
            get { return Font.Size; }
            // The new font keeps the family but has regular style, so bold or italic is lost when
            // the size changes.
            set { Font = new Font(Font.FontFamily, (float)value); }
        }

        public void SetColorSchema(string scheme)
        {
            // Null counts as no scheme. A name other than SQL or Edi, case ignored, leaves all
            // text in ForeColor.
            _scheme = scheme ?? "";
            ColorText();
        }

        public new void LoadFile(string path)
        {
            // Hides the RichTextBox method, which reads rich text; a call through a RichTextBox
            // reference still reaches the base version. Setting Text raises TextChanged and so a
            // recolouring.
            Text = File.ReadAllText(path);
        }

        public new void SaveFile(string path)
        {
            File.WriteAllText(path, Text);
        }

        /// <summary>
        /// Colours after the change is done, once for the changes of one message: colouring within
        /// the change breaks the painting under Mono.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // BeginInvoke cannot run without a handle; OnHandleCreated colours the text once the
            // handle exists.
            if (!IsHandleCreated || _coloring || _colorPending)
                return;
            // Set before queueing, so the other changes of the same message add no second pass.
            _colorPending = true;
            BeginInvoke(new Action(ColorText));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ColorText();
        }

        private void ColorText()
        {
            // Cleared first, so the next edit schedules again, also when this pass returns early.
            _colorPending = false;
            if (_coloring || TextLength > MaxColoredLength)
                return;
            _coloring = true;
            // Paint moves the selection for each match, so the caret is saved here.
            int start = SelectionStart, length = SelectionLength;
            // colours are no change of the text
            bool modified = Modified;
            try
            {
                SelectAll();
                SelectionColor = ForeColor;
                string text = Text;
                if (_scheme.Equals("SQL", StringComparison.OrdinalIgnoreCase))
                {
                    // Strings are painted after key words, so SELECT inside quotes ends up dark
                    // red.
                    Paint(SqlKeywords, text, 0, Color.Blue);
                    Paint(SqlStrings, text, 0, Color.DarkRed);
                }
                else if (_scheme.Equals("Edi", StringComparison.OrdinalIgnoreCase))
                {
                    // Only group 2 turns blue, not the ~ or line break before it; separators are
                    // painted next and turn the ~ red.
                    Paint(EdiSegments, text, 2, Color.Blue);
                    Paint(EdiSeparators, text, 0, Color.Red);
                }
            }
            finally
            {
                Select(start, length);
                Modified = modified;
                // Kept in finally so an exception cannot leave _coloring set and block every later
                // pass.
                _coloring = false;
            }
        }

        private void Paint(Regex regex, string text, int group, Color color)
        {
            foreach (Match match in regex.Matches(text))
            {
                Select(match.Groups[group].Index, match.Groups[group].Length);
                SelectionColor = color;
            }
        }
    }
}
