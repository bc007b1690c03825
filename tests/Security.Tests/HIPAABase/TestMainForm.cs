using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HIPAABase;

namespace Security.Tests.HIPAABase
{
    /// <summary>
    /// Stands for a program's main form at the licence gate. While a dialog is open, its timer
    /// presses the registration form's Close button and closes any message box, keeping the type
    /// name and caption of each form it met. Forms of other threads are left alone.
    /// </summary>
    public class TestMainForm : Form, ILicenseMainForm
    {
        private readonly Timer _dialogCloser = new Timer { Interval = 200 };

        public TestMainForm()
        {
            _dialogCloser.Tick += (sender, e) => CloseDialogs();
            _dialogCloser.Start();
        }

        public List<string> DialogsSeen { get; } = new List<string>();
        public bool ElementsSet { get; private set; }
        public Form MainForm => this;

        public void SetVisibleElements() => ElementsSet = true;

        private void CloseDialogs()
        {
            foreach (var form in ToList(Application.OpenForms))
            {
                if (form == this || !form.Visible || form.InvokeRequired)
                    continue;
                DialogsSeen.Add(form.GetType().Name + ": " + form.Text);
                var close = form.Controls.Find("btnClose", true);
                if (close.Length > 0)
                    ((Button)close[0]).PerformClick();
                else
                    form.Close();
            }
        }

        private static List<Form> ToList(FormCollection forms)
        {
            var list = new List<Form>();
            foreach (Form form in forms)
                list.Add(form);
            return list;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _dialogCloser.Dispose();
            base.Dispose(disposing);
        }
    }
}
