using PdfSharp.Fonts;
using System.Diagnostics;
using System.IO;

namespace HIPAAUtilities.Print
{
    /// <summary>
    /// Gives PDFsharp the font file that fontconfig (fc-match) picks for a typeface, the same face
    /// that System.Drawing draws with on Linux (Arial is Liberation Sans).
    /// </summary>
    public class FontConfigFontResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            var pattern = familyName + (bold ? ":bold" : "") + (italic ? ":italic" : "");
            var startInfo = new ProcessStartInfo("fc-match", "-f %{file} \"" + pattern + "\"")
                            {
                                UseShellExecute = false,
                                RedirectStandardOutput = true
                            };

            using (var fcMatch = Process.Start(startInfo))
            {
                var file = fcMatch.StandardOutput.ReadToEnd();
                fcMatch.WaitForExit();
                return File.Exists(file) ? new FontResolverInfo(file) : null;
            }
        }

        /// <summary>
        /// The face name is the font file's path.
        /// </summary>
        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }
    }
}
