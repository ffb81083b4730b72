using System.IO;
using System.Linq;
using System.Text;
using LdtClasses;

namespace ValteTra.Tests.Ldt
{
    /// <summary>
    /// Writes LDT sample files: each field is given as "FFFFcontent" and gets its three-digit
    /// length (the line with its CRLF) in front.
    /// </summary>
    internal static class LdtSample
    {
        public static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");

        public static string Write(Encoding encoding, params string[] fields)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, string.Concat(fields.Select(f => $"{f.Length + 5:D3}{f}\r\n")), encoding);
            return path;
        }

        public static LdtFile Parse(params string[] fields) => Parse(Latin1, fields);

        public static LdtFile Parse(Encoding encoding, params string[] fields)
        {
            var path = Write(encoding, fields);
            try
            {
                return new LdtFile(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>Header, one report (patient name, "Anna") with the results HB and GLU, trailer.</summary>
        public static string Report(string version, string date, string birthday, string name) => Write(Latin1,
            "80008220", "9212" + version, "02011234567", "91063", "9103" + date,
            "80008201", "8310A1001", "8302" + date, "83031430", "3101" + name, "3102Anna", "3103" + birthday, "8401E",
            "8410HB", "8411Hämoglobin", "842013,5", "8421g/dl", "846012.0-16.0",
            "8410GLU", "842095", "8421mg/dl",
            "80008221", "810000041");
    }
}
