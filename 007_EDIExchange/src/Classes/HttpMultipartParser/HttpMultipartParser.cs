/*
 * The whole stream is read into memory and then scanned once for parts. Each part's headers end at
 * a blank line, and its body runs to the next boundary. A later field with the same lower-cased
 * name overwrites an earlier one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace EDI_Exchange.Classes.HttpMultipartParser
{
    /// <summary>
    /// Reads a multipart body whose first line is its boundary. Form fields go into Parameters under
    /// their lower-case names; the part named filePartName goes into FileContents.
    /// </summary>
    public class HttpMultipartParser
    {
        public HttpMultipartParser(Stream stream, string filePartName)
        {
            Parameters = new Dictionary<string, string>();
            Parse(Misc.ToByteArray(stream), filePartName);
        }

        public bool Success { get; private set; }

        public Dictionary<string, string> Parameters { get; private set; }

        public byte[] FileContents { get; private set; }

        private void Parse(byte[] data, string filePartName)
        {
            byte[] newLine = Encoding.ASCII.GetBytes("\r\n");
            // The body has to start with "--"; the boundary is the first line without its CRLF.
            // Otherwise nothing is parsed and Success stays false.
            int lineEnd = data.Length > 2 && data[0] == '-' && data[1] == '-' ? Misc.IndexOf(data, newLine, 0) : -1;
            if (lineEnd < 0)
                return;

            // Each part ends where a line holding the boundary begins.
            byte[] delimiter = new byte[lineEnd + 2];
            // For example, the line "--abc" gives the delimiter "\r\n--abc", so the CRLF before a
            // boundary is not part of the preceding body.
            Array.Copy(newLine, delimiter, 2);
            Array.Copy(data, 0, delimiter, 2, lineEnd);

            byte[] headerEnd = Encoding.ASCII.GetBytes("\r\n\r\n");
            int start = lineEnd + 2;
            int next;
            while (start <= data.Length && (next = Misc.IndexOf(data, delimiter, start)) >= 0)
            {
                int bodyStart = Misc.IndexOf(data, headerEnd, start);
                // A part whose blank line is missing before the next delimiter is skipped.
                if (bodyStart >= 0 && bodyStart < next)
                {
                    string headers = Encoding.UTF8.GetString(data, start, bodyStart - start);
                    // The capture stops at a quote, a semicolon or a line end, and a form part
                    // named filePartName is also taken as the file.
                    Match name = Regex.Match(headers, "\\bname=\"?([^\";\r\n]*)\"?", RegexOptions.IgnoreCase);
                    bodyStart += headerEnd.Length;
                    byte[] body = new byte[next - bodyStart];
                    Array.Copy(data, bodyStart, body, 0, body.Length);

                    if (name.Groups[1].Value.Equals(filePartName, StringComparison.OrdinalIgnoreCase))
                        FileContents = body;
                    else if (name.Success)
                        Parameters[name.Groups[1].Value.ToLower()] = Encoding.UTF8.GetString(body);
                }

                start = next + delimiter.Length;
                // "--" after the boundary closes the body.
                if (start + 1 < data.Length && data[start] == '-' && data[start + 1] == '-')
                    break;
                // This steps over the CRLF that ends the boundary line to reach the next part's
                // headers.
                start += 2;
            }

            Success = Parameters.Count > 0 || FileContents != null;
        }
    }
}
