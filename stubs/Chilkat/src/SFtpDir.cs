// Stand-in for the Chilkat .NET library (not served): SFtpDir, the entries of a remote directory, over SSH.NET.
using System.Collections.Generic;

namespace Chilkat
{
    public class SFtpDir
    {
        private readonly List<SFtpFile> _files;

        internal SFtpDir(List<SFtpFile> files)
        {
            _files = files;
        }

        public int NumFilesAndDirs => _files.Count;

        public SFtpFile GetFileObject(int index)
        {
            return index >= 0 && index < _files.Count ? _files[index] : null;
        }
    }
}
