using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ValteTra.Core.Common
{
    public class DlSecureWebClient : WebClient
    {
        X509Certificate _clientCertificate;
        private string _httpProxyAddress = "";
        private int _httpProxyPort;
        private string _httpProxyUsername = "";
        private string _httpProxyPassword = "";
        internal static readonly RemoteCertificateValidationCallback ServerCertificateValidation = delegate (object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors policyErrors) {
            return policyErrors == SslPolicyErrors.None;
        };

        public DlSecureWebClient()
        {

        }

        public DlSecureWebClient(Uri certUri, StoreLocation location)
        {
            LookupClientCertificateAndAdd(certUri, location);
        }

        public void LookupClientCertificateAndAdd(Uri certUri, StoreLocation location)
        {
            //get the certificates for this web service that are in the store. You may need to vary which store you get them from depending on how you deployed the certificates.
            X509Store store = new X509Store(location);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection col = store.Certificates.Find(X509FindType.FindByIssuerName, certUri.Host, false);
            if (col.Count > 0)
            {
                SetClientCertificate(col[0]);
            }
            store.Close();
        }

        [Obsolete("dont use, its not fully implemented at the moment")]
        public byte[] UploadFile(string address, IEnumerable<UploadFile> files, System.Collections.Specialized.NameValueCollection values)
        {
            return null;
        }

        public void SetClientCertificate(string filename, string password)
        {
            _clientCertificate = new X509Certificate(filename, password);
        }

        public void SetClientCertificate(string filename)
        {
            _clientCertificate = new X509Certificate(filename);
        }

        public void SetClientCertificate(X509Certificate2 x509Certificate2)
        {
            _clientCertificate = x509Certificate2;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            ServicePointManager.ServerCertificateValidationCallback -= ServerCertificateValidation;
            ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidation;
            if (_clientCertificate != null)
            {
                var request = (HttpWebRequest)base.GetWebRequest(address);
                request?.ClientCertificates.Add(_clientCertificate);
                return request;
            }
            else
                return base.GetWebRequest(address);
        }

        public byte[] RequestAndResponseAsPost(string url, System.Collections.Specialized.NameValueCollection parameters)
        {
            Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            return UploadValues(url, "POST", parameters);
        }

        public string RequestAndResponseAsUtf8String(string url)
        {
            var result = DownloadData(url);
            UTF8Encoding encoding = new UTF8Encoding();
            return (encoding.GetString(result));
        }

        public void SetProxyData(string httpProxyAddress, int httpProxyPort, string httpProxyUsername, string httpProxyPassword)
        {
            _httpProxyAddress = httpProxyAddress;
            _httpProxyPort = httpProxyPort;
            _httpProxyUsername = httpProxyUsername;
            _httpProxyPassword = httpProxyPassword;
            InitializeProxy();
        }

        private void InitializeProxy()
        {
            if (_httpProxyAddress.Trim() != "")
            {
                if (_httpProxyPort > 0)
                {
                    Proxy = new WebProxy(_httpProxyAddress, _httpProxyPort);
                }
                else
                {
                    Proxy = new WebProxy(_httpProxyAddress);
                }
                if (_httpProxyUsername.Trim() != "" && _httpProxyPassword.Trim() != "")
                {
                    Proxy.Credentials = new NetworkCredential(_httpProxyUsername, _httpProxyPassword);
                }
            }
        }
    }

    public class UploadFile
    {
        public UploadFile()
        {
            ContentType = "application/octet-stream";
        }

        public string Name { get; set; }

        public string Filename { get; set; }

        public string ContentType { get; set; }

        public Stream Stream { get; set; }
    }
}
