using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using ValteTra.Core.Http;
using Newtonsoft.Json;

namespace ValteTra.Core.Rest
{
    /// <summary>
    /// Calls from .Net Client to REST Service using HTTP/S POST with JSON return
    /// </summary>
    public static class RestClient
    {
        /// <summary>
        /// Does a HTTP POST to the Endpont with an Generic POCO
        /// </summary>
        /// <typeparam name="TIn">Input POCO</typeparam>
        /// <typeparam name="TOut">Output POCO</typeparam>
        /// <param name="uri">Url of REST Target with Port</param>
        /// <param name="inputObject">Input Object</param>
        /// <returns>Output Object</returns>
        public static TOut HttpPostJson<TIn, TOut>(string uri, TIn inputObject)
        {
            return HttpPostJson<TIn, TOut>(uri, inputObject, null);
        }

        /// <summary>
        /// SecurityProtocol is set on the static ServicePointManager on every call, so it affects
        /// all requests in the process. A non-success status makes GetResponse throw a
        /// WebException.
        /// </summary>
        public static TOut HttpPostJson<TIn, TOut>(string uri, TIn inputObject, NetworkCredential credentials)
        {
            // Set the allowed security protocols
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls |
                SecurityProtocolType.Tls11 |
                SecurityProtocolType.Tls12;
            // create HttpWebRequest
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            // Lookup fo Client Certificate and Add It to Request
            X509ClientCertificateHandler.LookupClientCertificateAndAdd(new Uri(uri), httpWebRequest, StoreLocation.CurrentUser);
            // Headers must be set before GetRequestStream. Changing them once the request has
            // started throws.
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "POST";
            // Get Request Stream and Send Input Object as JSON
            if (credentials != null)
                httpWebRequest.Credentials = new NetworkCredential(credentials.UserName, credentials.Password);
            // Disposing the writer closes the request stream, and that must happen before
            // GetResponse sends the request.
            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                // The body is Json.NET's default serialization of inputObject, so a null input
                // sends the text "null".
                streamWriter.Write(JsonConvert.SerializeObject(inputObject));
                streamWriter.Flush();
            }
            // Get Response (Block until Finished)
            using (var streamReader = new StreamReader(httpWebRequest.GetResponse().GetResponseStream()))
            {
                // Deserialize Result JSON to POCO
                return JsonConvert.DeserializeObject<TOut>(streamReader.ReadToEnd());
            }
        }

        public static TOut HttpGetJson<TOut>(string uri)
        {
            return HttpGetJson<TOut>(uri, null);
        }

        /// <summary>
        /// Same setup as the POST variant but without a request body. The response text is
        /// deserialized into TOut.
        /// </summary>
        public static TOut HttpGetJson<TOut>(string uri, NetworkCredential credentials)
        {
            // Set the allowed security protocols
            ServicePointManager.SecurityProtocol =
                SecurityProtocolType.Tls |
                SecurityProtocolType.Tls11 |
                SecurityProtocolType.Tls12;
            // create HttpWebRequest
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            // Lookup fo Client Certificate and Add It to Request
            X509ClientCertificateHandler.LookupClientCertificateAndAdd(new Uri(uri), httpWebRequest, StoreLocation.CurrentUser);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            if (credentials != null)
                httpWebRequest.Credentials = new NetworkCredential(credentials.UserName, credentials.Password);
            // Get Response (Block until Finished)
            using (var streamReader = new StreamReader(httpWebRequest.GetResponse().GetResponseStream()))
            {
                // Deserialize Result JSON to POCO
                return JsonConvert.DeserializeObject<TOut>(streamReader.ReadToEnd());
            }
        }
    }
}
