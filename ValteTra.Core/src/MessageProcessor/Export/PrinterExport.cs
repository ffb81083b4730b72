/*
 * Prints each attachment of a message. Every attachment is Base64-decoded into a temp file named
 * from the current ticks, and its own extension picks the route: PDFs go to the batch print
 * executable in the GsPrint directory with size, orientation, tray and printer arguments,
 * ".barcode" files go raw to the printer, and others are not printed. Every branch deletes the
 * temp file, and Success is returned whenever the method returns.
 */
using System.Diagnostics;
using System.IO;
using ValteTra.Core.Common;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using ValteTra.Core.Processing;
using ValteTra.RawPrint;

namespace ValteTra.Core.MessageProcessor.Export
{
    public class PrinterExport : AExport
    {
        public override string GetMessageProcessorExportWay() => EnumMessageProcessorExportModule.Printer.ToString();

        public override EnumExportReturnStatus Execute(DlLizenz lizenz, DlAppConfig configuration, BaseInOutboundItem outboundItem, IFileList filelist, TmpExportQueArgument tmpExportQueArgument)
        {
            // Without attachments there is nothing to print, and the message still counts as
            // exported.
            if (filelist.Attachments.Count <= 0)
            {
                return EnumExportReturnStatus.Success;
            }

            foreach (System.Collections.DictionaryEntry att in filelist.Attachments)
            {
                // The temp file always ends in .pdf, even for .barcode attachments, because the
                // route depends on the attachment key and not on this name.
                string pdfFile = MDirectories.Tmp + "\\postscript_" + System.DateTime.Now.Ticks + ".pdf";
                string pdfFileName = att.Key.ToString();
                string pdfContent = att.Value.ToString();
                Base64.Decoder(pdfFile, pdfContent);

                // The extension is lower-cased, so "scan.PDF" also takes the PDF route.
                string extension = Path.GetExtension(pdfFileName).ToLowerInvariant();

                string arguments;
                switch (extension)
                {
                    case ".pdf":
                        // Only "A5" selects A5, and any other value including null gives A4.
                        // Likewise only "L" gives /O 2 (landscape arguments), so A5 landscape
                        // yields "/N A5 /O 2".
                        switch (outboundItem.PrinterFormat)
                        {
                            case "A5":
                                arguments = "/N A5";
                                break;

                            default:
                                arguments = "/N A4";
                                break;
                        }

                        switch (outboundItem.PrinterOrientation)
                        {
                            case "L":
                                arguments = arguments + " /O 2";
                                break;

                            default:
                                arguments = arguments + " /O 1";
                                break;
                        }

                        Process process = new Process();
                        process.StartInfo.CreateNoWindow = true;
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.RedirectStandardOutput = true;
                        process.StartInfo.RedirectStandardError = true;
                        process.StartInfo.WorkingDirectory = MDirectories.GsPrint;
                        process.StartInfo.FileName = MDirectories.GsPrint + "\\gsbatchprintc.exe";

                        if (!string.IsNullOrEmpty(outboundItem.PrinterPaperSource))
                        {
                            // Quotes are removed from the tray and printer names so they cannot
                            // end the quoted arguments early. A full line looks like /N A4 /O 1 /I
                            // "Tray 2" /F "<temp>.pdf" /P "Printer1".
                            arguments = string.Format("{1} /I \"{0}\"", outboundItem.PrinterPaperSource.Replace("\"", string.Empty), arguments);
                        }

                        process.StartInfo.Arguments = string.Format("{2} /F \"{0}\" /P \"{1}\"", pdfFile, (outboundItem.Printer ?? string.Empty).Replace("\"", string.Empty), arguments);

                        process.Start();
                        // Standard error is read asynchronously while standard output is read
                        // synchronously, so a full pipe on either side cannot block the child
                        // before WaitForExit.
                        var errTask = process.StandardError.ReadToEndAsync();
                        string output = process.StandardOutput.ReadToEnd();
                        string outputErr = errTask.Result;
                        process.WaitForExit();
                        process.Close();
                        // The tool's output is only logged, and the result stays Success whatever
                        // it reported.
                        LogSingleton.Instance.Info("invoke: " + process.StartInfo.FileName + " " + process.StartInfo.Arguments + "\r\noutput: " + output + "\r\nerror: " + outputErr, LogModule.MsgProc);

                        File.Delete(pdfFile);
                        break;

                    case ".barcode":
                        RawPrintHelper.SendFileToPrinter(outboundItem.Printer, pdfFile); // direct way from ZPL to printer
                        File.Delete(pdfFile);
                        break;

                    default:
                        // Other attachment types are decoded and then discarded without printing.
                        File.Delete(pdfFile);
                        break;
                }
            }

            return EnumExportReturnStatus.Success;
        }
    }
}
