using System;
using HIPAABase;

namespace HIPAAUtilities
{
    /// <summary>
    /// Re-encrypts the values stored with the older encryption (the statistics and an encrypted
    /// database password) in the ":PBKDF2" form. It runs before the program has made its own
    /// settings wrapper, so it reads the program's settings through one of its own.
    /// </summary>
    public class HandlingPBKDF2 : RegistryUtil
    {
        private HandlingPBKDF2()
        {
            CommonDatabaseKeys();
        }

        /// <summary>
        /// A value that cannot be read is left as it is.
        /// </summary>
        public static void MigrateIfNecessary()
        {
            try
            {
                var reg = new HandlingPBKDF2();
                string stats = reg.StringValue("CurrentStats");
                if (!string.IsNullOrEmpty(stats) && !stats.EndsWith(":PBKDF2"))
                {
                    reg.SetEncryptedValue("CurrentStats", reg.GetEncryptedValue("CurrentStats"));
                }
                string password = reg.StringValue("Password");
                if (reg.BooleanValue("PasswordEncrypted") && !string.IsNullOrEmpty(password) && !password.EndsWith(":PBKDF2"))
                {
                    reg["Password"] = EncryptionUtil.SetEncryptedString(EncryptionUtil.GetEncryptedStringAlt(password));
                }
            }
            catch (Exception)
            {
                // the old value stays readable by the old decryption
            }
        }
    }
}
