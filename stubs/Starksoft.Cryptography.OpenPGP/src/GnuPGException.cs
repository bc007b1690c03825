// Stand-in for the error type of the Starksoft OpenPGP wrapper (GnuPG through its command line).
using System;

namespace Starksoft.Cryptography.OpenPGP
{
    public class GnuPGException : Exception
    {
        public GnuPGException(string message) : base(message)
        {
        }
    }
}
