// Stand-in for the Chilkat .NET library (not served): passes MailKit's send progress on as a percentage, over MailKit.
using System;
using MailKit;

namespace Chilkat
{
    internal class SendProgress : ITransferProgress
    {
        private readonly Action<int> _percentDone;

        public SendProgress(Action<int> percentDone)
        {
            _percentDone = percentDone;
        }

        public void Report(long bytesTransferred, long totalSize)
        {
            _percentDone(totalSize > 0 ? (int)(bytesTransferred * 100 / totalSize) : 0);
        }

        public void Report(long bytesTransferred)
        {
        }
    }
}
