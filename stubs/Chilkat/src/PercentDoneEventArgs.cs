// Stand-in for the Chilkat .NET library (not served): the progress of a transfer, over FluentFTP/SSH.NET/MailKit.
using System;

namespace Chilkat
{
    public class PercentDoneEventArgs : EventArgs
    {
        public PercentDoneEventArgs(int percentDone)
        {
            PercentDone = percentDone;
        }

        public int PercentDone { get; }

        public bool Abort { get; set; }
    }
}
