// Stand-in for the Chilkat .NET library (not served): the LastErrorText and abort check that every class keeps, over FluentFTP/SSH.NET/MailKit.
using System;

namespace Chilkat
{
    internal class LastError
    {
        public string Text { get; set; } = "";

        /// <summary>Runs an operation, keeping its error in Text and returning failed on an exception.</summary>
        public T Run<T>(Func<T> operation, T failed)
        {
            Text = "";
            try
            {
                return operation();
            }
            catch (Exception ex)
            {
                Text = ex.InnerException == null ? ex.Message : ex.Message + Environment.NewLine + ex.InnerException.Message;
                return failed;
            }
        }

        /// <summary>Raises the abort check when events are on; true (and the error kept) when the handler aborts.</summary>
        public bool Aborted(object sender, EventHandler<AbortCheckEventArgs> handler, bool enableEvents)
        {
            var args = new AbortCheckEventArgs();
            if (enableEvents)
                handler?.Invoke(sender, args);
            if (args.Abort)
                Text = "Aborted by the application.";
            return args.Abort;
        }
    }
}
