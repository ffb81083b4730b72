/*
 * Async JSON helpers built on HttpClient. Each call creates a new client carrying the given
 * credentials, sends the request, reads the body as a string and deserializes it into TOut with
 * Json.NET. The username/password overloads only wrap both values in a NetworkCredential and
 * forward to the credential overloads. The status code is not inspected; whatever body comes back
 * is deserialized.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace ValteTra.Core.Rest
{
    public class RestClientV2
    {
        /// <summary>
        /// A new handler and client are built per call, so nothing such as credentials or
        /// connections carries over between requests.
        /// </summary>
        private static HttpClient GetHttpClient(NetworkCredential credentials)
        {
            HttpClientHandler handler = new HttpClientHandler()
            {
                Credentials = credentials
            };
            return new HttpClient(handler);
        }

        /// <summary>
        /// Only HttpJsonGet uses this builder; POST, PUT and DELETE create their requests directly
        /// and send no explicit Accept header.
        /// </summary>
        private static HttpRequestMessage GetRequestMessage(HttpMethod method, Uri uri,
            bool useJwt = false, string mediatype = "application/json")
        {
            HttpRequestMessage hrm = new HttpRequestMessage
            {
                Method = method,
                RequestUri = uri
            };
            // Parse throws a FormatException when mediatype is not a valid media type.
            hrm.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse(mediatype));
            if (useJwt)
            {
                hrm.Headers.Authorization = new AuthenticationHeaderValue("Bearer", "");
            }
            return hrm;
        }

        public static async Task<TOut> HttpJsonGet<TOut>(NetworkCredential credentials, string endpoint)
        {
            HttpClient httpClient = GetHttpClient(credentials);
            // new Uri requires an absolute address here and throws a UriFormatException for a
            // relative one.
            HttpRequestMessage httpRequestMessage = GetRequestMessage(HttpMethod.Get, new Uri(endpoint));
            var httpResponse = await httpClient.SendAsync(httpRequestMessage);
            var contentStream = await httpResponse.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<TOut>(contentStream);
        }

        public static async Task<TOut> HttpJsonGet<TOut>(string username, string password, string endpoint)
        {
            return await HttpJsonGet<TOut>(new NetworkCredential { UserName = username, Password = password },
                endpoint);
        }

        public static async Task<TOut> HttpJsonPost<TIn, TOut>(NetworkCredential credentials, string endpoint,
            TIn input)
        {
            HttpClient httpClient = GetHttpClient(credentials);
            // The input is sent as UTF-8 JSON with content type application/json.
            var content = new StringContent(JsonConvert.SerializeObject(input), System.Text.Encoding.UTF8,
                "application/json");
            var httpResponse = await httpClient.PostAsync(endpoint, content);
            var contentStream = await httpResponse.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<TOut>(contentStream);
        }

        public static async Task<TOut> HttpJsonPost<TIn, TOut>(string username, string password, string endpoint,
            TIn input)
        {
            return await HttpJsonPost<TIn, TOut>(new NetworkCredential { UserName = username, Password = password },
                endpoint, input);
        }

        public static async Task<TOut> HttpJsonPut<TIn, TOut>(NetworkCredential credentials, string endpoint, TIn input)
        {
            HttpClient httpClient = GetHttpClient(credentials);
            var content = new StringContent(JsonConvert.SerializeObject(input), System.Text.Encoding.UTF8,
                "application/json");
            var httpResponse = await httpClient.PutAsync(endpoint, content);
            var contentStream = await httpResponse.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<TOut>(contentStream);
        }

        public static async Task<TOut> HttpJsonPut<TIn, TOut>(string username, string password, string endpoint,
            TIn input)
        {
            return await HttpJsonPut<TIn, TOut>(new NetworkCredential{ UserName = username, Password = password }, endpoint, input);
        }

        public static async Task<TOut> HttpJsonDelete<TIn, TOut>(
            NetworkCredential credentials, string endpoint, TIn input)
        {
            HttpClient httpClient = GetHttpClient(credentials);
            var content = new StringContent(JsonConvert.SerializeObject(input), System.Text.Encoding.UTF8,
                "application/json");
            // HttpClient has no DeleteAsync overload that takes content, so a request message is
            // built to carry the JSON body with the DELETE.
            var httpResponse = await httpClient.SendAsync(
                new HttpRequestMessage(HttpMethod.Delete, endpoint) { Content = content });
            var contentStream = await httpResponse.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<TOut>(contentStream);
        }

        public static async Task<TOut> HttpJsonDelete<TIn, TOut>(
            string username, string password, string endpoint, TIn input)
        {
            return await HttpJsonDelete<TIn, TOut>(new NetworkCredential{ UserName = username, Password = password },
                endpoint, input);
        }
    }
}
