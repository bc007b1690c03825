/*
 * Wraps the GnuPG library to encrypt one file into another and to decrypt one. The GnuPG program
 * folder always comes from a registry value, and so does the passphrase when the caller passes
 * none. Both public operations open the input with FileMode.Open and create or truncate the output
 * before calling the library. They report failure by logging and returning false rather than
 * throwing.
 */
using Starksoft.Cryptography.OpenPGP;
using System;
using System.IO;

namespace EDI_Exchange.Classes {
    internal static class EncryptionGnuPG {
        /// <summary>
        /// Returns true only when the library's Encrypt call completes without throwing; a null or
        /// empty passphrase falls back to GetPassphrase. Failures opening the files or setting up
        /// GnuPG reach the outer handler and library errors reach the inner one; both log and yield
        /// false.
        /// </summary>
        public static bool EncryptAndSign(string sender, string passphrase, string recipient, string fileToEncryptName, string encryptedFileName) {
            if (string.IsNullOrEmpty(passphrase))
                passphrase = GetPassphrase();
            try {
                using (GnuPG gnuPg = new GnuPG()) {
                    gnuPg.Passphrase = passphrase;
                    gnuPg.BinaryPath = GetBinaryPath();
                    gnuPg.Recipient = recipient;
                    // The local user identity is set only when a sender is given.
                    if (!string.IsNullOrEmpty(sender)) {
                        gnuPg.LocalUser = sender;
                        gnuPg.Passphrase = passphrase;
                    }

                    using (FileStream inFs = new FileStream(fileToEncryptName, FileMode.Open)) {
                        using (FileStream outFs = new FileStream(encryptedFileName, FileMode.Create)) {
                            bool success;
                            try {
                                gnuPg.Encrypt(inFs, outFs);
                                success = true;
                            } catch (Exception exc) {
                                LogExchange.Instance.ErrorMessage(exc);
                                success = false;
                            }
                            inFs.Close();
                            outFs.Close();
                            return success;
                        }
                    }
                }
            } catch (Exception exc) {
                LogExchange.Instance.ErrorMessage(exc);
                return false;
            }
        }

        /// <summary>
        /// Cuts the stored executable path back to its folder: a value such as C:\Tools\gpg.exe
        /// becomes C:\Tools, and a value with no backslash is returned unchanged.
        /// </summary>
        public static string GetBinaryPath() {
            string path = Registry.GetRegistryWrapper().RegistryValue("GnuPGExe");
            int last = path.LastIndexOf('\\');
            path = (last > -1 ? path.Substring(0, last) : path);
            return path;
        }

        public static string GetPassphrase() {
            return Registry.GetRegistryWrapper().RegistryValue("PassPhrase");
        }

        /// <summary>
        /// Returns true once the library decrypts the input without throwing. The output file is
        /// created or truncated before decryption starts, so it exists even when false is returned.
        /// </summary>
        public static bool Decrypt(string passphrase, string fileToDecryptName, string decryptedFileName) {
            try {
                if (string.IsNullOrEmpty(passphrase))
                    passphrase = GetPassphrase();

                using (GnuPG gnuPg = new GnuPG()) {
                    gnuPg.BinaryPath = GetBinaryPath();
                    using (FileStream inFs = new FileStream(fileToDecryptName, FileMode.Open)) {
                        using (FileStream outFs = new FileStream(decryptedFileName, FileMode.Create)) {
                            gnuPg.Passphrase = passphrase;
                            try {
                                gnuPg.Decrypt(inFs, outFs);
                            } catch (GnuPGBadPassphraseException) {
                                LogExchange.Instance.LogEvent("\tPlease enter a valid passphrase.");
                                return false;
                            } catch (GnuPGException exc) {
                                LogExchange.Instance.LogEvent("\tFile '" + fileToDecryptName + "'wasn't decrypted. " + exc.Message);
                                inFs.Close();
                                outFs.Close();
                                return false;
                            }

                            inFs.Close();
                            outFs.Close();
                            LogExchange.Instance.LogEvent("\tFile decrypted: " + fileToDecryptName);
                        }
                    }
                }
                return true;
            } catch (Exception ex) {
                // Anything outside the library call, such as a missing input file or an unreadable
                // registry value, ends up here.
                LogExchange.Instance.ErrorMessage("Decrypting File " + fileToDecryptName + " Failed. The error occurred:" + Environment.NewLine + ex.Message);
                return false;
            }
        }
    } //end of class
}
