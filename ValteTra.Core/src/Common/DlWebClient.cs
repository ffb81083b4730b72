using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ValteTra.Core.Common
{
    public class DlWebClient
    {
        private int _httpProxyPort;

        public void SetProxyData(string httpProxyAddress, int httpProxyPort, string httpProxyUsername, string httpProxyPassword)
        {
            _httpProxyAddress = httpProxyAddress;
            _httpProxyPort = httpProxyPort;
            _httpProxyUsername = httpProxyUsername;
            _httpProxyPassword = httpProxyPassword;
            InitializeProxy();
        }

        private string _httpProxyAddress = "";
        private string _httpProxyUsername = "";
        private string _httpProxyPassword = "";
        private readonly DlSecureWebClient _webclient;

        [Obsolete("use DLSecureWebClient")]
        public DlWebClient()
        {
            _webclient = new DlSecureWebClient();
        }

        private void InitializeProxy()
        {
            if (_httpProxyAddress.Trim() != "")
            {
                if (_httpProxyPort > 0)
                {
                    _webclient.Proxy = new WebProxy(_httpProxyAddress, _httpProxyPort);
                }
                else
                {
                    _webclient.Proxy = new WebProxy(_httpProxyAddress);
                }
                if (_httpProxyUsername.Trim() != "" && _httpProxyPassword.Trim() != "")
                {
                    _webclient.Proxy.Credentials = new NetworkCredential(_httpProxyUsername, _httpProxyPassword);
                }
            }
        }

        public byte[] RequestAndResponseAsBytes(string url)
        {
            // The DlSecureWebClient installs the server certificate check for each request.
            var result = _webclient.DownloadData(url);
            _webclient.Dispose();

            return result;
        }

        public string RequestAndResponseAsUtf8String(string url)
        {
            var result = RequestAndResponseAsBytes(url);
            var encoding = new UTF8Encoding();
            var resultstr = encoding.GetString(result);
            _webclient.Dispose();
            return resultstr;
        }
    }
}
