/*
 * Both keyring files are loaded fully and closed before the message is opened. The message is then
 * read layer by layer in a fixed order: the encrypted data list, optional compression, an optional
 * one-pass signature header, the literal data, and finally the trailing signature. The signature
 * and integrity checks run only after the whole literal has been copied to the output file, since
 * both need every decrypted byte to have been read.
 */
using System.IO;
using Org.BouncyCastle.Bcpg.OpenPgp;

namespace EDI_Exchange.Classes.BouncyCastlePGP
{
    /// <summary>
    /// Decrypts a file (binary or armored) with a secret key of the secret keyring file; a signature
    /// made by a key of the public keyring file is checked. Failures are thrown.
    /// </summary>
    public static class PgpDecrypt
    {
        public static void DecryptFile(string inputFile, string privRingPath, string pubRingPath, string passphrase, string outputFile)
        {
            PgpSecretKeyRingBundle secretRings;
            PgpPublicKeyRingBundle publicRings;
            using (Stream privRing = PgpUtilities.GetDecoderStream(File.OpenRead(privRingPath)))
            {
                secretRings = new PgpSecretKeyRingBundle(privRing);
            }
            using (Stream pubRing = PgpUtilities.GetDecoderStream(File.OpenRead(pubRingPath)))
            {
                publicRings = new PgpPublicKeyRingBundle(pubRing);
            }

            using (Stream input = PgpUtilities.GetDecoderStream(File.OpenRead(inputFile)))
            {
                PgpObjectFactory factory = new PgpObjectFactory(input);
                PgpObject obj = factory.NextPgpObject();
                // If the first object is not the encrypted data list (a marker packet can come
                // first), the next object has to be, or this cast throws.
                PgpEncryptedDataList encryptedList = obj as PgpEncryptedDataList ?? (PgpEncryptedDataList)factory.NextPgpObject();

                PgpPublicKeyEncryptedData encrypted = null;
                PgpPrivateKey privateKey = null;
                // The first recipient entry whose key id has a secret key in the ring wins;
                // entries for other recipients are passed over.
                foreach (PgpPublicKeyEncryptedData data in encryptedList.GetEncryptedDataObjects())
                {
                    PgpSecretKey secretKey = secretRings.GetSecretKey(data.KeyId);
                    if (secretKey != null)
                    {
                        // A null passphrase is turned into an empty one before the private key is
                        // unlocked.
                        privateKey = secretKey.ExtractPrivateKey((passphrase ?? "").ToCharArray());
                        encrypted = data;
                        break;
                    }
                }
                if (encrypted == null)
                {
                    throw new PgpException("Secret key for message not found.");
                }

                // Decryption yields a new object stream, and compressed content needs one more
                // factory over the inflated stream.
                PgpObjectFactory plainFactory = new PgpObjectFactory(encrypted.GetDataStream(privateKey));
                PgpObject message = plainFactory.NextPgpObject();
                if (message is PgpCompressedData compressed)
                {
                    plainFactory = new PgpObjectFactory(compressed.GetDataStream());
                    message = plainFactory.NextPgpObject();
                }

                PgpOnePassSignature onePass = null;
                if (message is PgpOnePassSignatureList onePassList)
                {
                    // Only the first one-pass signature is looked at; when its signer is not in
                    // the public ring, onePass stays null and the signature is not checked.
                    PgpPublicKey signerKey = publicRings.GetPublicKey(onePassList[0].KeyId);
                    if (signerKey != null)
                    {
                        onePass = onePassList[0];
                        onePass.InitVerify(signerKey);
                    }
                    // The literal data follows the one-pass header, so the next object replaces
                    // it.
                    message = plainFactory.NextPgpObject();
                }
                if (!(message is PgpLiteralData literal))
                {
                    throw new PgpException("Message is not a simple encrypted file - type unknown.");
                }

                using (Stream output = File.Create(outputFile))
                {
                    Stream content = literal.GetInputStream();
                    byte[] buffer = new byte[1 << 16];
                    int read;
                    while ((read = content.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        // Each chunk is hashed as it is written, so the signature covers exactly
                        // the bytes in the output file.
                        onePass?.Update(buffer, 0, read);
                    }
                }

                // The signature packet comes after the literal data in the stream, so it can only
                // be read once the content is exhausted.
                if (onePass != null && !onePass.Verify(((PgpSignatureList)plainFactory.NextPgpObject())[0]))
                {
                    throw new PgpException("Signature verification failed.");
                }
                // Modification detection can be checked only after the decrypted stream has been
                // read to its end; messages without it skip this check.
                if (encrypted.IsIntegrityProtected() && !encrypted.Verify())
                {
                    throw new PgpException("Message failed integrity check.");
                }
            }
        }
    }
}
