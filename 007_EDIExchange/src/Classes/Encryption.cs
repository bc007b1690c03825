using System;
using System.IO;
using EDI_Exchange.Classes.BouncyCastlePGP;
using HIPAABase;

namespace EDI_Exchange.Classes
{
    internal static class Encryption
    {
        /// <summary>
        /// Returns true only when the encrypted file was produced. After a backend failure
        /// encryptedFileName is set back to the original path; when PGP is not set up or the copy
        /// step fails, it is empty.
        /// </summary>
        public static bool EncryptAndSign(string recipient, string fileToEncryptName, out string encryptedFileName, bool deleteOriginalFile = true)
        {
            encryptedFileName = "";
            try
            {
                Registry reg = Registry.GetRegistryWrapper();
                string passphrase, pubKey;

                // A failed copy ends the call before any encryption is attempted.
                if (!MoveCopyToUnEncryptedFolder(fileToEncryptName, reg))
                {
                    return false;
                }
                // Output sits beside the input with .pgp appended; for example, C:\Out\a.x12
                // becomes C:\Out\a.x12.pgp.
                encryptedFileName = fileToEncryptName + ".pgp";
                //Encrypt
                bool encrypt = false;
                pubKey = reg.RegistryValue("PubKey");
                passphrase = reg.GetEncryptedValue("PassPhrase");
                // Only the exact strings "Yes" and "No" select a backend; any other value,
                // including a missing one, ends in an error.
                if (reg.RegistryValue("UseGnuPG") == "Yes")
                {
                    encrypt = EncryptionGnuPG.EncryptAndSign(pubKey, passphrase, recipient, fileToEncryptName, encryptedFileName);
                }
                else if (reg.RegistryValue("UseGnuPG") == "No")
                {
                    string pubRingPath = reg.RegistryValue("PubRing");
                    string privRingPath = reg.RegistryValue("PriRing");

                    try
                    {
                        PgpEncrypt.EncryptAndSign(pubRingPath, privRingPath, pubKey, passphrase, recipient, encryptedFileName, fileToEncryptName);
                        LogExchange.Instance.LogEvent("\tFile decrypted: " + encryptedFileName);
                        encrypt = true;
                    }
                    catch (Exception x)
                    {
                        LogExchange.Instance.ErrorMessage(x.Message);
                    }
                }
                else
                {
                    LogExchange.Instance.ErrorMessage("You have not set up PGP settings.");
                    encryptedFileName = "";
                    return false;
                }

                if (encrypt)
                {
                    if (deleteOriginalFile && File.Exists(fileToEncryptName))
                    {
                        File.Delete(fileToEncryptName);
                    }
                }
                else
                {
                    // Any partial .pgp file from a failed backend is removed before the original
                    // name is handed back.
                    if (File.Exists(encryptedFileName))
                    {
                        File.Delete(encryptedFileName);
                    }
                    encryptedFileName = fileToEncryptName;
                }
                return encrypt;
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage(x);
                return false;
            }
        }

