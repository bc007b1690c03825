// Stand-in for ManagedAesWrapper, the legacy AES helper that decrypts stored passwords.
// Format: Base64 of a 16-byte IV followed by AES-256-CBC (PKCS7) cipher text of UTF-8 text,
// the key being the SHA-256 of the given key text.
using System;
using System.Security.Cryptography;
using System.Text;

namespace ManagedAesWrapper
{
    public static class Cryptography
    {
        public static string Decrypt(string cipherText, string key)
        {
            var data = Convert.FromBase64String(cipherText);
            using (var sha = SHA256.Create())
            using (var aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                var iv = new byte[16];
                Array.Copy(data, iv, 16);
                using (var decryptor = aes.CreateDecryptor(aes.Key, iv))
                {
                    var plain = decryptor.TransformFinalBlock(data, 16, data.Length - 16);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
