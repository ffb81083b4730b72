using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace ValteTra.RawPrint
{
    /// <summary>
    /// Outcome of a raw print job. ErrorCode is the Win32 error (Windows) or the exit code of lpr
    /// (elsewhere); 0 on success.
    /// </summary>
    public class RawPrintResult
    {
        public bool Success { get; set; }
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// Sends a file unchanged (ZPL/EPL label data) to a printer queue, bypassing the printer
    /// driver: through the spooler's RAW datatype on Windows, through "lpr -l" (CUPS/BSD lpr) on
    /// other systems.
    /// </summary>
    public static class RawPrintHelper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DocInfo
        {
            public string DocName;
            public string OutputFile;
            public string DataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string printerName, out IntPtr printer, IntPtr defaults);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr printer);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int StartDocPrinter(IntPtr printer, int level, [In] DocInfo docInfo);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr printer, byte[] bytes, int count, out int written);

        public static RawPrintResult SendFileToPrinter(string printerName, string fileName)
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT
                ? SendBytesToSpooler(printerName, Path.GetFileName(fileName), File.ReadAllBytes(fileName))
                : SendFileToLpr(printerName, fileName);
        }

        private static RawPrintResult SendBytesToSpooler(string printerName, string docName, byte[] bytes)
        {
            if (!OpenPrinter(printerName, out IntPtr printer, IntPtr.Zero))
                return LastError();
            try
            {
                if (StartDocPrinter(printer, 1, new DocInfo { DocName = docName, DataType = "RAW" }) == 0)
                    return LastError();
                try
                {
                    if (!StartPagePrinter(printer))
                        return LastError();
                    RawPrintResult result = WritePrinter(printer, bytes, bytes.Length, out int written) && written == bytes.Length
                        ? new RawPrintResult { Success = true }
                        : LastError();
                    EndPagePrinter(printer);
                    return result;
                }
                finally
                {
                    EndDocPrinter(printer);
                }
            }
            finally
            {
                ClosePrinter(printer);
            }
        }

        private static RawPrintResult LastError()
        {
            return new RawPrintResult { Success = false, ErrorCode = Marshal.GetLastWin32Error() };
        }

        private static RawPrintResult SendFileToLpr(string printerName, string fileName)
        {
            var startInfo = new ProcessStartInfo("lpr")
            {
                Arguments = (string.IsNullOrEmpty(printerName) ? "" : "-P \"" + printerName.Replace("\"", "") + "\" ") + "-l \"" + fileName + "\"",
                UseShellExecute = false,
                CreateNoWindow = true
            };

            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                    return new RawPrintResult { Success = process.ExitCode == 0, ErrorCode = process.ExitCode };
                }
            }
            catch (Win32Exception e)
            {
                // lpr is not installed (or not executable)
                return new RawPrintResult { Success = false, ErrorCode = e.NativeErrorCode };
            }
        }
    }
}
