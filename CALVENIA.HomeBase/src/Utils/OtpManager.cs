/*
 * Creates short random secrets and checks time-based one-time passwords against them.
 * GenerateOtpSecretKey draws six uppercase letters from a cryptographic generator. ValidateOtp
 * decodes a secret as Base32 and verifies a code with the OtpNet library.
 */
using OtpNet;
using System;
using System.Security.Cryptography;
using System.Text;

namespace CALVENIA.HomeBase.Utils
{
    public class OtpManager
    {
        public string GenerateOtpSecretKey()
        {
            char[] chars = new char[6];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[1];
                for (int i = 0; i < chars.Length; i++)
                {
                    // Bytes of 234 or more are drawn again because 234 = 9 × 26, which leaves each
                    // of the 26 letters exactly nine byte values so none is favoured.
                    do
                    {
                        rng.GetBytes(buffer);
                    }
                    while (buffer[0] >= 234);
                    // 65 is 'A', so a byte of 27 gives 65 + 27 % 26 = 66, which is 'B'.
                    int num = 65 + buffer[0] % 26;
                    chars[i] = Convert.ToChar(num);
                }
            }

            return new string(chars);
        }

        public bool ValidateOtp(string otp, string secretKey)
        {
            byte[] bytes = Base32Encoding.ToBytes(secretKey);
            // Each code belongs to a 600-second time step rather than the usual 30 seconds.
            Totp totp = new Totp(bytes, 600);
            long timeStepMatch;
            return totp.VerifyTotp(otp, out timeStepMatch, null);
        }
    }
}
