/*
 * Both keys are located first, and the signing key is unlocked before any output is written, so a
 * missing key or a wrong passphrase throws before the output file is created. Output is nested
 * from the outside in: encryption, Zip compression, a one-pass signature header, the literal file
 * data, and then the signature. The using blocks close the inner streams before the outer ones,
 * which finishes each packet layer in order. Keys are picked by the first master key that Matches
 * the given name.
 */
using System;
using System.Globalization;
using System.IO;
using Org.BouncyCastle.Bcpg;
using Org.BouncyCastle.Bcpg.OpenPgp;
using Org.BouncyCastle.Security;

namespace EDI_Exchange.Classes.BouncyCastlePGP
{
    /// <summary>
    /// Signs a file with the signer's secret key and encrypts it for the recipient's public key, both
    /// taken from keyring files (as "gpg --export" / "--export-secret-keys" write them). A key is named
    /// by its key id or fingerprint in hex (with or without "0x") or by a part of its user id.
    /// </summary>
    public static class PgpEncrypt
    {
        /// <summary>
        /// 64 KiB, used both for the copy buffer and for the packet buffers of the generators.
        /// </summary>
        private const int BufferSize = 1 << 16;

        public static void EncryptAndSign(string pubRingPath, string privRingPath, string signerKey, string passphrase, string recipient, string outputFile, string inputFile)
        {
            PgpPublicKey encryptionKey;
            PgpSecretKey signingKey;
            using (Stream pubRing = PgpUtilities.GetDecoderStream(File.OpenRead(pubRingPath)))
            {
                encryptionKey = FindPublicKey(new PgpPublicKeyRingBundle(pubRing), recipient);
            }
            using (Stream privRing = PgpUtilities.GetDecoderStream(File.OpenRead(privRingPath)))
            {
                signingKey = FindSecretKey(new PgpSecretKeyRingBundle(privRing), signerKey);
            }
            // A null passphrase is used as an empty one.
            PgpPrivateKey privateKey = signingKey.ExtractPrivateKey((passphrase ?? "").ToCharArray());

            using (Stream output = File.Create(outputFile))
            {
                // AES-256 with the integrity-packet flag set, so the reader can run a modification
                // check; one session key is encrypted to the recipient key.
                PgpEncryptedDataGenerator encryptedGenerator = new PgpEncryptedDataGenerator(SymmetricKeyAlgorithmTag.Aes256, true, new SecureRandom());
                encryptedGenerator.AddMethod(encryptionKey);
                // Passing a buffer makes the generator write partial-length packets, so the total
                // size does not need to be known in advance.
                using (Stream encrypted = encryptedGenerator.Open(output, new byte[BufferSize]))
                {
                    PgpCompressedDataGenerator compressedGenerator = new PgpCompressedDataGenerator(CompressionAlgorithmTag.Zip);
                    using (Stream compressed = compressedGenerator.Open(encrypted))
                    {
                        PgpSignatureGenerator signatureGenerator = new PgpSignatureGenerator(signingKey.PublicKey.Algorithm, HashAlgorithmTag.Sha256);
                        signatureGenerator.InitSign(PgpSignature.BinaryDocument, privateKey);
                        // At most one user id is set as the signer subpacket, because the loop
                        // breaks after the first id; a key without user ids gets no subpacket.
                        foreach (string userId in signingKey.PublicKey.GetUserIds())
                        {
                            PgpSignatureSubpacketGenerator subpackets = new PgpSignatureSubpacketGenerator();
                            subpackets.SetSignerUserId(false, userId);
                            signatureGenerator.SetHashedSubpackets(subpackets.Generate());
                            break;
                        }
                        // The one-pass header has to precede the literal data so a reader can hash
                        // the content as it streams by.
                        signatureGenerator.GenerateOnePassVersion(false).Encode(compressed);

                        PgpLiteralDataGenerator literalGenerator = new PgpLiteralDataGenerator();
                        FileInfo file = new FileInfo(inputFile);
                        // The literal packet records the file's name and last write time.
                        using (Stream literal = literalGenerator.Open(compressed, PgpLiteralData.Binary, file.Name, file.LastWriteTime, new byte[BufferSize]))
                        using (Stream input = file.OpenRead())
                        {
                            byte[] buffer = new byte[BufferSize];
                            int read;
                            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                literal.Write(buffer, 0, read);
                                // The same bytes go to the literal stream and the signature hash,
                                // so the signature covers the file exactly.
                                signatureGenerator.Update(buffer, 0, read);
                            }
                        }
                        // The literal stream is already closed here, so the signature packet
                        // follows it inside the compressed layer.
                        signatureGenerator.Generate().Encode(compressed);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first non-revoked encryption-capable key of the first ring whose master key
        /// matches; that key may be a subkey and not the master.
        /// </summary>
        private static PgpPublicKey FindPublicKey(PgpPublicKeyRingBundle bundle, string name)
        {
            foreach (PgpPublicKeyRing ring in bundle.GetKeyRings())
            {
                if (!Matches(ring.GetPublicKey(), name))
                {
                    continue;
                }
                foreach (PgpPublicKey key in ring.GetPublicKeys())
                {
                    if (key.IsEncryptionKey && !key.IsRevoked())
                    {
                        return key;
                    }
                }
            }
            throw new PgpException("Can't find encryption key '" + name + "' in key ring  file.");
        }

        /// <summary>
        /// Returns the first signing-capable secret key of the first ring whose master key matches.
        /// </summary>
        private static PgpSecretKey FindSecretKey(PgpSecretKeyRingBundle bundle, string name)
        {
            foreach (PgpSecretKeyRing ring in bundle.GetKeyRings())
            {
                if (!Matches(ring.GetPublicKey(), name))
                {
                    continue;
                }
                foreach (PgpSecretKey key in ring.GetSecretKeys())
                {
                    if (key.IsSigningKey)
                    {
                        return key;
                    }
                }
            }
            throw new PgpException("Can't find signing key '" + name + "' in key ring file.");
        }

        /// <summary>
        /// The master key matches when its key id or fingerprint ends with the given hex digits or
        /// one of its user ids contains the given text.
        /// </summary>
        private static bool Matches(PgpPublicKey masterKey, string name)
        {
            string hex = name.Trim();
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                hex = hex.Substring(2);
            }
            // Hex matching is tried only for eight or more characters whose last (up to 16)
            // characters parse as hex. For example, "0x1234ABCD" becomes "1234ABCD", which parses
            // and is compared against the end of the fingerprint.
            if (hex.Length >= 8 && long.TryParse(hex.Substring(hex.Length - Math.Min(16, hex.Length)), NumberStyles.HexNumber, null, out _))
            {
                // This is the fingerprint as upper-case hex without dashes. For a version 4 key,
                // the key id is its last 16 digits, so a key id given as the name matches as a
                // suffix.
                string fingerprint = BitConverter.ToString(masterKey.GetFingerprint()).Replace("-", "");
                if (fingerprint.EndsWith(hex, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            foreach (string userId in masterKey.GetUserIds())
            {
                // The user id test uses the untrimmed name and is a case-insensitive substring
                // search, so a short name can match more than one ring; the first matching ring is
                // used.
                if (userId.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
