/*
 * Builds the form fields for each remote operation and sends them through PostHttp.HttpPost. Most
 * methods return the server's trimmed response text; BarcodeLicenseActivationRequest instead
 * decodes the response as JSON into BarcodeLicenseResponse. Every request starts with
 * PostDataParam.ClientIdParam, and all but HttpDownload carry a FUNC field that names the
 * operation from Function. The target URL is either the Server of an inbound or outbound item or
 * an update or key server URL given by the caller. HttpUpload can PGP-encrypt its payload through
 * a temporary file before sending it.
 */
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.Core.Storages;
using Messenger.Core.Security.PGP;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValteTra.Core.Http
{
    public class Rpc
    {
        /// <summary>
        /// Json.NET fills these properties by name from the barcode activation response.
        /// </summary>
        public class BarcodeLicenseResponse
        {
            public StatusCode StatusCode { get; set; }
            public string ActivationCode { get; set; }
        }
        /// <summary>
        /// The values sent in the FUNC field. Upload is used both by HttpUpload and by
        /// KeyServerSendPublicKey.
        /// </summary>
        public static class Function
        {
            public const string Upload = "HTTP-UPLOAD";
            public const string LicenseActivation = "LICENSE-ACTIVATION";
            public const string BarcodeLicenseActivation = "BARCODE-LICENSE-ACTIVATION";
            public const string GetFileList = "GET-FILE-LIST";
            public const string ReleaseNotes = "RELEASE-NOTES";
            public const string ScriptVersion = "SCRIPT-VERSION";
            public const string Monitoring = "MONITORING";
        }

        /// <summary>
        /// The numbers are what the JSON carries. If the response has no StatusCode, the property
        /// keeps its default 0, which is Pending.
        /// </summary>
        public enum StatusCode
        {
            Pending = 0,
            Activated = 1,
            NoLicenseFound = 2
        }

        public static string HttpUpload(DlLizenz lizenz, DlAppConfig configuration, IFileList filelist, BaseInOutboundItem outboundItem)
        {
            var isCrypted = false;

            // Encryption happens only when the outbound has a KeyRing; otherwise the plain content
            // is sent.
            if (!string.IsNullOrEmpty(outboundItem.KeyRing))
            {
                isCrypted = true;

                // Path.GetFileName drops any directories, so a name of "out/a.txt" becomes
                // TmpCrypt/a.txt.
                var tmpFile = MDirectories.TmpCrypt + "/" + Path.GetFileName(filelist.name);
                // Encrypt HTTP Upload Result
                var pgp = PgpHandleFactory.Create(Messenger.Core.Security.PGP.PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance);
                // The content is written with Encoding.Default and the same file is read back as
                // cryptedContent after WriteFile, so the code relies on WriteFile leaving its
                // output at that path.
                File.WriteAllText(tmpFile, filelist.content, Encoding.Default);
                pgp.WriteFile(outboundItem.KeyRing, tmpFile);
                filelist.cryptedContent = File.ReadAllText(tmpFile, Encoding.Default);
                File.Delete(tmpFile);
            }

            List<PostDataParam> postDataParamList = new List<PostDataParam>();
            postDataParamList.Add(PostDataParam.ClientIdParam);
            postDataParamList.Add(new PostDataParam("FUNC", Function.Upload, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("SENDER", outboundItem.Institute, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("WARD", outboundItem.Ward, PostDataParamType.Field));
            // The file part takes its form field name from the outbound's
            // OutHttpFileUploadFieldName and keeps filelist.name as the file name.
            postDataParamList.Add(new PostDataParam(outboundItem.OutHttpFileUploadFieldName, filelist.name, isCrypted ? filelist.cryptedContent : filelist.content, PostDataParamType.File));
            postDataParamList.Add(new PostDataParam("USER", outboundItem.User, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("PASS", outboundItem.Password, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("SERVER_KEY", lizenz.HardwareId, PostDataParamType.Field));

            // These optional fields are left out only when null; an empty string is still sent.
            if (filelist.Ordernumber != null)
            {
                postDataParamList.Add(new PostDataParam("ORDERNUMBER", filelist.Ordernumber, PostDataParamType.Field));
            }

            if (filelist.OrdernumberExtern != null)
            {
                postDataParamList.Add(new PostDataParam("ORDERNUMBEREXT", filelist.OrdernumberExtern, PostDataParamType.Field));
            }

            if (filelist.OrderStatus != null)
            {
                postDataParamList.Add(new PostDataParam("LABFL", filelist.OrderStatus, PostDataParamType.Field));
            }

            return PostHttp.HttpPost(configuration, outboundItem.Server, postDataParamList.ToArray());
        }

        /// <summary>
        /// NAME is the user's name followed by the email in angle brackets. ACTIVATION-KEY comes
        /// from the license for that user, and the raw response text is returned.
        /// </summary>
        public static string LicenseActivationRequest(DlLizenz lizenz, DlAppConfig configuration, string updateserver, ExternalUsers extUserOwnAsPublic)
        {
            List<PostDataParam> postDataParamList = new List<PostDataParam>();
            postDataParamList.Add(PostDataParam.ClientIdParam);
            postDataParamList.Add(new PostDataParam("FUNC", Function.LicenseActivation, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("HARDWARE-KEY", lizenz.HardwareId, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("NAME", extUserOwnAsPublic.Name + " <" + extUserOwnAsPublic.Email + ">", PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("ACTIVATION-KEY", lizenz.GetLicenceKey(extUserOwnAsPublic), PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("VERSION", ApplicationParameter.Instance.Version, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("OS", OsInformation.GetFriendlyName(), PostDataParamType.Field));

            return PostHttp.HttpPost(configuration, updateserver, postDataParamList.ToArray());
        }

        /// <summary>
        /// Sends the same fields as LicenseActivationRequest except FUNC, and parses the response
        /// as JSON.
        /// </summary>
        public static BarcodeLicenseResponse BarcodeLicenseActivationRequest(DlLizenz lizenz, DlAppConfig configuration, string updateserver, ExternalUsers extUserOwnAsPublic)
        {
            List<PostDataParam> postDataParamList = new List<PostDataParam>();
            postDataParamList.Add(PostDataParam.ClientIdParam);
            postDataParamList.Add(new PostDataParam("FUNC", Function.BarcodeLicenseActivation, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("HARDWARE-KEY", lizenz.HardwareId, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("NAME", extUserOwnAsPublic.Name + " <" + extUserOwnAsPublic.Email + ">", PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("ACTIVATION-KEY", lizenz.GetLicenceKey(extUserOwnAsPublic), PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("VERSION", ApplicationParameter.Instance.Version, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("OS", OsInformation.GetFriendlyName(), PostDataParamType.Field));

            return JsonConvert.DeserializeObject<BarcodeLicenseResponse>(PostHttp.HttpPost(configuration, updateserver,
                postDataParamList.ToArray()));
        }

        /// <summary>
        /// These field names are lowercase and differ from those in HttpUpload, so each must match
        /// what this operation's server reads.
        /// </summary>
        public static string HttpGetFileList(DlAppConfig configuration, BaseInOutboundItem inbound)
        {
            List<PostDataParam> postDataParamList = new List<PostDataParam>();
            postDataParamList.Add(PostDataParam.ClientIdParam);
            postDataParamList.Add(new PostDataParam("FUNC", Function.GetFileList, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("user", inbound.User, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("password", inbound.Password, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("ins", inbound.Institute, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("ward", inbound.Ward, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("v", ApplicationParameter.Instance.Version, PostDataParamType.Field));

            return PostHttp.HttpPost(configuration, inbound.Server, postDataParamList.ToArray());
        }

        /// <summary>
        /// Sends no FUNC field and uses short field names, and it adds the inbound's Extesion
        /// value.
        /// </summary>
        public static string HttpDownload(DlAppConfig configuration, BaseInOutboundItem inbound)
        {
            List<PostDataParam> postDataParamList = new List<PostDataParam>();
            postDataParamList.Add(PostDataParam.ClientIdParam);
            postDataParamList.Add(new PostDataParam("u", inbound.User, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("p", inbound.Password, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("INS", inbound.Institute, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("WARD", inbound.Ward, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("v", ApplicationParameter.Instance.Version, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("EXTENSION", inbound.Extesion, PostDataParamType.Field));

            return PostHttp.HttpPost(configuration, inbound.Server, postDataParamList.ToArray());
        }

        /// <summary>
        /// Asks for the notes of the version passed in, which need not be the running version.
        /// </summary>
        public static string GetReleaseNotes(DlLizenz lizenz, DlAppConfig configuration, string updateserver, string version)
        {
            List<PostDataParam> postDataParamList = new List<PostDataParam>();
            postDataParamList.Add(PostDataParam.ClientIdParam);
            postDataParamList.Add(new PostDataParam("FUNC", Function.ReleaseNotes, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("VERSION", version, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("HARDWARE-KEY", lizenz.HardwareId, PostDataParamType.Field));

            return PostHttp.HttpPost(configuration, updateserver, postDataParamList.ToArray());
        }

        /// <summary>
        /// Reuses the Upload FUNC value. The public key for the user's email is fetched from the
        /// native PGP handle and sent as a plain field.
        /// </summary>
        public static string KeyServerSendPublicKey(DlLizenz lizenz, DlAppConfig configuration, string keyserverUrl,
            ExternalUsers externalUser)
        {
            List<PostDataParam> postDataParamList = new List<PostDataParam>();
            postDataParamList.Add(PostDataParam.ClientIdParam);
            postDataParamList.Add(new PostDataParam("FUNC", Function.Upload, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("USER_EMAIL", externalUser.Email, PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("PUBLIC_KEY",
                PgpHandleFactory.Create(Messenger.Core.Security.PGP.PgpHandleFactory.PgpApi.Native, false, LogSingleton.Instance).GetPublicKey(externalUser.Email),
                PostDataParamType.Field));
            postDataParamList.Add(new PostDataParam("HARDWARE_ID", lizenz.HardwareId, PostDataParamType.Field));
            return PostHttp.HttpPost(configuration, keyserverUrl, postDataParamList.ToArray());
        }
    }
}
