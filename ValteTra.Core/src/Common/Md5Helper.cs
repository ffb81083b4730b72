using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ValteTra.Core.Common
{
    public class Md5Helper
    {
        public static string GetMd5(string content)
        {
            var md5Hash = MD5.Create();
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(content));
            return BitConverter.ToString(data).Replace("-", "");
        }

        public static string GetMd5(byte[] content)
        {
            var md5Hash = MD5.Create();
            byte[] data = md5Hash.ComputeHash(content);
            return BitConverter.ToString(data).Replace("-", "");
        }
    }
}
