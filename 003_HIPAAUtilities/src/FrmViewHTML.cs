/*
 * Shows HTML in a WebBrowser added over the text box. Under Mono, or when the browser cannot be
 * made, it shows plain text produced by regex passes.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HIPAAUtilities
{
    /// <summary>
    /// Shows an HTML page in a web browser control. Where none works (under Mono), the page is shown
    /// as text with the tags taken out.
    /// </summary>
    public class FrmViewHTML : Form
    {
        private TextBox txtHtml;

        public FrmViewHTML()
        {
            InitializeComponent();
        }

        public void SetHtmlText(string html)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                try
                {
                    var webBrowser = new WebBrowser { Dock = DockStyle.Fill, DocumentText = html };
                    Controls.Add(webBrowser);
                    txtHtml.Visible = false;
                    return;
                }
                catch (Exception)
                {
                    // no browser engine: fall back to text
                }
            }
            // Drops head, script and style blocks whole, turns row, paragraph, div, heading and
            // line-break ends into new lines and cell ends into tabs, then strips all other tags
            // and decodes entities: <tr><td>A</td><td>B&amp;C</td></tr> becomes A, tab, B&C, tab,
            // new line.
            string text = Regex.Replace(html, @"<(head|script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</(tr|p|div|h\d)>|<br\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</t[dh]>", "\t", RegexOptions.IgnoreCase);
            txtHtml.Text = System.Net.WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", ""));
        }

        private void InitializeComponent()
        {
            txtHtml = new TextBox();
            SuspendLayout();
            // 
            // txtHtml
            // 
            txtHtml.Dock = DockStyle.Fill;
            txtHtml.Multiline = true;
            txtHtml.ReadOnly = true;
            txtHtml.ScrollBars = ScrollBars.Both;
            txtHtml.WordWrap = false;
            txtHtml.Name = "txtHtml";
            // 
            // FrmViewHTML
            // 
            ClientSize = new System.Drawing.Size(900, 600);
            Controls.Add(txtHtml);
            Name = "FrmViewHTML";
            Text = "Log";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
