/*
 * Sends HTTP requests through HttpWebRequest. Two methods post multipart form data and return the
 * response as text or bytes; the others post or get JSON that Json.NET serializes and
 * deserializes. Every method first sets process-wide ServicePointManager state, which covers the
 * allowed TLS versions and one certificate validation callback. It then attaches a client
 * certificate from the current user's store through X509ClientCertificateHandler, and all but
 * HttpPostGetBytes set an optional proxy from DlAppConfig before sending. Multipart bodies are
 * built by PostData from the given PostDataParam items, and PostData.Boundary is announced in the
 * Content-Type header.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using Newtonsoft.Json;

namespace ValteTra.Core.Http
{
    public class PostHttp
    {
       
        /// <summary>
        /// Encodes the form body with Encoding.Default.
        /// </summary>
        public static string HttpPost(DlAppConfig proxyConfig, string uri, PostDataParam[] postDataParameters)
        {
            return HttpPost(proxyConfig, uri, postDataParameters, Encoding.Default);
        }

        public static string HttpPost(DlAppConfig proxyConfig, string uri, PostDataParam[] postDataParameters,
            Encoding encoding)
        {
            // This is a static, process-wide setting, so it also applies to every other request
            // made afterwards.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // Removing the handler before adding it keeps exactly one registration however often
            // this runs; without the removal each call would append another copy to the multicast
            // delegate.
            ServicePointManager.ServerCertificateValidationCallback -= DlSecureWebClient.ServerCertificateValidation;
            ServicePointManager.ServerCertificateValidationCallback += DlSecureWebClient.ServerCertificateValidation;

            var httpWebRequest = (HttpWebRequest) WebRequest.Create(uri);
            X509ClientCertificateHandler.LookupClientCertificateAndAdd(new Uri(uri), httpWebRequest, StoreLocation.CurrentUser);

            // A proxy is set only for a non-blank address. A port above zero selects the
            // address-plus-port constructor, and port 0 or less passes the address string alone.
            // Credentials are added only when a username is given, and the password is passed as
            // it is.
            if (proxyConfig.HTTP_PROXY_ADDRESS != null && proxyConfig.HTTP_PROXY_ADDRESS.Trim() != "")
            {
                WebProxy proxy;
                if (proxyConfig.HTTP_PROXY_PORT > 0)
                {
                    proxy = new WebProxy(proxyConfig.HTTP_PROXY_ADDRESS, proxyConfig.HTTP_PROXY_PORT);
                }
                else
                {
                    proxy = new WebProxy(proxyConfig.HTTP_PROXY_ADDRESS);
                }

                if (!string.IsNullOrEmpty(proxyConfig.HTTP_PROXY_USERNAME))
                {
                    proxy.Credentials = new NetworkCredential(proxyConfig.HTTP_PROXY_USERNAME,
                        proxyConfig.HTTP_PROXY_PASSWORD);
                }

                httpWebRequest.Proxy = proxy;
            }

            // The boundary in this header has to be the same one PostData uses to separate the
            // parts, or the server cannot split the body.
            httpWebRequest.ContentType = "multipart/form-data; boundary=" + PostData.Boundary;
            httpWebRequest.Method = "POST";

            var postData = new PostData();
            foreach (PostDataParam entry in postDataParameters)
            {
                postData.Params.Add(entry);
            }

            // ContentLength is taken from the encoded byte array and not from the string length,
            // because multi-byte characters make the two differ and the stream must receive
            // exactly this many bytes.
            var b = encoding.GetBytes(postData.GetPostData());
            httpWebRequest.ContentLength = b.Length;

            var stream = httpWebRequest.GetRequestStream();
            stream.Write(b, 0, b.Length);
            stream.Close();

            // Error status codes make GetResponse throw a WebException, so callers get an
            // exception rather than an error body; an empty string is returned only when no stream
            // comes back.
            var responseStream = ((HttpWebResponse) httpWebRequest.GetResponse()).GetResponseStream();
            if (responseStream == null)
            {
                return "";
            }

            // StreamReader uses its default UTF-8 decoding with byte-order-mark detection,
            // whatever encoding was used for the request body.
            using (var streamReader = new StreamReader(responseStream))
            {
                return streamReader.ReadToEnd().Trim();
            }
        }

        /// <summary>
        /// Http Post Request - returns HTTP Response as Byte-Array
        /// </summary>
        public static byte[] HttpPostGetBytes(string uri, PostDataParam[] postDataParameters)
        {
            
            // Builds the same multipart request as HttpPost, but sets no proxy and always encodes
            // with Encoding.Default.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            ServicePointManager.ServerCertificateValidationCallback -= DlSecureWebClient.ServerCertificateValidation;
            ServicePointManager.ServerCertificateValidationCallback += DlSecureWebClient.ServerCertificateValidation;

            HttpWebRequest httpWebRequest = null;
            httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            X509ClientCertificateHandler.LookupClientCertificateAndAdd(new Uri(uri), httpWebRequest, StoreLocation.CurrentUser);

            httpWebRequest.ContentType = "multipart/form-data; boundary=" + PostData.Boundary;
            httpWebRequest.Method = "POST";

            var postData = new PostData();
            foreach (PostDataParam entry in postDataParameters)
            {
                postData.Params.Add(entry);
            }

            var b = Encoding.Default.GetBytes(postData.GetPostData());
            httpWebRequest.ContentLength = b.Length;

            var stream = httpWebRequest.GetRequestStream();
            stream.Write(b, 0, b.Length);
            stream.Close();

            var response = (HttpWebResponse)httpWebRequest.GetResponse();
            if (response == null)
            {
                return null;
            }
            // Copies the body in 32 KiB chunks until Read returns 0, so the whole response is held
            // in memory before it is returned.
            byte[] buffer = new byte[32768];

            int bytesRead;
            // Closing the response frees its connection: only two per server are open at a time.
            using (var responseStream = response.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, bytesRead);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Same as the overload below, without request credentials.
        /// </summary>
        public static TOut HttpPostJson<TIn,TOut>(DlAppConfig proxyConfig, string uri, TIn inputObject)
        {
            return HttpPostJson<TIn,TOut>( proxyConfig, uri, inputObject, null);
        }

        /// <summary>
        /// The body is the Json.NET serialization with default settings. StreamWriter writes UTF-8
        /// without a byte order mark, which matches the charset in Content-Type.
        /// </summary>
        public static TOut HttpPostJson<TIn,TOut>(DlAppConfig proxyConfig, string uri, TIn inputObject, NetworkCredential credentials)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            ServicePointManager.ServerCertificateValidationCallback -= DlSecureWebClient.ServerCertificateValidation;
            ServicePointManager.ServerCertificateValidationCallback += DlSecureWebClient.ServerCertificateValidation;

            var httpWebRequest = (HttpWebRequest) WebRequest.Create(uri);
            X509ClientCertificateHandler.LookupClientCertificateAndAdd(new Uri(uri), httpWebRequest, StoreLocation.CurrentUser);

            if (proxyConfig.HTTP_PROXY_ADDRESS != null && proxyConfig.HTTP_PROXY_ADDRESS.Trim() != "")
            {
                WebProxy proxy;
                if (proxyConfig.HTTP_PROXY_PORT > 0)
                {
                    proxy = new WebProxy(proxyConfig.HTTP_PROXY_ADDRESS, proxyConfig.HTTP_PROXY_PORT);
                }
                else
                {
                    proxy = new WebProxy(proxyConfig.HTTP_PROXY_ADDRESS);
                }

                if (proxyConfig.HTTP_PROXY_USERNAME != null && proxyConfig.HTTP_PROXY_USERNAME != "")
                {
                    proxy.Credentials = new NetworkCredential(proxyConfig.HTTP_PROXY_USERNAME,
                        proxyConfig.HTTP_PROXY_PASSWORD);
                }
                LogSingleton.Instance.Debug($"set proxy '{proxyConfig.HTTP_PROXY_ADDRESS}' for http post", LogModule.Global);
                httpWebRequest.Proxy = proxy;
            }

            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "POST";

            if (credentials != null)
            {
                // Only UserName and Password are copied into the new credential, so any Domain set
                // on the argument is not sent.
                httpWebRequest.Credentials = new NetworkCredential(credentials.UserName, credentials.Password);
            }

            // Disposing the writer closes the request stream, which has to happen before
            // GetResponse is called.
            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                streamWriter.Write(JsonConvert.SerializeObject(inputObject));
                streamWriter.Flush();
            }

            var response = (HttpWebResponse) httpWebRequest.GetResponse();

            using (var streamReader = new StreamReader(response.GetResponseStream()))
            {
                return JsonConvert.DeserializeObject<TOut>(streamReader.ReadToEnd());
            }
        }

        /// <summary>
        /// Same as the overload below, without request credentials.
        /// </summary>
        public static TOut HttpGetJson<TOut>(DlAppConfig proxyConfig, string uri)
        {
            return HttpGetJson<TOut>(proxyConfig, uri, null);
        }

        /// <summary>
        /// Sends a GET request with the same TLS, certificate, proxy and credential setup as
        /// HttpPostJson and deserializes the response into TOut.
        /// </summary>
        public static TOut HttpGetJson<TOut>(DlAppConfig proxyConfig, string uri, NetworkCredential credentials)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            ServicePointManager.ServerCertificateValidationCallback -= DlSecureWebClient.ServerCertificateValidation;
            ServicePointManager.ServerCertificateValidationCallback += DlSecureWebClient.ServerCertificateValidation;

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);


            X509ClientCertificateHandler.LookupClientCertificateAndAdd(new Uri(uri), httpWebRequest, StoreLocation.CurrentUser);

            if (proxyConfig.HTTP_PROXY_ADDRESS != null && proxyConfig.HTTP_PROXY_ADDRESS.Trim() != "")
            {
                WebProxy proxy;
                if (proxyConfig.HTTP_PROXY_PORT > 0)
                {
                    proxy = new WebProxy(proxyConfig.HTTP_PROXY_ADDRESS, proxyConfig.HTTP_PROXY_PORT);
                }
                else
                {
                    proxy = new WebProxy(proxyConfig.HTTP_PROXY_ADDRESS);
                }

                if (proxyConfig.HTTP_PROXY_USERNAME != null && proxyConfig.HTTP_PROXY_USERNAME != "")
                {
                    proxy.Credentials = new NetworkCredential(proxyConfig.HTTP_PROXY_USERNAME,
                        proxyConfig.HTTP_PROXY_PASSWORD);
                }
                LogSingleton.Instance.Debug($"set proxy '{proxyConfig.HTTP_PROXY_ADDRESS}' for http post", LogModule.Global);
                httpWebRequest.Proxy = proxy;
            }

            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";

            if (credentials != null)
            {
                httpWebRequest.Credentials = new NetworkCredential(credentials.UserName, credentials.Password);
            }

            var response = (HttpWebResponse) httpWebRequest.GetResponse();

            using (var streamReader = new StreamReader(response.GetResponseStream()))
            {
                return JsonConvert.DeserializeObject<TOut>(streamReader.ReadToEnd());
            }
        }
    }
}
