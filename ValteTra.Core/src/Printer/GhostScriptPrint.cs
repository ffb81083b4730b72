/*
 * Prints a PDF by running an external batch print tool from the GsPrint directory with page
 * format, orientation, file and printer options, then logs the command line together with the
 * tool's output. PrintArguments carries the choices, and the two helpers turn its enums into
 * options.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using ValteTra.Core.Common;
using ValteTra.Core.Logging;
using log4net;

namespace ValteTra.Core.Printer
{
    public class GhostScriptPrint
    {

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public class PrintArguments
        {
            public string FileName = "";
            public string Printer = "";
            public string AdditionalPrinterArguments = "";
            public PageOrientation PageOrientation;
            public PageFormat PageFormat;
        }

        public enum PageFormat
        {
            A4, A5
        }

        public enum PageOrientation
        {
            Landscape, Portrait
        }

        /// <summary>
        /// Blocks until the tool exits. Standard error is read asynchronously while standard output
        /// is read to the end, so a process that fills one pipe while the other is being read
        /// cannot stall.
        /// </summary>
        public static void PrintPdf(PrintArguments printArguments)
        {
            Process proc = new Process();
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.WorkingDirectory = MDirectories.GsPrint;
            proc.StartInfo.FileName = MDirectories.GsPrint + "\\gsbatchprintc.exe";

            var optionPageFormat = GetOptionPageFormat(printArguments);
            var optionPageOrientation = GetOptionPageOrientation(printArguments);
            var optionPrinterArguments = printArguments.AdditionalPrinterArguments;

            // Quotes are removed from the file and printer names before they are wrapped in
            // quotes, and AdditionalPrinterArguments goes first, unchanged. A5 landscape with file
            // C:\a.pdf, printer P and no extra arguments gives " /N A5 /O 2 /F "C:\a.pdf" /P "P"".
            proc.StartInfo.Arguments = optionPrinterArguments + " " + optionPageFormat + " " + optionPageOrientation + " /F \"" + printArguments.FileName?.Replace("\"", "") + "\" /P \"" + printArguments.Printer?.Replace("\"", "") + "\"";

            proc.Start();
            var errorTask = proc.StandardError.ReadToEndAsync();
            string output = proc.StandardOutput.ReadToEnd();
            string error = errorTask.Result;
            proc.WaitForExit();
            proc.Close();
            Log.Info("invoke: " + proc.StartInfo.FileName + " " + proc.StartInfo.Arguments + "\r\noutput: " + output + "\r\nerror: " + error, LogModule.OrderEntry);
        }

        /// <summary>
        /// Any value other than A5 maps to A4.
        /// </summary>
        private static string GetOptionPageFormat(PrintArguments arguments)
        {

            switch (arguments.PageFormat)
            {
                case PageFormat.A5:
                    return "/N A5";
                default:
                    return "/N A4";
            }
        }

        /// <summary>
        /// Landscape gives "/O 2"; Portrait and any other value give "/O 1".
        /// </summary>
        private static string GetOptionPageOrientation(PrintArguments arguments)
        {
            switch (arguments.PageOrientation)
            {
                case PageOrientation.Landscape:
                    return "/O 2";
                default:
                    return "/O 1";
            }
        }

    }
}
