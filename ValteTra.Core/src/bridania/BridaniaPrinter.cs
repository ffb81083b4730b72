/*
 * Downloads an order-entry command list and carries out each command: raw barcode printing,
 * storing uploaded files under the configured upload directory, printing documents through an
 * external batch print tool, and label barcode printing via ListLabelFactory. DownloadData turns a
 * relative or absolute dlmp link into a URL, downloads the XML with a client certificate, parses
 * it into commands and hands them to Print. Print runs the commands in order and stops at the
 * first exception, reporting false. Both methods log failures instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.bridania.OrderEntry.Command;
using log4net;
using System.Net;
using ValteTra.Core.Logging;
using System.Diagnostics;
using ValteTra.Core.Printer;
using ValteTra.RawPrint;

namespace ValteTra.Core.bridania
{
    public class BridaniaPrinter
    {
        static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Takes an object so it can serve as a thread start routine. The argument must be a
        /// Tuple&lt;DlAppConfig, string&gt; holding the configuration and the dlmp link; any other
        /// type makes the cast throw, and the catch logs it. Returns quietly for null data or a
        /// null link.
        /// </summary>
        public void DownloadData(object data)
        {
            try
            {
                if (data == null)
                {
                    return;
                }
                var (mainCfg, downloadUrl) = (Tuple<DlAppConfig, string>)data;

                Log.Verbose($"start thread BridaniaPrinterDownloadData('{downloadUrl}')", LogModule.Dlmp);

                // ANFO_URL must be an absolute URI, or this constructor throws.
                var downloadLink = new Uri(mainCfg.ANFO_URL.Trim());

                bool ssl = false;

                if (downloadUrl == null)
                {
                    return;
                }

                var url = new Uri(downloadLink.OriginalString.Replace(downloadLink.Segments[downloadLink.Segments.Length - 1] + downloadLink.Query, "") + downloadUrl.Replace("dlmp://", ""));
                if (downloadUrl.StartsWith("dlmp://http://") ||
                    downloadUrl.StartsWith("dlmp://https://"))
                {
                    ssl = true;
                    Log.Warn((downloadUrl, ssl, url, downloadLink), LogModule.Dlmp);
                    url = new Uri(downloadUrl.Substring(7));
                }

                var client = new DlSecureWebClient();
                // The client certificate is chosen for the final URL, so this call must follow the
                // URL decision.
                client.LookupClientCertificateAndAdd(url, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                // ServicePointManager settings are process-wide, so this affects every later
                // connection in the program, not only this client.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                Log.Verbose($"download list from '{url}'", LogModule.OrderEntry);

                var orderEntryData = client.DownloadString(url.ToString());
                // For an absolute link, the download URL itself is the base passed to the parser;
                // otherwise the base is the ANFO_URL directory derived above.
                var path = ssl ? new Uri(url.OriginalString) : new Uri(downloadLink.OriginalString.Replace(downloadLink.Segments[downloadLink.Segments.Length - 1] + downloadLink.Query, ""));

                var xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(orderEntryData);

                // Uses the children of the document's second top-level node, so the XML must have
                // at least two top-level nodes.
                var commands = OeCommandParser.Parse(xmlDoc.ChildNodes[1].ChildNodes, path);
                Print(mainCfg, commands);
            }
            catch (Exception e)
            {
                // The caller is never told of a failure; only the log records it.
                Log.Error(e.Message + Environment.NewLine + e.StackTrace);
            }
        }


        /// <summary>
        /// Returns true when every command ran without an exception. On the first exception the
        /// remaining commands are skipped and false is returned. A break inside a case leaves only
        /// the switch, so a missing printer skips just that one command.
        /// </summary>
        public static bool Print(DlAppConfig mainCfg, AoeCommand[] commands)
        {
            try
            {
                foreach (var command in commands)
                {
                    switch (command.Type)
                    {
                        case OeCommandType.Barcode:
                            if (string.IsNullOrEmpty(mainCfg.ANFO_PRINTER_BARCODE))
                            {
                                Log.Info("no barcode printer defined, barcode not printed", LogModule.OrderEntry);
                                break;
                            }
                            var barcodeCmd = (OeBarcodeCommand)command;
                            // The tick-based name gives each barcode job its own file.
                            var barcodeFile = Path.Combine(StartupPathFromRegistry.StartupPath, string.Format("barcode_{0}.bcode", DateTime.Now.Ticks));

                            Log.Info("Print barcode on " + mainCfg.ANFO_PRINTER_BARCODE, LogModule.OrderEntry);
                            Log.Info("--->" + barcodeCmd.Data.Trim() + Environment.NewLine + "<---", LogModule.OrderEntry);

                            // Data is trimmed, ended with one newline, and sent raw. A failed
                            // print is logged but does not make Print return false.
                            File.WriteAllText(barcodeFile, barcodeCmd.Data.Trim() + Environment.NewLine, Encoding.Default);
                            var rawPrintResult = RawPrintHelper.SendFileToPrinter(mainCfg.ANFO_PRINTER_BARCODE, barcodeFile);
                            if (!rawPrintResult.Success)
                            {
                                Log.Error("Something went wrong while trying to print the barcode...\r\n" +
                                                $"Error-Code: {rawPrintResult.ErrorCode}", LogModule.OrderEntry);
                                    
                            }

                            File.Delete(barcodeFile);
                            break;
                        case OeCommandType.File:
                            var bridaniaPath = mainCfg.AnfoPath();
                            var fileCommand = (OeFileCommand)command;

                            // Joined with the system's separator, so that the upload command gets a path it can open.
                            var uploadDirectory = Path.Combine(bridaniaPath, MDirectories.OpenBridaniaUploadSubdir);
                            // An empty Directory puts the file straight into the upload directory.
                            var targetPath = fileCommand.Directory != string.Empty
                                ? Path.Combine(uploadDirectory, fileCommand.Directory, fileCommand.Filename)
                                : Path.Combine(uploadDirectory, fileCommand.Filename);
                            // Path.Combine discards earlier parts when a later part is rooted, and
                            // '..' segments can climb upward, so the full path is checked before
                            // anything is written.
                            if (!IsInsideDirectory(uploadDirectory, targetPath))
                            {
                                Log.Error("file path '" + targetPath + "' is outside of the upload directory, file not stored", LogModule.OrderEntry);
                                break;
                            }

                            // Folders are created only when a subdirectory is given. Without one,
                            // the upload directory must already exist, or WriteAllBytes throws and
                            // Print returns false.
                            if (fileCommand.Directory != string.Empty)
                            {
                                if (!Directory.Exists(uploadDirectory))
                                {
                                    Directory.CreateDirectory(uploadDirectory);
                                }

                                if (!Directory.Exists(Path.Combine(uploadDirectory, fileCommand.Directory)))
                                {
                                    Directory.CreateDirectory(Path.Combine(uploadDirectory, fileCommand.Directory));
                                }
                            }

                            // An existing file with the same name is overwritten.
                            File.WriteAllBytes(targetPath, fileCommand.Data);

                            // BridaniaAnfo FILEUPLOAD_COMMAND Handling
                            if (!string.IsNullOrEmpty(mainCfg.ANFO_FILEUPLOAD_COMMAND))
                            {
                                // Runs only after the file is on disk, because the command is
                                // given its path.
                                var r = fileCommand.ExecuteCommand(mainCfg.ANFO_FILEUPLOAD_COMMAND, mainCfg.ANFO_FILEUPLOAD_COMMAND_ARGUMENTS, targetPath);
                                Log.Debug("called: " + r.Command + " " + r.Arguments + "\r\nOutput: " +
                                                r.Result + "\r\nError: " + r.Error, LogModule.OrderEntry);
                            }

                            break;
                        case OeCommandType.Postscript:
                            var postscriptCommand = (OePostScriptCommand)command;
                            // The data is written to the temp folder under a tick-based name
                            // ending in .pdf. This file is what the tool receives after /F.
                            var tmpFilePath = MDirectories.Tmp + "\\postscript_" + DateTime.Now.Ticks + ".pdf";
                            File.WriteAllBytes(tmpFilePath, postscriptCommand.Data);

                            var batchArguments = "";
                            // Only a first argument of exactly A4 or A5 prints anything. Any other
                            // value, or no argument, just writes and then deletes the temp file.
                            if (postscriptCommand.Arguments.Length > 0 && postscriptCommand.Arguments[0] == "A4")
                            {
                                if (string.IsNullOrEmpty(mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN))
                                {
                                    Log.Info("no printer defined, document not printed", LogModule.OrderEntry);
                                    break;
                                }

                                Process p = new Process
                                {
                                    StartInfo =
                                {
                                    CreateNoWindow = true,
                                    UseShellExecute = false,
                                    RedirectStandardOutput = true,
                                    RedirectStandardError = true,
                                    WorkingDirectory = MDirectories.GsPrint,
                                    FileName = MDirectories.GsPrint + "\\gsbatchprintc.exe"
                                }
                                };

                                batchArguments = "/N A4";

                                if (!string.IsNullOrEmpty(mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_ARGUMENTS))
                                {
                                    batchArguments = batchArguments + " " + mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_ARGUMENTS;
                                }

                                // Only P and L add an orientation switch; any other value leaves
                                // orientation to the tool.
                                if (!string.IsNullOrEmpty(mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_ORIENTATION) &&
                                    mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_ORIENTATION == "P")
                                {
                                    batchArguments += " /O 1";
                                }
                                else if (!string.IsNullOrEmpty(mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_ORIENTATION) &&
                                         mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_ORIENTATION == "L")
                                {
                                    batchArguments += " /O 2";
                                }

                                p.StartInfo.Arguments = $"{batchArguments} /F \"{tmpFilePath}\" /P \"{mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN}\"";

                                p.Start();
                                // stderr is read asynchronously while stdout is read to the end,
                                // so neither pipe can fill up and block the tool while the other
                                // is being awaited.
                                var errorTask = p.StandardError.ReadToEndAsync();
                                var output = p.StandardOutput.ReadToEnd();
                                var error = errorTask.Result;
                                // Waiting for exit ensures the tool is finished with the temp file
                                // before it is deleted below.
                                p.WaitForExit();
                                p.Close();

                                Log.Info("invoke: " + p.StartInfo.FileName + " " + p.StartInfo.Arguments + "\r\noutput: " + output + "\r\nerror: " + error, LogModule.OrderEntry);
                            }
                            else if (postscriptCommand.Arguments.Length > 0 && postscriptCommand.Arguments[0] == "A5")
                            {
                                if (string.IsNullOrEmpty(mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_A5))
                                {
                                    Log.Info("no printer defined, document not printed", LogModule.OrderEntry);
                                    break;
                                }

                                Process p = new Process
                                {
                                    StartInfo =
                                    {
                                        CreateNoWindow = true,
                                        UseShellExecute = false,
                                        RedirectStandardOutput = true,
                                        RedirectStandardError = true,
                                        WorkingDirectory = MDirectories.GsPrint,
                                        FileName = MDirectories.GsPrint + "\\gsbatchprintc.exe"
                                    }
                                };

                                // Same steps as the A4 branch, using the A5 printer, arguments and
                                // orientation settings.
                                batchArguments = "/N A5";

                                if (!string.IsNullOrEmpty(mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_A5_ARGUMENTS))
                                {
                                    batchArguments = batchArguments + " " + mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_A5_ARGUMENTS;
                                }

                                if (!string.IsNullOrEmpty(mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_A5_ORIENTATION) &&
                                    mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_A5_ORIENTATION == "P")
                                {
                                    batchArguments += " /O 1";
                                }
                                else if (!string.IsNullOrEmpty(mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_A5_ORIENTATION) &&
                                         mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_A5_ORIENTATION == "L")
                                {
                                    batchArguments += " /O 2";
                                }

                                p.StartInfo.Arguments = $"{batchArguments} /F \"{tmpFilePath}\" /P \"{mainCfg.ANFO_PRINTER_BEGLEITSCHREIBEN_A5}\"";

                                p.Start();
                                var errorTask = p.StandardError.ReadToEndAsync();
                                var output = p.StandardOutput.ReadToEnd();
                                var error = errorTask.Result;
                                p.WaitForExit();
                                p.Close();

                                Log.Info("invoke: " + p.StartInfo.FileName + " " + p.StartInfo.Arguments + "\r\noutput: " + output + "\r\nerror: " + error, LogModule.OrderEntry);
                            }


                            File.Delete(tmpFilePath);
                            break;
                        case OeCommandType.ListLabel:
                            Log.Debug("call LL.Print()", LogModule.OrderEntry);

                            // What gets printed depends on the runtime type: Data for a barcode
                            // command, JsonData for a label barcode command. Any other type prints
                            // nothing. Both branches use the barcode printer setting without
                            // checking that it is set.
                            if (command is OeBarcodeCommand)
                            {
                                var barcode = (OeBarcodeCommand)command;
                                ListLabelFactory.PrintJsonBarcode(mainCfg.ANFO_PRINTER_BARCODE, barcode.Data);
                            }
                            else if (command is OeListLabelBarcodeCommand)
                            {
                                var barcode = (OeListLabelBarcodeCommand)command;
                                ListLabelFactory.PrintJsonBarcode(mainCfg.ANFO_PRINTER_BARCODE, barcode.JsonData);
                            }

                            break;

                        default:
                            // An unknown command type throws here, and the catch below turns that
                            // into false.
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e.StackTrace);
                return false;
            }

            return true;

        }

        /// <summary>
        /// Both paths are made absolute first, which resolves '..'. The base gets exactly one
        /// trailing separator, so a sibling such as 'upload2' does not count as inside 'upload'.
        /// The comparison ignores case.
        /// </summary>
        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            var basePath = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
