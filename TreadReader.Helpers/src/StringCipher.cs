/*
 * Password-based encryption with AES-128 in CBC mode and PKCS7 padding. Encrypt derives a 16-byte
 * key from the passphrase with PBKDF2 over a new random salt and encrypts under a new random IV.
 * It outputs salt, IV and ciphertext together. Decrypt splits that layout apart again and derives
 * the same key from the stored salt. The Base64 and string methods only convert data before or
 * after these two steps.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TreadReader.Helpers
{
    public static class StringCipher
    {
        // Size in bytes of the key, the salt and the IV.
        private const int KeyByteSize = 16;

        // This constant determines the number of iterations for the password bytes generation function.
        private const int DerivationIterations = 1000;

        /// <summary>
        /// Used only as a factory: each call passes its own key and IV to CreateEncryptor or
        /// CreateDecryptor, so the instance's own Key and IV are never used.
        /// </summary>
        private static readonly RijndaelManaged symmetricKey = (new RijndaelManaged()
        {
            BlockSize = 128,
            Mode = CipherMode.CBC,
            Padding = PaddingMode.PKCS7
        });

        public static string EncryptToBase64(string plainText, string passPhrase)
        {
            return Convert.ToBase64String(Encrypt(plainText, passPhrase));
        }

        public static string EncryptToBase64(byte[] plainTextBytes, string passPhrase)
        {
            return Convert.ToBase64String(Encrypt(plainTextBytes, passPhrase));
        }
        
        public static byte[] Encrypt(string plainText, string passPhrase)
        {
            return Encrypt(Encoding.UTF8.GetBytes(plainText), passPhrase);
        }

        /// <summary>
        /// Example: 5 plaintext bytes are padded to one 16-byte block, giving 16 + 16 + 16 = 48
        /// output bytes, or 64 Base64 characters. The random salt and IV make repeated encryptions
        /// of the same input produce different output.
        /// </summary>
        public static byte[] Encrypt(byte[] plainTextBytes, string passPhrase)
        {
            byte[] saltStringBytes = GenerateBitsOfRandomEntropy();
            byte[] ivStringBytes = GenerateBitsOfRandomEntropy();

            using (var password = new Rfc2898DeriveBytes(passPhrase, saltStringBytes, DerivationIterations))
            {
                var keyBytes = password.GetBytes(KeyByteSize);

                using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes))
                {
                    using (var memoryStream = new MemoryStream())
                    {

                        memoryStream.Write(saltStringBytes, 0, saltStringBytes.Length);
                        memoryStream.Write(ivStringBytes, 0, ivStringBytes.Length);

                        using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                            cryptoStream.FlushFinalBlock();
                            // ToArray runs after FlushFinalBlock, so the last padded block is
                            // already in memoryStream.
                            return memoryStream.ToArray();
                        }
                    }
                }
            }
        }

        public static string DecryptAsString(Span<byte> cipherText, string passPhrase)
        {
            return Encoding.UTF8.GetString(Decrypt(cipherText, passPhrase));
        }
        /// <summary>
        /// Takes the string's characters as the raw cipher bytes through ASCII, whereas
        /// DecryptBase64AsString Base64-decodes them first.
        /// </summary>
        public static string DecryptAsString(string cipherText, string passPhrase)
        {
            return Encoding.UTF8.GetString(Decrypt(Encoding.ASCII.GetBytes(cipherText), passPhrase));
        }

        public static string DecryptBase64AsString(string cipherText, string passPhrase)
        {
            return Encoding.UTF8.GetString(DecryptBase64(cipherText, passPhrase));
        }

        public static byte[] DecryptBase64(string cipherText, string passPhrase)
        {
            var cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText);
            return Decrypt(cipherTextBytesWithSaltAndIv, passPhrase);
        }

        /// <summary>
        /// Input shorter than 32 bytes makes Slice throw. A wrong passphrase or altered bytes
        /// usually cause the padding check to fail with a CryptographicException.
        /// </summary>
        public static byte[] Decrypt(Span<byte> cipherText, string passPhrase)
        {
            // The supplied bytes are:
            // [16 bytes of Salt] + [16 bytes of IV] + [n bytes of CipherText]
            // Get the actual cipher text bytes by removing the first 32 bytes.
            byte[] cipherTextBytes = cipherText.Slice(KeyByteSize * 2).ToArray();

            using (var password = new Rfc2898DeriveBytes(passPhrase, cipherText.Slice(0, KeyByteSize).ToArray(), DerivationIterations))
            {
                var keyBytes = password.GetBytes(KeyByteSize);
                using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, cipherText.Slice(KeyByteSize, KeyByteSize).ToArray()))
                {
                    using (var memoryStream = new MemoryStream(cipherTextBytes))
                    {
                        using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                        {
                            // PKCS7 plaintext is never longer than its ciphertext, so a buffer of
                            // that length is large enough, and only the first decryptedByteCount
                            // bytes are returned.
                            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                            var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

                            return plainTextBytes.AsSpan().Slice(0, decryptedByteCount).ToArray();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns 16 new random bytes on each call; Encrypt calls it twice, once for the salt and
        /// once for the IV.
        /// </summary>
        private static byte[] GenerateBitsOfRandomEntropy()
        {
            var randomBytes = new byte[KeyByteSize];
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                // Fill the array with cryptographically secure random bytes.
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }
    }
}