        /// <summary>
        /// Copies the file into an UnEnCrypted folder beside it unless KeepCopy holds a value other
        /// than "Yes". A missing KeepCopy counts as yes, and skipping the copy still returns true.
        /// </summary>
        private static bool MoveCopyToUnEncryptedFolder(string encryptedFileName, Registry reg)
        {
            string path = "";
            try
            {
                if (reg["KeepCopy"] == null || reg["KeepCopy"].ToString() == "Yes")
                {
                    // Splitting on both separators and rejoining every part but the last with
                    // backslashes rebuilds the parent folder; for example, C:\Out\a.x12 gives
                    // C:\Out\UnEnCrypted\a.x12.
                    string[] foldersName = encryptedFileName.Split(new char[] { '\\', Path.DirectorySeparatorChar });
                    for (int i = 0; i < foldersName.Length - 1; i++)
                    {
                        path = path + foldersName[i] + "\\";
                    }
                    path = path + "UnEnCrypted\\";

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                        path = path + foldersName[foldersName.Length - 1];
                        File.Copy(encryptedFileName, path);
                    }
                    else
                    {
                        path = path + foldersName[foldersName.Length - 1];
                        // An existing copy is deleted first because File.Copy without overwrite
                        // throws when the target exists.
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                            File.Copy(encryptedFileName, path);
                        }
                        else
                        {
                            File.Copy(encryptedFileName, path);
                        }
                    }
                }
                return true;
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage(x);
                return false;
            }
        }
        public static bool Decrypt(string fileToDecrypt, string TargetDirectory, out string decryptedFileName)
        {
            // Starts as the input path and is replaced only once a valid output name exists, so
            // early failures hand back the input.
            decryptedFileName = fileToDecrypt;
            try
            {
                if (!File.Exists(fileToDecrypt))
                {
                    LogExchange.Instance.ErrorMessage("File doesn't exist: " + fileToDecrypt);
                    return false;
                }
                int posOfSlash = fileToDecrypt.LastIndexOfAny(new[] { '\\', Path.DirectorySeparatorChar });
                // A position of 0 or less means there is no folder part, or only a leading
                // separator, and the input is rejected.
                if (posOfSlash <= 0 || posOfSlash == fileToDecrypt.Length)
                {
                    LogExchange.Instance.ErrorMessage("Wrong parameter FileToDecrypt.");
                    return false;
                }

                string shortFileToDecryptName = fileToDecrypt.Substring(posOfSlash + 1);
                string fileToDecryptDirectory = fileToDecrypt.Substring(0, posOfSlash);
                string decrFileName;
                // Fails for names that do not end in .pgp, .asc or .gpg.
                if (!GenerateDecryptedFileName(shortFileToDecryptName, TargetDirectory, out decrFileName))
                {
                    return false;
                }
                decryptedFileName = decrFileName;
                Registry reg = Registry.GetRegistryWrapper();
                string passphrase = reg.GetEncryptedValue("PassPhrase");
                // An empty stored passphrase stops decryption before any backend is tried.
                if (string.IsNullOrEmpty(passphrase))
                {
                    LogExchange.Instance.ErrorMessage("PGP settings are empty!");
                    return false;
                }

                // A "UseGnuPG" value other than "Yes" or "No" means PGP is not set up, and
                // decryption fails.
                if (reg.RegistryValue("UseGnuPG") == "Yes")
                {
                    if (!EncryptionGnuPG.Decrypt(passphrase, fileToDecrypt, decryptedFileName))
                    {
                        // Partial output from a failed decryption is deleted, so no incomplete
                        // file is left in the target folder.
                        if (File.Exists(decryptedFileName))
                        {
                            File.Delete(decryptedFileName);
                        }
                        return false;
                    }
                }
                else if (reg.RegistryValue("UseGnuPG") == "No")
                {
                    string pubRingPath = reg.RegistryValue("PubRing");
                    string privRingPath = reg.RegistryValue("PriRing");
                    try
                    {
                        PgpDecrypt.DecryptFile(fileToDecrypt, privRingPath, pubRingPath, passphrase, decryptedFileName);
                    }
                    catch (Exception x)
                    {
                        LogExchange.Instance.LogEvent(x.Message);
                        if (File.Exists(decryptedFileName))
                        {
                            File.Delete(decryptedFileName);
                        }
                        return false;
                    }
                }
                else
                {
                    LogExchange.Instance.ErrorMessage("You have not set up PGP settings.");
                    return false;
                }

                LogExchange.Instance.LogEvent("\tFile  decrypted: " + fileToDecrypt);
                // A failed move is only logged; decryption still reports success.
                MoveFileToCryptFolder(TargetDirectory, fileToDecryptDirectory, shortFileToDecryptName, fileToDecrypt, reg);

                return true;
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage("Decrypting File " + fileToDecrypt + " Failed. The error occurred:"
                    + Environment.NewLine + x.Message);

                return false;
            }
        }

        /// <summary>
        /// Acts only when decryption wrote into the same folder the encrypted file came from. In
        /// that case the encrypted file is moved to the Crypt folder, replacing any file of the
        /// same name there.
        /// </summary>
        private static void MoveFileToCryptFolder(string TargetDirectory, string FileDirectory, string Filename, string fileToDecrypt, Registry reg)
        {
            try
            {
                // Trim removes backslashes at both ends, so C:\In\ and C:\In compare equal.
                if (TargetDirectory.Trim(new char[] { '\\' }) == FileDirectory.Trim(new char[] { '\\' }))
                {
                    // With no Crypt folder set, the file stays where it is.
                    if (!string.IsNullOrEmpty(reg.RegistryValue("Crypt")))
                    {
                        if (File.Exists(reg.RegistryValue("Crypt") + "\\" + Filename))
                        {
                            File.Delete(reg.RegistryValue("Crypt") + "\\" + Filename);
                        }
                        File.Move(fileToDecrypt, reg.RegistryValue("Crypt") + "\\" + Filename);
                    }
                    LogExchange.Instance.LogEvent("\tFile " + Filename + " moved to Crypt Folder. ");
                }
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage("Can't move file to Crypt Folder. " + Environment.NewLine + x.Message);
            }
        }

        private static bool GenerateDecryptedFileName(string shortFileNameToDecrypt, string TargetDirectory, out string decryptedFileName)
        {
            decryptedFileName = "";
            try
            {
                // ToUpper makes the extension check case-insensitive. A name shorter than four
                // characters makes Substring throw, which is caught and returns false.
                string extension = shortFileNameToDecrypt.Substring(shortFileNameToDecrypt.Length - 4).ToUpper();
                if (extension == ".PGP" || extension == ".ASC" || extension == ".GPG")
                {
                    // Example: report.PGP with target C:\In\ gives C:\In\report; TrimEnd keeps the
                    // backslash from being doubled.
                    decryptedFileName = TargetDirectory.TrimEnd('\\') + "\\" +
                        shortFileNameToDecrypt.Substring(0, shortFileNameToDecrypt.Length - 4);
                    return true;
                }
                return false;
            }
            catch (Exception x)
            {
                LogExchange.Instance.ErrorMessage(x.Message);
                return false;
            }
        }
    }
}
