// Stand-in for the Starksoft OpenPGP wrapper: runs the gpg program (BinaryPath is its folder, or the
// program itself; empty means gpg on the PATH) in batch mode with the passphrase on its standard input.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Starksoft.Cryptography.OpenPGP
{
    public class GnuPG : IDisposable
    {
        public string Passphrase { get; set; }
        public string BinaryPath { get; set; }
        public string Recipient { get; set; }
        public string LocalUser { get; set; }

        public void Encrypt(Stream inputStream, Stream outputStream)
        {
            string args = "--encrypt --recipient \"" + Recipient + "\"";
            if (!string.IsNullOrEmpty(LocalUser))
            {
                args = "--sign --local-user \"" + LocalUser + "\" " + args;
            }
            Run(args, inputStream, outputStream);
        }

        public void Decrypt(Stream inputStream, Stream outputStream)
        {
            Run("--decrypt", inputStream, outputStream);
        }

        private void Run(string action, Stream inputStream, Stream outputStream)
        {
            string input = Path.GetTempFileName();
            try
            {
                using (FileStream fs = File.Create(input))
                {
                    inputStream.CopyTo(fs);
                }
                ProcessStartInfo info = new ProcessStartInfo(GetProgram(),
                    "--batch --yes --no-tty --trust-model always --pinentry-mode loopback --passphrase-fd 0 --output - "
                    + action + " \"" + input + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                info.EnvironmentVariables["LC_ALL"] = "C";
                using (Process gpg = Process.Start(info))
                {
                    Task<string> error = gpg.StandardError.ReadToEndAsync();
                    Task copy = gpg.StandardOutput.BaseStream.CopyToAsync(outputStream);
                    gpg.StandardInput.WriteLine(Passphrase ?? "");
                    gpg.StandardInput.Close();
                    copy.Wait();
                    gpg.WaitForExit();
                    if (gpg.ExitCode != 0)
                    {
                        if (error.Result.Contains("Bad passphrase") || error.Result.Contains("bad passphrase"))
                        {
                            throw new GnuPGBadPassphraseException(error.Result);
                        }
                        throw new GnuPGException(error.Result);
                    }
                }
            }
            finally
            {
                File.Delete(input);
            }
        }

        private string GetProgram()
        {
            if (string.IsNullOrEmpty(BinaryPath))
            {
                return "gpg";
            }
            return Directory.Exists(BinaryPath) ? Path.Combine(BinaryPath, "gpg") : BinaryPath;
        }

        public void Dispose()
        {
        }
    }
}
