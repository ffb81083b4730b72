using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ValteTra.Core.Common;
using ValteTra.Core.Compatibility;
using Newtonsoft.Json;

namespace ValteTra.Core.Common
{
    public static class Serializer
    {
        public static void SerializeJson<T>(string filename, T objectToSerialize)
        {
            File.WriteAllText(filename, Newtonsoft.Json.JsonConvert.SerializeObject(objectToSerialize),System.Text.Encoding.UTF8);
        }

        public static T DeserializeJson<T>(string filename)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(File.ReadAllText(filename, System.Text.Encoding.UTF8));
        }

        public static void SerializeObject(string filename, object objectToSerialize)
        {
            try
            {
                using (Stream stream = File.Open(filename, FileMode.Create))
                {
                    var binaryFormatter = GetBinaryFormatter(MessengerCompatibilityBinarySerializationBinder.Mode.Serialize);
                    binaryFormatter.Serialize(stream, objectToSerialize);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                throw;
            }
        }

        public static string SerializeBase64(object objectToSerialize)
        {
            try
            {
                byte[] bytes;
                using (var ms = new MemoryStream())
                {
                    var binaryFormatter = GetBinaryFormatter(MessengerCompatibilityBinarySerializationBinder.Mode.Serialize);
                    binaryFormatter.Serialize(ms, objectToSerialize);
                    bytes = ms.ToArray();
                }
                return Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                throw;
            }
        }

        public static object DeserializeBase64(string base64String)
        {
            object retObj;
            using (var ms = new MemoryStream(Convert.FromBase64String(base64String)))
            {
                var binaryFormatter = GetBinaryFormatter(MessengerCompatibilityBinarySerializationBinder.Mode.Deserialize);
                retObj = binaryFormatter.Deserialize(ms);
            }
            return retObj;
        }

        public static object DeSerializeObject(string filename)
        {
            var theObject = new object();
            if (!File.Exists(filename))
                return theObject;

            using (Stream stream = File.Open(filename, FileMode.Open))
            {
                var binaryFormatter = GetBinaryFormatter(MessengerCompatibilityBinarySerializationBinder.Mode.Deserialize);
                theObject = binaryFormatter.Deserialize(stream);
            }


            return theObject;
        }

        private static BinaryFormatter GetBinaryFormatter(MessengerCompatibilityBinarySerializationBinder.Mode mode)
        {
            return new BinaryFormatter
            {
                Binder = new MessengerCompatibilityBinarySerializationBinder(mode)
            };
        }
    }
}
