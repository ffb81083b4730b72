/*
 * Encrypts and decrypts strings with Rijndael under a password. Each public method derives a
 * 32-byte key and a 16-byte IV from the password and a fixed salt with PasswordDeriveBytes, then
 * passes the bytes to a private overload that runs a CryptoStream over a MemoryStream. Ciphertext
 * travels as Base64. The text encoding defaults to ASCII, and encrypting and decrypting must use
 * the same encoding and password.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Messenger.Core.Security.Cryptography
{
    public static class DlRijndael
    {
        private static byte[] EncryptString(byte[] clearText, byte[] key, byte[] iv)
        {
            // Empty or null input returns an empty array without creating a cipher.
            if (clearText == null || clearText.Length == 0)
            {
                return new byte[0];
            }

            var ms = new MemoryStream();

            var alg = System.Security.Cryptography.Rijndael.Create();

            alg.Key = key;
            alg.IV = iv;

            // Disposing the CryptoStream flushes the final padded block. ms.ToArray is read only
            // after the using block, so the output is complete.
            using (CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write))
                cs.Write(clearText, 0, clearText.Length);

            return ms.ToArray();
        }

        /// <summary>
        /// With the ASCII default, characters outside ASCII turn into "?" before encryption and
        /// cannot be recovered. The Utf8 variant below keeps them.
        /// </summary>
        public static string EncryptString(string clearText, string password, Encoding encoding = null)
        {
            var clearBytes = (encoding ?? Encoding.ASCII).GetBytes(clearText);

            var salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
            var pdb = new PasswordDeriveBytes(password, salt);

            // The key is taken before the IV, and successive GetBytes calls return consecutive
            // derived bytes. Decryption repeats this order so that it gets the same pair.
            var encryptedData = EncryptString(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            return Convert.ToBase64String(encryptedData);
        }

        public static string EncryptStringUtf8(string clearText, string password)
        {
            return EncryptString(clearText, password, Encoding.UTF8);
        }

        private static byte[] DecryptString(byte[] cipherData, byte[] key, byte[] iv)
        {
            if (cipherData == null || cipherData.Length == 0)
            {
                return new byte[0];
            }

            var ms = new MemoryStream();
            var alg = System.Security.Cryptography.Rijndael.Create();

            alg.Key = key;
            alg.IV = iv;

            // The decryptor checks padding when the stream is disposed. A wrong password or
            // corrupted data usually throws CryptographicException there.
            using (CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write))
                cs.Write(cipherData, 0, cipherData.Length);


            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }

        /// <summary>
        /// FromBase64String throws FormatException on text that is not valid Base64.
        /// </summary>
        public static string DecryptString(string cipherText, string password, Encoding encoding = null)
        {
            var cipherBytes = Convert.FromBase64String(cipherText);

            var salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
            var pdb = new PasswordDeriveBytes(password, salt);

            var decryptedData = DecryptString(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

            // This must be the encoding used to encrypt, otherwise the decoded text comes out
            // garbled.
            return (encoding ?? Encoding.ASCII).GetString(decryptedData);
        }

        public static string DecryptStringUtf8(string cipherText, string password)
        {
            return DecryptString(cipherText, password, Encoding.UTF8);
        }
    }
}
