// Stand-in for the VintaSoft Barcode .NET SDK: licence registration. The stand-in accepts no
// licence key: every registration is refused, as the library refuses a key it does not know.
using System;

namespace Vintasoft.Barcode
{
    public static class BarcodeGlobalSettings
    {
        /// <summary>The name of the server a server licence is bound to; empty on a client.</summary>
        public static string ServerName { get; set; } = "";

        public static void RegisterBarcodeReader(string user, string email, string registrationCode)
        {
            throw new InvalidOperationException("Barcode reader licence not accepted for '" + user + "': this barcode library is a stand-in and registers no licence key.");
        }
    }
}
