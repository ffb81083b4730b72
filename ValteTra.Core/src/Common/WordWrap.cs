using System.Text;

// ReSharper disable ArrangeAccessorOwnerBody

namespace ValteTra.Core.Common
{
    public class WordWrap
    {
        /// <summary>
        /// Wraps the specified source at specified character count.
        /// </summary>
        /// <param name="source">The source string.</param>
        /// <param name="rowlength">The rowlength after which there is a wrap.</param>
        public static string Wrap(string source, int rowlength)
        {
            // rowlength must be positive. Zero throws DivideByZeroException once the second
            // character is reached. An empty source returns an empty string.
            var wrapperStringWithRowLength = new StringBuilder();
            for (var counter = 0; counter < source.Length; counter++)
            {
                wrapperStringWithRowLength.Append(source[counter]);
                if (counter > 0 && counter % rowlength == 0)
                {
                    wrapperStringWithRowLength.Append("\r\n");
                }
            }
            return wrapperStringWithRowLength.ToString();
        }
    }

}
