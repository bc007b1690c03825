/*
 * Encrypts and decrypts strings with a symmetric cipher in CBC mode, keyed by PBKDF2 from a
 * password and salt. Encrypt produces Base64 text tagged with a ':PBKDF2' suffix, and Decrypt
 * strips that suffix before decoding. The two are therefore inverses when given the same password,
 * salt and vector. The generic overloads accept any SymmetricAlgorithm with a public parameterless
 * constructor, and the plain overloads use AesManaged.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace HIPAABase
{
    public static class PBKDF2
    {
        /// <summary>
        /// Iteration count and key size in bits must match between Encrypt and Decrypt; 256 bits
        /// gives a 32-byte key.
        /// </summary>
        private static int _iterations = 2;
        private static int _keySize = 256;

        public static string Encrypt(string value, string password, string salt, string vector)
        {
            return Encrypt<AesManaged>(value, password, salt, vector);
        }

        public static string Encrypt<T>(string value, string password, string salt, string vector) where T: SymmetricAlgorithm, new()
        {
            // The vector string is used directly as the IV, so its ASCII length must equal the
            // cipher's block size, which is 16 bytes for AES. The salt's ASCII bytes feed the key
            // derivation, which needs at least 8 bytes.
            var vectorBytes = Encoding.ASCII.GetBytes(vector);
            var saltBytes = Encoding.ASCII.GetBytes(salt);
            var valueBytes = Encoding.UTF8.GetBytes(value);

            byte[] encrypted;
            using (var cipher = new T{ Mode = CipherMode.CBC })
            {
                var _passwordBytes = new Rfc2898DeriveBytes(password, saltBytes, _iterations);
                var keyBytes = _passwordBytes.GetBytes(_keySize / 8);

                using (var encryptor = cipher.CreateEncryptor(keyBytes, vectorBytes))
                {
                    using (var to = new MemoryStream())
                    {
                        using (var writer = new CryptoStream(to, encryptor, CryptoStreamMode.Write))
                        {
                            writer.Write(valueBytes, 0, valueBytes.Length);
                            writer.FlushFinalBlock();
                            // The memory stream is read only after FlushFinalBlock has written the
                            // padded last block; reading it earlier would miss that block.
                            encrypted = to.ToArray();
                        }
                    }
                }
            }
            // Example: a 5-byte UTF-8 value pads to one 16-byte AES block, which becomes 24 Base64
            // characters followed by the suffix.
            return Convert.ToBase64String(encrypted) + ":PBKDF2";
        }

        public static string Decrypt(string value, string password, string salt, string vector)
        {
            return Decrypt<AesManaged>(value, password, salt, vector);
        }

        public static string Decrypt<T>(string value, string password, string salt, string vector) where T: SymmetricAlgorithm, new()
        {
            var vectorBytes = Encoding.ASCII.GetBytes(vector);
            var saltBytes = Encoding.ASCII.GetBytes(salt);
            // Replace removes every occurrence of the suffix, not only a trailing one.
            var valueBytes = Convert.FromBase64String(value.Replace(":PBKDF2", string.Empty));

            byte[] decrypted;
            int decryptedByteCount = 0;
            using (var cipher = new T { Mode = CipherMode.CBC })
            {
                var _passwordBytes = new Rfc2898DeriveBytes(password, saltBytes, _iterations);
                var keyBytes = _passwordBytes.GetBytes(_keySize / 8);

                using (var decryptor = cipher.CreateDecryptor(keyBytes, vectorBytes))
                {
                    using (var from = new MemoryStream(valueBytes))
                    {
                        using (var reader = new CryptoStream(from, decryptor, CryptoStreamMode.Read))
                        {
                            // The ciphertext length is an upper bound for the plaintext, since
                            // padding only adds bytes.
                            decrypted = new byte[valueBytes.Length];
                            try
                            {
                                // A wrong key or vector, or corrupted data, usually fails the
                                // padding check here, and that failure returns an empty string
                                // instead of throwing. decryptedByteCount trims the buffer to the
                                // bytes actually read.
                                decryptedByteCount = reader.Read(decrypted, 0, decrypted.Length);
                            }
                            catch { return string.Empty; }
                        }
                    }
                }
            }
            return Encoding.UTF8.GetString(decrypted, 0, decryptedByteCount);
        }
    }
}
