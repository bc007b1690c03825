using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Security.Tests.Master999
{
    /// <summary>
    /// While the test thread runs messages, closes each window that opens (on any thread) except
    /// the ones kept, with its own Close button where it has one, and notes "Type: caption: texts"
    /// of each. A window under a modal one waits until that one is closed.
    /// </summary>
    public class DialogWatcher : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 200 };
        private readonly HashSet<Form> _kept = new HashSet<Form>();
        private readonly HashSet<Form> _noted = new HashSet<Form>();
        private readonly List<string> _seen = new List<string>();

        public DialogWatcher(params Form[] keep)
        {
            _kept.UnionWith(keep);
            _timer.Tick += (sender, e) => CloseNew();
            _timer.Start();
        }

        /// <summary>Runs on the window's thread before it is closed; false leaves it open.</summary>
        public Func<Form, bool> Act { get; set; } = form => true;

        public List<string> Seen
        {
            get { lock (_seen) return _seen.ToList(); }
        }

        private void CloseNew()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                lock (_seen)
                    if (_kept.Contains(form) || !form.Visible || !form.Enabled)
                        continue;
                var first = _noted.Add(form);
                Action close = () =>
                {
                    if (first)
                    {
                        lock (_seen)
                            _seen.Add(form.GetType().Name + ": " + form.Text + ": " + string.Join(" ", Texts(form)));
                        if (!Act(form))
                        {
                            lock (_seen)
                                _kept.Add(form);
                            return;
                        }
                    }
                    var button = form.Controls.Find("btnClose", true);
                    if (button.Length > 0)
                        ((Button)button[0]).PerformClick();
                    else
                        form.Close();
                };
                if (form.InvokeRequired)
                    form.BeginInvoke(close);
                else
                    close();
            }
        }

        private static IEnumerable<string> Texts(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is Label || child is TextBoxBase)
                    yield return child.Text;
                foreach (var text in Texts(child))
                    yield return text;
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
