/*
 * Converts between text, Base64 and files. One method decodes Base64 into a file, and the others
 * round-trip strings through UTF-8 bytes.
 */
using System;
using System.IO;
using System.Text;
using ValteTra.Core.Logging;

namespace ValteTra.Core.Common
{
    public class Base64
    {
        public static bool Decoder(string filename, string base64String)
        {
            // Null or empty input returns false before any file is touched, so an existing file is
            // kept.
            if (string.IsNullOrEmpty(base64String)) return false;
            try
            {
                // Decoding happens before the delete, so malformed Base64 throws FormatException
                // into the catch and leaves any existing file in place. I/O failures are also
                // logged there and yield false.
                var binary_data = Convert.FromBase64String(base64String);
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                File.WriteAllBytes(filename, binary_data);
                return true;
            }
            catch (System.Exception ex)
            {
                LogSingleton.Instance.Error("Base64 error: " + ex.Message, LogModule.Global, "", "");
            }
            return false;
        }

        public static string Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string Decode(string base64EncodedData)
        {
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
    }
}
