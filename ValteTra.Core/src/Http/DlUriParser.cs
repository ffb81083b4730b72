using System;
using System.Text;

namespace ValteTra.Core.Http
{
    /// <summary>
    ///     Moves the query string of a GET url into a form-urlencoded POST body.
    /// </summary>
    public static class DlUriParser
    {
        public class PostUri
        {
            public Uri Uri { get; set; }
            public byte[] PostData { get; set; }
        }

        public static PostUri ConvertGetParameterToPostParameter(Uri url, Encoding encoding)
        {
            var query = url.Query.TrimStart('?');
            var builder = new UriBuilder(url) { Query = "" };

            return new PostUri
            {
                Uri = builder.Uri,
                PostData = encoding.GetBytes(query)
            };
        }
    }
}
