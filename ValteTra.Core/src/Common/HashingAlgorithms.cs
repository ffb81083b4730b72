using System;
using System.Security.Cryptography;
using System.Text;

// ReSharper disable ArrangeAccessorOwnerBody

namespace ValteTra.Core.Common
{
    /// <summary>
    ///     Provides static methods for generating hashlets for a given input.
    /// </summary>
    public static class HashingAlgorithms
    {
        /// <summary>
        ///     Gets the SHA256 hash for the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>
        ///     Computed hash
        /// </returns>
        public static string ComputeHashSha256(string input)
        {
            // Result is lowercase hex with no separators; SHA-256 always yields 64 characters.
            return ComputeHash(input, SHA256.Create());
        }

        /// <summary>
        ///     Gets the sha256 hash for the specified input and uses the specified salt to harden it.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="salt">The salt.</param>
        /// <returns>
        ///     Computed hash
        /// </returns>
        public static string ComputeHashSha256(string input, byte[] salt)
        {
            // The salt bytes go in front of the UTF-8 input bytes before hashing.
            return ComputeHash(input, SHA256.Create(), salt);
        }

        /// <summary>
        ///     Gets the SHA1 hash for the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>
        ///     Computed hash
        /// </returns>
        public static string ComputeHashSha1(string input)
        {
            return ComputeHash(input, SHA1.Create());
        }

        /// <summary>
        ///     Gets the SHA1 hash for the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>
        ///     Computed hash
        /// </returns>
        public static string ComputeHashSha1(string input, Encoding encoding)
        {
            return ComputeHash(input, SHA1.Create(), encoding);
        }

        /// <summary>
        ///     Gets the sha1 hash for the specified input and uses the specified salt to harden it.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="salt">The salt.</param>
        /// <returns>
        ///     Computed hash
        /// </returns>
        public static string ComputeHashSha1(string input, byte[] salt)
        {
            return ComputeHash(input, SHA1.Create(), salt);
        }

        /// <summary>
        ///     Gets the MD5 hash for the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>
        ///     Computed hash
        /// </returns>
        public static string ComputeHashMd5(string input)
        {
            return ComputeHash(input, new MD5CryptoServiceProvider());
        }

        /// <summary>
        ///     Gets the md5 hash for the specified input and uses the specified salt to harden it.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="salt">The salt.</param>
        /// <returns>
        ///     Computed hash
        /// </returns>
        public static string ComputeHashMd5(string input, byte[] salt)
        {
            return ComputeHash(input, new MD5CryptoServiceProvider(), salt);
        }

        /// <summary>
        ///     Computes the hash code for a given input and specific algoritm that implements the <see cref="HashAlgorithm" />
        ///     interface.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="algorithm">The algorithm.</param>
        /// <returns>Computed hash code</returns>
        private static string ComputeHash(string input, HashAlgorithm algorithm)
        {
            // Input is encoded as UTF-8, so the same text gives the same hash on any machine. A
            // null input throws from GetBytes.
            var hash = algorithm.ComputeHash(Encoding.UTF8.GetBytes(input));

            // BitConverter gives "AB-CD-..." and OutputConverter turns it into "abcd...".
            return OutputConverter(BitConverter.ToString(hash));
        }

        private static string ComputeHash(string input, HashAlgorithm algorithm, Encoding encoding)
        {
            // The caller's encoding decides the bytes, so one text can hash differently under
            // different encodings.
            var hash = algorithm.ComputeHash(encoding.GetBytes(input));

            return OutputConverter(BitConverter.ToString(hash));
        }

        /// <summary>
        ///     Computes the hash code for a given input and specific algoritm that implements the <see cref="HashAlgorithm" />
        ///     interface.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <param name="algorithm">The algorithm.</param>
        /// <param name="salt">The salt.</param>
        /// <returns>
        ///     Computed hash code.
        /// </returns>
        private static string ComputeHash(string input, HashAlgorithm algorithm, byte[] salt)
        {
            // Salt comes first, then input. With salt {0x01, 0x02} and input "a", the hashed bytes
            // are 01 02 61. Swapping the order changes every stored hash. A null salt throws.
            var byteInput = Encoding.UTF8.GetBytes(input);
            var combinedInput = new byte[salt.Length + byteInput.Length];

            salt.CopyTo(combinedInput, 0);
            byteInput.CopyTo(combinedInput, salt.Length);

            var hash = algorithm.ComputeHash(combinedInput);

            return OutputConverter(BitConverter.ToString(hash));
        }

        /// <summary>
        /// Strips the dashes from BitConverter output and lowercases it, so callers compare against
        /// plain lowercase hex.
        /// </summary>
        private static string OutputConverter(string input)
        {
            return input.Replace("-", "").ToLowerInvariant();
        }
    }
}
