// Stand-in for the Chilkat .NET library (not served): SFtpFile, one entry of a remote directory, over SSH.NET.
namespace Chilkat
{
    public class SFtpFile
    {
        internal SFtpFile(string filename, bool isRegular)
        {
            Filename = filename;
            IsRegular = isRegular;
        }

        public string Filename { get; }

        public bool IsRegular { get; }
    }
}
