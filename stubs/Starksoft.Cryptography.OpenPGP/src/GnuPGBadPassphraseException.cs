// Stand-in for the bad-passphrase error of the Starksoft OpenPGP wrapper (GnuPG through its command line).
namespace Starksoft.Cryptography.OpenPGP
{
    public class GnuPGBadPassphraseException : GnuPGException
    {
        public GnuPGBadPassphraseException(string message) : base(message)
        {
        }
    }
}
