/*
 * Saves objects to a file as passphrase-encrypted XML. The object is serialized with XmlSerializer
 * to a string, DlRijndael encrypts that string, and the cipher text is written to the file;
 * loading reverses these steps. Encoding defaults to ASCII when none is given.
 */
using Messenger.Core.Security.Cryptography;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Messenger.Core.Security.XML
{
    public static class XmlCrypt
    {
        public static void SaveEncrypted(object o, string filename, string passphrase, Encoding encoding = null)
        {
            if (encoding == null)
            {
                encoding = Encoding.ASCII;
            }

            var cipher = DlRijndael.EncryptString(ObjectAsXmlString(o), passphrase, encoding);
            var sw = new StreamWriter(filename, false, encoding);
            sw.Write(cipher);
            sw.Close();
        }


        public static T LoadDecrypted<T>(string filename, string passphrase, Encoding encoding = null)
        {
            // Pass the same encoding as on save, since it is used both to read the file and to
            // turn the decrypted XML back into bytes for the serializer.
            var sr = new StreamReader(filename,encoding ?? Encoding.ASCII);
            var cipher = sr.ReadToEnd();
            sr.Close();
            return XmlStringAsObject<T>(DlRijndael.DecryptString(cipher, passphrase, null), encoding);
        }


        public static string ObjectAsXmlString(object obj)
        {
            var xmlizer = new XmlSerializer(obj.GetType());
            var ms = new MemoryStream();
            xmlizer.Serialize(ms, obj);
            var sr = new StreamReader(ms);
            // Rewinds the stream after serialization so that ReadToEnd starts from the beginning.
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            var result = sr.ReadToEnd();
            return result;
        }

        public static T XmlStringAsObject<T>(string pXmlizedString, Encoding encoding = null)
        {
            var serializer = new XmlSerializer(typeof(T));
            var memoryStream = new MemoryStream((encoding ?? Encoding.ASCII).GetBytes(pXmlizedString));
            return (T)serializer.Deserialize(memoryStream);
        }
    }
}
