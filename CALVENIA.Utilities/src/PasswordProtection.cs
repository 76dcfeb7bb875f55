/*
 * Produces a random 16-byte salt and a SHA-1 hash of UTF-8 text, each as a Base64 string; the two
 * methods share nothing, so callers combine salt and text themselves.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CALVENIA.Utilities
{
    public class PasswordProtection
    {
        public static string GetSalt()
        {
            var saltBytes = new byte[16];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(saltBytes);
            }
            // 16 bytes give a 24-character string.
            return Convert.ToBase64String(saltBytes);
        }

        public static string HashString(string textToHash)
        {
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            byte[] bytesToHash = System.Text.Encoding.UTF8.GetBytes(textToHash);
            byte[] hashOutput = sha1.ComputeHash(bytesToHash);
            sha1.Clear();
            return Convert.ToBase64String(hashOutput);
        }
    }
}
