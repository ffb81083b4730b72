using System;
using System.IO;
using ValteTra.Core.Common;
using Newtonsoft.Json;

namespace ValteTra.Core.bridania.OrderEntry.Command
{
    public class OeListLabelBarcodeCommand : AoeCommand
    {
        static readonly string LocalLblFileName = MDirectories.Data + @"\barcode.lbl";

        private bool CheckUpdateTemplateRequired()
        {
            if (RemoteTemplateUrl.IsNullOrWhiteSpace()) return false;
            var remoteChecksum = RemoteTemplateChecksum;
            var localChecksum = HashingAlgorithms.ComputeHashSha1(File.Exists(LocalLblFileName)
                ? File.ReadAllText(LocalLblFileName)
                : "");
            return !remoteChecksum.IsNullOrEmpty() && remoteChecksum != localChecksum;
        }

        private bool UpdateTemplate()
        {
            if (!CheckUpdateTemplateRequired()) return false;

            var client = new DlSecureWebClient();
            client.LookupClientCertificateAndAdd(new Uri(RemoteTemplateUrl), System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
            var newTemplate = client.DownloadString(RemoteTemplateUrl);

            if (HashingAlgorithms.ComputeHashSha1(newTemplate) != RemoteTemplateChecksum) return false;

            File.WriteAllText(LocalLblFileName, newTemplate);
            return true;
        }

        public OeListLabelBarcodeCommand(OeCommandContent content) : base(content)
        {
            JsonData = Content.Content is null ? "" : Content.Content;
            RemoteTemplateUrl = Content.Arguments.Length >= 1 ? Content.Arguments[0] : "";
            RemoteTemplateChecksum = Content.Arguments.Length >= 2 ? Content.Arguments[1] : "";
            PrintUri = Content.Arguments.Length >= 3 ? Content.Arguments[2] : "";
            UpdateTemplate();
        }

        public string JsonData { get; }
        public string RemoteTemplateUrl { get; }
        public string RemoteTemplateChecksum { get; }
        public string PrintUri { get; }
    }
}
