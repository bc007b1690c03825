/*
 * Drives the EDI editor end to end: a temp file is written, opened through EdiCommands.ShowEditor,
 * checked for its text and colours, edited, saved from the toolbar and read back from disk. The
 * editor form is looked up in Application.OpenForms, and Dispose deletes the temp file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EdiEditor;
using HipaaCustomControls;
using HIPAAUtilities;
using Security.Tests.Database;
using Xunit;

namespace Security.Tests.Utilities
{
    public class FrmEdiEditorTests : IDisposable
    {
        private readonly string _fileName = Path.Combine(Path.GetTempPath(), "FrmEdiEditorTests.edi");

        public void Dispose()
        {
            File.Delete(_fileName);
        }

        [Fact]
        public void TheEditorShowsTheFileColouredAndSavesTheEditedText()
        {
            File.WriteAllText(_fileName, "ISA*00*~GS*HS*SENDER~");
            string fileName = _fileName, shortFileName = "FrmEdiEditorTests.edi";

            EdiCommands.ShowEditor(null, ref fileName, ref shortFileName, "", new RecordingLog());

            using (FrmEdiEditor editor = Application.OpenForms.OfType<FrmEdiEditor>().Single())
            {
                var text = (EdiTextBox)editor.Controls.Find("txtEdi", true).Single();
                Assert.Equal("ISA*00*~GS*HS*SENDER~", text.Text);
                // Offsets 8 and 9 hold the segment name GS and offset 3 holds the first asterisk,
                // so the test expects blue for the name and red for the separator.
                text.Select(8, 2);
                Assert.Equal(Color.Blue, text.SelectionColor);
                text.Select(3, 1);
                Assert.Equal(Color.Red, text.SelectionColor);

                text.Select(0, 0);
                text.Text = "ISA*01*~GS*HS*SENDER~";
                ((ToolStrip)editor.Controls.Find("toolStrip1", true).Single()).Items["tsbSave"].PerformClick();
                editor.Close();
            }

            // The file on disk must hold the edited text, which shows that the toolbar's save
            // button wrote it before the form closed.
            Assert.Equal("ISA*01*~GS*HS*SENDER~", File.ReadAllText(_fileName));
        }
    }
}
