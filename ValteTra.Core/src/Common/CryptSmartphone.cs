/*
 * Encrypts and decrypts bytes with Rijndael in CBC mode with PKCS7 padding, keyed from a
 * passphrase, and exchanges ciphertext as Base64. The constructor builds one encryptor and one
 * decryptor that all later calls reuse. Test prints the passphrase, a sample cleartext and its
 * ciphertext, each with an MD5 fingerprint, to the console.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ValteTra.Core.Common
{
    public class CryptSmartphone
    {
        private readonly ICryptoTransform _rijndaelDecryptor;
        private readonly ICryptoTransform _rijndaelEncryptor;
        /// <summary>
        /// Passed as the initialization vector to both transforms; encryptor and decryptor must
        /// share it for CBC round trips to succeed.
        /// </summary>
        private static readonly byte[] RawSecretKey = new byte[16]; // Must be 16 Bytes = 128 Bit

        public static void Test()
        {
            var md5cs = new MD5CryptoServiceProvider();
            var passphrase = "test.tester.test.tester!";
            var cleartext = "Validierungstext für die Ver- und Entschlüsselung mit Smartphones";

            var plaintextBytes = Encoding.UTF8.GetBytes(cleartext);
            var md5_Clear = BitConverter.ToString(md5cs.ComputeHash(plaintextBytes)).Replace("-", "");

            var cp = new CryptSmartphone(passphrase);
            var encText = cp.EncryptToBase64(plaintextBytes);
            var md5_Encrypted = BitConverter.ToString(md5cs.ComputeHash(Encoding.UTF8.GetBytes(encText))).Replace("-", "");

            Console.WriteLine("Geheimer Testschlüssel: " + passphrase);
            Console.WriteLine("(MD5: " + BitConverter.ToString(md5cs.ComputeHash(Encoding.UTF8.GetBytes(passphrase))).Replace("-", "") + ")");
            Console.WriteLine("\nKlartext: " + cleartext + "\n(MD5: " + md5_Clear + ")");
            Console.WriteLine("\nVerschlüsselt: " + encText + "\n(MD5: " + md5_Encrypted + ")");
            Console.WriteLine("");
        }

        /// <summary>
        /// The passphrase's UTF-8 bytes are used directly as the key, so their count must be a
        /// valid Rijndael key size (16, 24 or 32 bytes), or creating the transforms throws. The
        /// 24-character test passphrase gives 24 bytes, a 192-bit key, and non-ASCII characters add
        /// extra bytes.
        /// </summary>
        public CryptSmartphone(string passphrase)
        {
            var key = Encoding.UTF8.GetBytes(passphrase);
            
            var rijndael = new RijndaelManaged
            {
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };
            
            _rijndaelDecryptor = rijndael.CreateDecryptor(key, RawSecretKey);
            _rijndaelEncryptor = rijndael.CreateEncryptor(key, RawSecretKey);
        }

        public string EncryptToBase64(byte[] cleartext)
        {
            // PKCS7 padding always adds at least one byte, so output is a whole number of 16-byte
            // blocks: 20 input bytes become 32, and 16 also become 32.
            return Convert.ToBase64String(_rijndaelEncryptor.TransformFinalBlock(cleartext, 0, cleartext.Length));
        }

        public string Decrypt(byte[] encryptedData)
        {
            // A wrong key or corrupted data normally makes padding removal throw
            // CryptographicException, and the decrypted bytes are read as UTF-8 text.
            var clearBytes = _rijndaelDecryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
            return Encoding.UTF8.GetString(clearBytes);
        }

        public string DecryptFromBase64(string encryptedBase64)
        {
            return Decrypt(Convert.FromBase64String(encryptedBase64));
        }
    }
}
