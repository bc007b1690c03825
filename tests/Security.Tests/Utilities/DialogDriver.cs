using System;
using System.Linq;
using System.Windows.Forms;

namespace Security.Tests.Utilities
{
    /// <summary>
    /// Works a modal form of type T (that type exactly: Form for a message box) like a user: once it
    /// is shown, its timer runs the steps on it and closes it. Forms of other threads are left alone.
    /// </summary>
    public sealed class DialogDriver<T> : IDisposable where T : Form
    {
        private readonly Timer _timer = new Timer { Interval = 100 };

        public DialogDriver(Action<T> steps)
        {
            _timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.GetType() == typeof(T) && f.Visible && !f.InvokeRequired);
                if (form == null)
                    return;
                _timer.Stop();
                steps(form);
                form.Close();
            };
            _timer.Start();
        }

        public static TControl Find<TControl>(Form form, string name) where TControl : Control
        {
            return (TControl)form.Controls.Find(name, true).Single();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
