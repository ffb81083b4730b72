using System;
using System.IO;

namespace ValteTra.Core.Common
{
    public static class Object2XmlB64
    {
        public static string Serialize(object theObject)
        {
            string tmpFile = StartupPathFromRegistry.StartupPath + "\\xxx.tmp";
            Serializer.SerializeObject(tmpFile, theObject);
            string result = Convert.ToBase64String(File.ReadAllBytes(tmpFile));
            File.Delete(tmpFile);
            return result;
        }

        public static T Deserialize<T>(string base64XmlObject)
        {
            string tmpFile = StartupPathFromRegistry.StartupPath + "\\xxx.tmp";
            File.WriteAllBytes(tmpFile, Convert.FromBase64String(base64XmlObject));
            T result = (T)Serializer.DeSerializeObject(tmpFile);
            File.Delete(tmpFile);
            return result;
        }
    }
}
