/*
 * String helpers: a formatting shorthand, null-tolerant checks and a strict Base64-to-ASCII
 * decode. The debugger attributes make the debugger step over these members.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace ValteTra.Core
{
    [DebuggerStepThrough]
    [DebuggerNonUserCode]
    public static class StringExtensions
    {
        public static String Sub(this String format, params object[] args) =>
            string.Format(format, args);

        /// <summary>
        /// Null gives false, and any casing of "true" gives true. Surrounding spaces give false, as
        /// in " true".
        /// </summary>
        public static bool AsBool(this String value) => value?.ToLowerInvariant() == "true";

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

        /// <summary>
        /// A null Uri counts as empty through the null-conditional call.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this Uri value) => string.IsNullOrWhiteSpace(value?.ToString());


        /// <summary>
        /// This is not an extension method. It rejects empty input, lengths that are not a multiple
        /// of 4, and any space, tab or line break before decoding. For example, "SGk=" passes and
        /// yields "Hi". A decode failure returns false with output left as "".
        /// </summary>
        public static bool TryConvertFromBase64String(string base64String, out string output)
        {
            output = "";
            if (String.IsNullOrEmpty(base64String) || base64String.Length % 4 != 0
                                                   || base64String.Contains(" ") || base64String.Contains("\t") ||
                                                   base64String.Contains("\r")
                                                   || base64String.Contains("\n"))
                return false;
            try
            {
                var bytes = Convert.FromBase64String(base64String);
                // ASCII decoding turns each byte above 127 into "?".
                output = Encoding.ASCII.GetString(bytes);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
