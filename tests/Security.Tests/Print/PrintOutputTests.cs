/*
 * Runs the 999 Master's print (P) and image (I) jobs, from the command line and from the main
 * window, and checks what they produce. A cups-pdf printer catches the printed output. Each
 * printing test first takes a snapshot of that printer's output folder, then polls until the
 * expected number of new, readable PDFs appear, and in a finally block deletes only those new
 * files. Image output goes under an images folder in the test environment, set through registry
 * options before the run. Page counts come from PdfSharp, text from the pdftotext tool, and TIFF
 * tags from LibTiff.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BitMiracle.LibTiff.Classic;
using HIPAA999Master;
using HIPAA999Master.Classes;
using HIPAAUtilities;
using HIPAAUtilities.Print;
using PdfSharp.Pdf.IO;
using Security.Tests.Master999;
using Xunit;

namespace Security.Tests.Print
{
    /// <summary>
    /// The 999 Master's print and image jobs, run as the command line joins them (path,options) and
    /// from the main window.
    /// </summary>
    public class PrintOutputTests
    {
        /// <summary>
        /// Folder where cups-pdf drops each printed job as a PDF. Anything else printed on the
        /// machine lands here too, which is why the tests compare against a snapshot taken before
        /// the run.
        /// </summary>
        private const string CupsPdfOut = "/var/spool/cups-pdf/out";

        private static void RunCommandLine(string arguments)
        {
            // The log comes from a shared instance, so this setting also stays on for any later
            // run in the same process.
            Log999.GetLog().WithoutMessage = true;
            // The string is split at spaces into the args array a shell would pass, so a path and
            // its options joined by a comma stay a single argument.
            Master999Env.Invoke(typeof(Program), "WorkWithCommandLine", arguments.Split(' '), true, Log999.GetLog());
        }

        private static string[] Images(Master999Env env, string extension)
        {
            // Searches subfolders too, because the image job writes into dated folders below
            // images.
            return Directory.GetFiles(Path.Combine(env.Folder, "images"), "*." + extension, SearchOption.AllDirectories);
        }

        private static void SetImageOptions(Master999Env env, string format)
        {
            // The options the image job reads: the format, the root folder the tests later search,
            // and Day, which the tests expect to produce images/<year>/<yyyyMMdd> folders.
            env.Reg["ImageFormat"] = format;
            env.Reg["ImageFiles"] = Path.Combine(env.Folder, "images");
            env.Reg["ImageFolder"] = "Day";
        }

        private static int PdfPages(string path)
        {
            // Import mode is enough to count pages. A file cups-pdf is still writing throws here,
            // and Complete relies on that.
            using (var document = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                return document.PageCount;
        }

        private static string PdfText(string path)
        {
            // Given "-" as its output, pdftotext writes the text to standard output, which is read
            // to its end. The path is quoted so that spaces in it survive.
            using (var pdfToText = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + path + "\" -")
                                   { UseShellExecute = false, RedirectStandardOutput = true }))
                return pdfToText.StandardOutput.ReadToEnd();
        }

        /// <summary>
        /// The PDF files that cups-pdf writes for the jobs printed after the given list was taken.
        /// </summary>
        private static List<string> PrintedFiles(ICollection<string> before, int count)
        {
            // Polls for at most 90 seconds. On timeout it returns whatever new files exist, so the
            // caller's count assertion then reports how many arrived.
            var end = DateTime.Now.AddSeconds(90);
            while (true)
            {
                // New files are the names that are not in the snapshot taken before the run.
                var printed = Directory.GetFiles(CupsPdfOut).Except(before).ToList();
                // && binds tighter than ||, so polling stops once enough files exist and every one
                // of them opens with pages, or once time runs out. Requiring every file to be
                // complete keeps the tests from reading a half-written PDF.
                if (printed.Count >= count && printed.All(Complete) || DateTime.Now > end)
                    return printed;
                Thread.Sleep(200);
            }
        }

        private static bool Complete(string path)
        {
            try
            {
                // A file that fails to open or shows no pages counts as unfinished, so the polling
                // goes on.
                return PdfPages(path) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// One ack whose one transaction set has the given number of segment errors, each with the given number of
        /// element errors.
        /// </summary>
        private static string LongAck(Master999Env env, int segments, int elements = 1)
        {
            var ack = new StringBuilder();
            // Fixed envelope up to AK2 naming the 837 set being acknowledged. The segment errors
            // follow it, and IK5 and AK9 close the set and the group with R.
            ack.Append("ISA*00*          *00*          *ZZ*PAYERID        *ZZ*SUBMITTERID    *240315*1230*^*00501*000000001*0*T*:~\n");
            ack.Append("GS*FA*PAYERAPP*SUBMITAPP*20240315*1230*1*X*005010X231A1~\nST*999*0001*005010X231A1~\n");
            ack.Append("AK1*HC*12345*005010X222A1~\nAK2*837*0001*005010X222A1~\n");
            for (var i = 1; i <= segments; i++)
                ack.Append("IK3*NM1*" + (i * 10) + "*2010BA*8~\n" + string.Concat(Enumerable.Repeat("IK4*8*66*7*XX~\n", elements)));
            // SE counts every segment from ST to SE. ST, AK1, AK2, IK5, AK9 and SE make 6, plus
            // one IK3 and the given number of IK4s per segment error. With 41 segments and 1
            // element that is 41 × 2 + 6 = 88; with 1 segment and 30 elements it is 31 + 6 = 37.
            ack.Append("IK5*R*5~\nAK9*R*1*1*0~\nSE*" + (segments * (elements + 1) + 6) + "*0001~\nGE*1*1~\nIEA*1*000000001~\n");
            // The file name yields the output name long.pdf that the tests expect.
            var path = Path.Combine(env.Folder, "long.999");
            File.WriteAllText(path, ack.ToString());
            return path;
        }

        [Fact]
        public void OptionPPrintsEachAckOnTheDefaultPrinter()
        {
            using (var env = new Master999Env(false))
            {
                // Snapshot of the printer's folder, so that only this run's PDFs are checked and
                // deleted.
                var before = Directory.GetFiles(CupsPdfOut);
                // Stays empty until PrintedFiles returns, so the finally block deletes nothing if
                // the run throws first.
                var printed = new List<string>();
                try
                {
                    // The test expects this sample to print as two jobs of one page each, one per
                    // ack.
                    RunCommandLine(env.CopySample() + ",P");

                    printed = PrintedFiles(before, 2);
                    Assert.Equal(2, printed.Count);
                    Assert.All(printed, file => Assert.Equal(1, PdfPages(file)));
                    Assert.All(printed, file => Assert.Contains("Implementation Acknowledgment", PdfText(file)));
                    // the statuses with their descriptions from the code lists, as on screen
                    Assert.Contains(printed, file => PdfText(file).Contains("Partially Accepted"));
                }
                finally
                {
                    printed.ForEach(File.Delete);
                }
            }
        }

        [Fact]
        public void OptionIWritesOnePdfPerInputFile()
        {
            using (var env = new Master999Env(false))
            {
                SetImageOptions(env, "PDF");
                env.CopySample("first.999");
                env.CopySample("second.999");

                // A folder is passed instead of a file. The test expects one PDF per input file,
                // named after that file and two pages long.
                RunCommandLine(env.Folder + ",I");

                var pdfs = Images(env, "pdf");
                Assert.Equal(new[] { "first.pdf", "second.pdf" }, pdfs.Select(Path.GetFileName).OrderBy(f => f));
                Assert.All(pdfs, pdf => Assert.Equal(2, PdfPages(pdf)));
                // The dated folder is built from the clock when the assertion runs:
                // images/<year>/<yyyyMMdd>.
                Assert.Equal(Path.Combine(env.Folder, "images", DateTime.Now.Year.ToString(), DateTime.Now.ToString("yyyyMMdd")),
                    Path.GetDirectoryName(pdfs[0]));
            }
        }

        [Fact]
        public void OptionIWritesATiffWithTheSavedImageOptions()
        {
            using (var env = new Master999Env(false))
            {
                SetImageOptions(env, "TIFF");
                using (var options = new FrmHipaaImageFileOptions("", true))
                {
                    options.Show();
                    // The option controls are reached through IImageFileForm. Each setting below
                    // maps to one TIFF tag checked after the run.
                    var form = (IImageFileForm)options;
                    form.Opt1Bpp.Checked = true;
                    form.OptCCITT4.Checked = true;
                    form.OptWhiteIsZero.Checked = true;
                    form.ChkVRequalHr.Checked = true;
                    form.TrackBarHr.Value = 150;
                    // The save handler is called by name so that the options are written before
                    // the command-line run reads them.
                    Master999Env.Invoke(options, "BtnSave_Click", null, EventArgs.Empty);
                }

                RunCommandLine(env.CopySample() + ",I");

                var tiff = Images(env, "tif").Single();
                Assert.Equal("ack.tif", Path.GetFileName(tiff));
                using (var image = Tiff.Open(tiff, "r"))
                {
                    // Each directory in a TIFF is one page, so two directories means a two-page
                    // image.
                    Assert.Equal(2, image.NumberOfDirectories());
                    Assert.Equal(1, image.GetField(TiffTag.BITSPERSAMPLE)[0].ToInt());
                    Assert.Equal(Compression.CCITTFAX4, (Compression)image.GetField(TiffTag.COMPRESSION)[0].ToInt());
                    Assert.Equal(Photometric.MINISWHITE, (Photometric)image.GetField(TiffTag.PHOTOMETRIC)[0].ToInt());
                    // ChkVRequalHr ties the vertical resolution to the horizontal one, so the 150
                    // from the track bar is expected as the X resolution.
                    Assert.Equal(150f, image.GetField(TiffTag.XRESOLUTION)[0].ToFloat());
                    // 1275 pixels at 150 dpi is 8.5 inches, the width of a letter page.
                    Assert.Equal(1275, image.GetField(TiffTag.IMAGEWIDTH)[0].ToInt());
                }
            }
        }

        [Fact]
        public void AnAckLongerThanOnePageGoesOnToTheNextPage()
        {
            using (var env = new Master999Env(false))
            {
                SetImageOptions(env, "PDF");
                var before = Directory.GetFiles(CupsPdfOut);
                var printed = new List<string>();
                try
                {
                    // The header and 18 segment boxes fill the first page, 22 boxes each further
                    // page.
                    RunCommandLine(LongAck(env, 41) + ",PI");

                    // The ,PI option ran both jobs in one call. 41 boxes split as 18 + 22 + 1, so
                    // both the image and the printed job should have three pages.
                    var pdf = Images(env, "pdf").Single();
                    Assert.Equal("long.pdf", Path.GetFileName(pdf));
                    Assert.Equal(3, PdfPages(pdf));
                    printed = PrintedFiles(before, 1);
                    Assert.Equal(3, PdfPages(printed.Single()));
                }
                finally
                {
                    printed.ForEach(File.Delete);
                }
            }
        }

        [Fact]
        public void ASegmentBoxTallerThanAPageIsDrawnOnAPageOfItsOwn()
        {
            using (var env = new Master999Env(false))
            {
                SetImageOptions(env, "PDF");
                // 30 element errors take more than a page: the header and the set's summary, then the box
                RunCommandLine(LongAck(env, 1, 30) + ",I");

                // One segment error with 30 element errors. Two pages means the header and summary
                // fill the first page and the oversized box gets the second page to itself.
                Assert.Equal(2, PdfPages(Images(env, "pdf").Single()));
            }
        }

        [Fact]
        public void TheWindowSelectsThePrinterRunsWithPrinterAndImageFileAndShowsTheImages()
        {
            using (var env = new Master999Env(true))
            using (var form = new Frm999Main())
            using (var watcher = new DialogWatcher(form))
            {
                SetImageOptions(env, "TIFF");
                var viewed = new List<string>();
                // Called for each window the watcher sees. For the image viewer it records the
                // listed file names, opens the first file and records its page label. Any window
                // with an accept button, the print dialog included, is then confirmed, and the
                // lambda returns true only for windows without one.
                watcher.Act = window =>
                {
                    if (window is FrmImageViewer)
                    {
                        var files = (ListBox)window.Controls.Find("lstFiles", true)[0];
                        viewed.AddRange(files.Items.Cast<string>().Select(Path.GetFileName));
                        // Selecting index 0 before calling the double-click handler tells the
                        // viewer which file to open.
                        files.SelectedIndex = 0;
                        Master999Env.Invoke(window, "LstFiles_DoubleClick", files, EventArgs.Empty);
                        viewed.Add(window.Controls.Find("lblPage", true)[0].Text);
                    }
                    // The print dialog takes its printer when its OK button is pressed.
                    var ok = window.AcceptButton as Button;
                    ok?.PerformClick();
                    return ok == null;
                };
                var before = Directory.GetFiles(CupsPdfOut);
                var printed = new List<string>();
                try
                {
                    form.Show();
                    MainFormTests.MenuItem(form, "File", "Select Printer").PerformClick();
                    // PDF is the name of the cups-pdf printer. It is saved once the print dialog's
                    // OK button has been pressed.
                    Assert.Equal("PDF", env.Reg.RegistryValue("PrinterName"));

                    MainFormTests.Run(form, env.CopySample(), "optPrinter");
                    // The printer run of the sample gives two jobs, the same as option P.
                    printed = PrintedFiles(before, 2);
                    Assert.Equal(2, printed.Count);

                    // The file run writes ack.tif, which the viewer then lists.
                    MainFormTests.Run(form, env.CopySample(), "optFile");
                    MainFormTests.MenuItem(form, "Image", "Image Viewer").PerformClick();
                    // Waits up to 10 for the viewer to be handled. On failure the message lists
                    // every window the watcher saw.
                    Assert.True(Master999Env.WaitFor(() => viewed.Count > 0, 10), string.Join("\n", watcher.Seen));
                    // The file names come first, then the page label read after opening the
                    // two-page TIFF.
                    Assert.Equal(new[] { "ack.tif", "Page 1 of 2" }, viewed);
                }
                finally
                {
                    printed.ForEach(File.Delete);
                }
            }
        }
    }
}
