/*
 * Turns stored strings into plain text and back. Both read methods send values ending in the
 * ':PBKDF2' suffix that PBKDF2.Encrypt appends to PBKDF2.Decrypt, using the class's shared salt,
 * vector and key. Other values go to an older decoding path, and that path differs between the two
 * methods. SetEncryptedString always writes the suffixed PBKDF2 form, so values saved through it
 * are read back by the suffix branch.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
namespace HIPAABase
{
    public class EncryptionUtil
    {
        /// <summary>
        /// Salt, vector and key are shared by every PBKDF2 call here. Changing any of them means
        /// values written earlier no longer decrypt to their original text.
        /// </summary>
        static string _salt = "SALT_PLACEHOLDER";
        static string _vector = "VECTOR_PLACEHOLD";
        static string _encryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

        public static string GetEncryptedString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            if(text.EndsWith(":PBKDF2"))
            {
                return PBKDF2.Decrypt(text, _encryptionKey, _salt, _vector);
            }

            // Values without the suffix are treated as Base64 AES data. Key and IV both come from
            // one Rfc2898DeriveBytes stream: the first 16 bytes form the key and the next
            // BlockSize/8 bytes (16 for AES) form the IV.
            AesManaged aes = new AesManaged();
            byte[] salt = Encoding.Unicode.GetBytes("LEGACY_SALT_PLACEHOLDER");
            Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes("LEGACY_PASSWORD_PLACEHOLDER", salt);
            aes.Key = rfc.GetBytes(16);
            aes.IV = rfc.GetBytes(aes.BlockSize / 8);
            using (MemoryStream msDecrypt = new MemoryStream())
            {
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, aes.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    byte[] bytes = System.Convert.FromBase64String(text);
                    csDecrypt.Write(bytes, 0, bytes.Length);
                    csDecrypt.FlushFinalBlock();
                    csDecrypt.Close();
                    // Decoded bytes are read as UTF-16, whereas the PBKDF2 path reads UTF-8.
                    return new UnicodeEncoding().GetString(msDecrypt.ToArray());
                }
            }
        }
        public static string GetEncryptedStringAlt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            if (text.EndsWith(":PBKDF2"))
            {
                return PBKDF2.Decrypt(text, _encryptionKey, _salt, _vector);
            }

            return ManagedAesWrapper.Cryptography.Decrypt(text, _encryptionKey);
        }


        public static string SetEncryptedString(string text)
        {
            return PBKDF2.Encrypt(text, _encryptionKey, _salt, _vector);
        }
    }
}
