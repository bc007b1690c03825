/*
 * Shows each record's form in a print preview window. It runs either modally, with an optional
 * Next Record prompt, or modelessly, replacing the previous window. The window is kept in a static
 * field shared by every instance, and Finish and Stop close it with DialogResult.Abort. Stop also
 * sets the flag that makes later Print calls return true at once.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace HIPAAUtilities.Print
{
    public class PrintScreen : PrintOnPrinterOrScreen
    {
        /// <summary>
        /// Static, so the whole process has at most one current preview window.
        /// </summary>
        public static FrmHipaaPrintPreview PrintPreview;

        public bool ShowModal { get; set; }
        public IWin32Window Owner { get; set; }

        private readonly LogUtil _log;
        private readonly string _helpPathForPreview;
        private readonly bool _showNextButton;

        public PrintScreen(LogUtil log, string helpPathForPreview, bool showNextButton)
        {
            _log = log;
            _helpPathForPreview = helpPathForPreview;
            _showNextButton = showNextButton;
            ShowModal = true;
        }

        public override bool Initialize()
        {
            StopFlag = false;
            return true;
        }

        private delegate DialogResult NextRecordDelegate();

        public override bool Print(IPrintForm form)
        {
            try
            {
                if (StopFlag)
                {
                    return true; // jump out
                }

                var docToPrint = new PrintDocument();

                SetPrintDocumentEvents(form, docToPrint);

                if (StopFlag)
                {
                    return true; // jump out
                }

                if (ShowModal)
                {
                    using (PrintPreview = new FrmHipaaPrintPreview(_log, RegistryUtil.GetRegistryWrapper(), _helpPathForPreview, true, _showNextButton))
                    {
                        PrintPreview.Document = docToPrint;
                        ApiUtil.SetForegroundWindow(PrintPreview.Handle);

                        // ShowDialog blocks until the preview is closed.
                        DialogResult result = PrintPreview.ShowDialog(Owner);

                        if (_showNextButton)
                        {
                            // OK and Abort continue without asking. Any other close asks whether
                            // to go on, and any answer other than Yes makes Print return false.
                            if (result != DialogResult.OK && result != DialogResult.Abort)
                            {
                                // The question is raised through Invoke on the first open form, so
                                // it runs on that form's UI thread and needs at least one open
                                // form.
                                if ((DialogResult)Application.OpenForms[0].Invoke(new NextRecordDelegate(NextRecord)) != DialogResult.Yes)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                }
                else
                {
                    // In modeless mode the previous window is closed first, so only the newest
                    // record is shown, and Print returns right after showing it.
                    if (PrintPreview != null)
                    {
                        PrintPreview.DialogResult = DialogResult.Abort;
                        PrintPreview.Close();
                    }

                    PrintPreview = new FrmHipaaPrintPreview(_log, RegistryUtil.GetRegistryWrapper(), _helpPathForPreview, true, _showNextButton)
                        {
                            Document = docToPrint
                        };

                    PrintPreview.Show(Owner);
                    ApiUtil.SetForegroundWindow(PrintPreview.Handle);
                }

            }
            catch (Exception e)
            {
                _log.ErrorMessage(e);
                return false;
            }

            return true;
        }

        private DialogResult NextRecord()
        {
            return MessageBox.Show(Application.OpenForms[0], "Next Record?", "Choice!", MessageBoxButtons.YesNo);
        }

        public override void Finish()
        {
            if (PrintPreview == null)
            {
                return;
            }

            // Only a visible window is closed.
            if (PrintPreview.Visible)
            {
                PrintPreview.DialogResult = DialogResult.Abort;
                PrintPreview.Close();
            }
        }

        public override void Stop()
        {
            StopFlag = true;
            if (PrintPreview != null)
            {
                if (PrintPreview.Visible)
                {
                    // Setting Abort before closing means a modal Print still waiting on this
                    // window goes on without the Next Record prompt.
                    PrintPreview.DialogResult = DialogResult.Abort;
                    PrintPreview.Close();
                }
            }
        }
    }
}
