/*
 * Builds random passwords from upper and lower case letters a to y, using a cryptographic random
 * source.
 */
using System;
using System.Security.Cryptography;

namespace ValteTra.Core.Security
{
    public class PasswordGenerator
    {
        public static string Generate(int passwordLength)
        {
            string[] s = "a A b B c C d D e E f F g G h H i I j J k K l L m M n N o O p P q Q r R s S t T u U v V w W x X y Y".Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            string password = string.Empty;
            using (var rng = new RNGCryptoServiceProvider())
            {
                var buffer = new byte[4];
                for (int i = 0; i < passwordLength; i++)
                {
                    rng.GetBytes(buffer);
                    // Each character reads four fresh random bytes as a uint and takes it modulo
                    // 50. For example, 123 % 50 = 23 selects "L". A length of 0 or less returns an
                    // empty string.
                    password += s[BitConverter.ToUInt32(buffer, 0) % (uint)s.Length];
                }
            }

            return password;
        }
    }
}
