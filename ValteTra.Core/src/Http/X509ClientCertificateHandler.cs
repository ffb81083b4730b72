/*
 * Opens the given certificate store read-only and searches it by issuer name for the request URI's
 * host, with validOnly false so the certificates found are not filtered by validity. When anything
 * matches, the first certificate found is attached to a DlSecureWebClient or an HttpWebRequest;
 * otherwise the target is returned unchanged. Both overloads follow the same steps.
 */
using ValteTra.Core.Common;
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace ValteTra.Core.Http
{
    public static class X509ClientCertificateHandler
    {
        public static DlSecureWebClient LookupClientCertificateAndAdd(Uri certUri, DlSecureWebClient client, StoreLocation location)
        {
            var store = new X509Store(location);
            store.Open(OpenFlags.ReadOnly);
            var certificates = store.Certificates.Find(X509FindType.FindByIssuerName, certUri.Host, false);
            if (certificates.Count > 0)
            {
                client.SetClientCertificate(certificates[0]);
            }
            store.Close();
            return client;
        }

        public static HttpWebRequest LookupClientCertificateAndAdd(Uri certUri, HttpWebRequest httpWebRequest, StoreLocation location)
        {
            var store = new X509Store(location);
            store.Open(OpenFlags.ReadOnly);
            var certificates = store.Certificates.Find(X509FindType.FindByIssuerName, certUri.Host, false);
            if (certificates.Count > 0)
            {
                httpWebRequest.ClientCertificates.Add(certificates[0]);
            }
            store.Close();
            return httpWebRequest;
        }
    }
}
