using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml;
using ValteTra.Core.Common;
using ValteTra.Core.Logging;
using log4net;

namespace ValteTra.Core.bridania.OrderEntry.Command
{
    public static class OeCommandParser
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static AoeCommand[] Parse(string content)
        {
            var commands = new List<AoeCommand>();
            var currentBlock = false;
            var contents = content.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

            var stringBuilder = new StringBuilder();
            string[] parts = { };

            foreach (var line in contents)
            {
                if (line.StartsWith("#begin"))
                {
                    currentBlock = true;
                    stringBuilder.Append("");
                    parts = line.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    continue;
                }

                if (line.StartsWith("#end") && currentBlock)
                {
                    currentBlock = false;
                    if (parts.Length > 1)
                    {
                        var args = new List<string>();
                        for (var i = 0; i < parts.Length; i++)
                        {
                            if (i >= 2) args.Add(parts[i]);
                        }
                        switch (parts[1])
                        {
                            case "barcode":
                                commands.Add(new OeBarcodeCommand(
                                    new OeCommandContent(
                                        OeCommandType.Barcode, stringBuilder.ToString().Trim(), args.ToArray())));
                                break;
                            case "ps":
                                commands.Add(new OePostScriptCommand(
                                    new OeCommandContent(
                                        OeCommandType.Postscript, stringBuilder.ToString().Trim(), args.ToArray())));
                                break;
                            case "file":
                                if (args.Count >= 1)
                                {
                                    commands.Add(new OeFileCommand(
                                        new OeCommandContent(OeCommandType.File,
                                            stringBuilder.ToString().Trim(), args.ToArray())));
                                }

                                break;
                        }
                    }

                    // reset string builder                   
                    stringBuilder = new StringBuilder();
                    continue;
                }

                if (currentBlock) stringBuilder.AppendFormat("{0}\r\n", line);
            }

            return commands.ToArray();
        }

        public static AoeCommand[] Parse(XmlNodeList nodes, Uri printUri = null)
        {
            var commands = new List<AoeCommand>();

            foreach (XmlNode node in nodes)
            {
                try
                {
                    if (node.Attributes is null) continue;

                    var uri = printUri.IsNullOrWhiteSpace() ? node.InnerText : printUri + node.InnerText;

                    var client = new DlSecureWebClient();
                    client.LookupClientCertificateAndAdd(new Uri(uri), System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);

                    Log.Debug("load content from '" + uri + "'", LogModule.OrderEntry, "", "");

                    AoeCommand command = null;
                    switch (node.Attributes["type"].Value.ToLowerInvariant())
                    {
                        case "barcode":
                            var cmdBarcodeContent = client.DownloadString(uri);
                            command = new OeBarcodeCommand(
                                new OeCommandContent(OeCommandType.Barcode, cmdBarcodeContent, new string[] { }));
                            break;
                        case "postscript":
                            var paper = node.Attributes["paper"].Value;
                            var psContentData = client.DownloadData(uri);
                            var psContentString = Convert.ToBase64String(psContentData);
                            command = new OePostScriptCommand(
                                new OeCommandContent(OeCommandType.Postscript, psContentString, new[] { paper }));
                            break;
                        case "imeddata":
                            var jsonData = client.DownloadString(uri);

                            var attr = node.Attributes.ToDictionary();
                            var args = new string[3];
                            args[0] = attr.TryGetValue("template", out var remoteTemplateUrl) ? remoteTemplateUrl : "";
                            args[1] = attr.TryGetValue("checksum", out var remoteTemplateChecksum)
                                ? remoteTemplateChecksum
                                : "";
                            args[2] = printUri != null ? printUri.ToString() : "";
                            command = new OeListLabelBarcodeCommand(new OeCommandContent(OeCommandType.ListLabel, jsonData, args));
                            break;
                        default:
                            // ignore invalid commands
                            continue;
                    }

                    if (command != null)
                        commands.Add(command);
                }
                catch (Exception e)
                {
                    Log.Error(e.Message, e);
                }
            }

            return commands.ToArray();
        }
    }
}
