/*
 * Navigates a browser's main frame with a POST request. One overload turns a URL's query string
 * into a form body; the other sends bytes supplied by the caller with a given content type.
 */
using CefSharp;
using ValteTra.Core.Http;
using System;
using System.Collections.Specialized;
using System.Text;

namespace Fenronix.Desktop
{
    public static class WebBrowserExtension
    {
        public static void NavigateWithPost(this IWebBrowser browser, Uri url, string contentType = "application/x-www-form-urlencoded")
        {
            // file URLs are left alone, so nothing is loaded for them.
            if (url.Scheme == "file")
                return;

            // The returned object supplies both the target URI and the body bytes that were taken
            // from the query string.
            var postObject = DlUriParser.ConvertGetParameterToPostParameter(url, Encoding.Default);

            var frame = browser.GetMainFrame();

            var postMessage = frame.CreateRequest(true);
            postMessage.Url = postObject.Uri.ToString();
            postMessage.Method = "POST";
            // When the query string is empty, a POST is still sent, but with no data element.
            if (postObject.PostData.Length > 0)
            {
                postMessage.InitializePostData();
                var postElement = postMessage.PostData.CreatePostDataElement();
                postElement.Bytes = postObject.PostData;
                postMessage.PostData.AddElement(postElement);
            }
            // Assigning a new collection replaces all request headers, leaving only Content-Type.
            postMessage.Headers = new NameValueCollection
            {
                { "Content-Type", contentType }
            };
            frame.LoadRequest(postMessage);
        }

        /// <summary>
        /// Unlike the first overload, this one does no scheme check, and it always adds a data
        /// element, even for an empty array.
        /// </summary>
        public static void NavigateWithPost(this IWebBrowser browser, string url, byte[] postDataBytes, string contentType)
        {
            var frame = browser.GetMainFrame();

            var postMessage = frame.CreateRequest(true);
            postMessage.Url = url;
            postMessage.Method = "POST";
            postMessage.InitializePostData();
            var postElement = postMessage.PostData.CreatePostDataElement();
            postElement.Bytes = postDataBytes;
            postMessage.PostData.AddElement(postElement);

            postMessage.Headers = new NameValueCollection
            {
                { "Content-Type", contentType }
            };

            frame.LoadRequest(postMessage);
        }
    }
}
