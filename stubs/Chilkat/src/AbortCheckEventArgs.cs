// Stand-in for the Chilkat .NET library (not served): the abort check raised during long operations, over FluentFTP/SSH.NET/MailKit.
using System;

namespace Chilkat
{
    public class AbortCheckEventArgs : EventArgs
    {
        public bool Abort { get; set; }
    }
}
