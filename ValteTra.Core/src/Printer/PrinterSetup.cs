/*
 * Wraps Windows printer tasks: reading the default printer and the installed printer names,
 * setting the default through the spooler library, and renaming a printer through the printer UI
 * entry point run by rundll32.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ValteTra.Core.Printer
{
    public  static class PrinterSetup
    {
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string name);

        /// <summary>
        /// A new PrintDocument starts with the default printer's settings, so its printer name is
        /// the current default.
        /// </summary>
        public static string GetDefaultPrinter()
        {
            PrintDocument prndoc = new PrintDocument();
            return prndoc.PrinterSettings.PrinterName;
        }

        public static string[] GetInstalledPrinters()
        {
            var resultPrinter = new List<string>();

            foreach (var printer in PrinterSettings.InstalledPrinters)
            {
                resultPrinter.Add(printer.ToString());
            }

            return resultPrinter.ToArray();
        }

        public static bool RenamePrinter(string currentName, string newName)
        {
            try
            {
                Process proc = new Process();
                // Quotes are stripped from both names before they are quoted. The method waits for
                // the process to exit but does not check its result, so true only means the
                // process ran; an error when starting it is written to the console and yields
                // false.
                proc.StartInfo.Arguments = $"printui.dll,PrintUIEntry /Xs /n \"{currentName?.Replace("\"", "")}\" Printername \"{newName?.Replace("\"", "")}\"";
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.FileName = "rundll32.exe";
                proc.StartInfo.UseShellExecute = true;

                proc.Start();
                proc.WaitForExit();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
            return false;
        }
    }

}
