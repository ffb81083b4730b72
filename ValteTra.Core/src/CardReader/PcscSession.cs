using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Fenronix.CardReader
{
    /// <summary>
    /// A PC/SC context and card connection: winscard.dll on Windows, pcsc-lite elsewhere (where
    /// DWORD and LONG are as wide as a pointer).
    /// </summary>
    internal sealed class PcscSession : IDisposable
    {
        private const int ScopeSystem = 2;
        private const int ShareShared = 2;
        private const int ProtocolT0 = 1;
        private const int ProtocolT1 = 2;
        private const int LeaveCard = 0;

        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        private IntPtr _context;
        private IntPtr _card;
        private int _protocol;

        public PcscSession()
        {
            Check(IsWindows
                ? Win.SCardEstablishContext(ScopeSystem, IntPtr.Zero, IntPtr.Zero, out _context)
                : (long)Unix.SCardEstablishContext((IntPtr)ScopeSystem, IntPtr.Zero, IntPtr.Zero, out _context), "establish context");
        }

        public IEnumerable<string> ListReaders()
        {
            var buffer = new byte[4096];
            long rc;
            int length;
            if (IsWindows)
            {
                int len = buffer.Length;
                rc = Win.SCardListReaders(_context, null, buffer, ref len);
                length = len;
            }
            else
            {
                IntPtr len = (IntPtr)buffer.Length;
                rc = (long)Unix.SCardListReaders(_context, null, buffer, ref len);
                length = (int)len;
            }
            Check(rc, "list readers");

            // a list of zero-terminated names, ended by an empty name
            return Encoding.UTF8.GetString(buffer, 0, length).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void Connect(string reader)
        {
            if (IsWindows)
            {
                Check(Win.SCardConnect(_context, reader, ShareShared, ProtocolT0 | ProtocolT1, out _card, out _protocol), "connect to card");
            }
            else
            {
                Check((long)Unix.SCardConnect(_context, reader, (IntPtr)ShareShared, (IntPtr)(ProtocolT0 | ProtocolT1), out _card, out IntPtr protocol), "connect to card");
                _protocol = (int)protocol;
            }
        }

        /// <summary>Sends one APDU and returns the response including its status word.</summary>
        public byte[] Transmit(byte[] command)
        {
            var response = new byte[258];
            int length;
            if (IsWindows)
            {
                var pci = new Win.IoRequest { Protocol = _protocol, Length = Marshal.SizeOf(typeof(Win.IoRequest)) };
                int len = response.Length;
                Check(Win.SCardTransmit(_card, ref pci, command, command.Length, IntPtr.Zero, response, ref len), "transmit");
                length = len;
            }
            else
            {
                var pci = new Unix.IoRequest { Protocol = (IntPtr)_protocol, Length = (IntPtr)Marshal.SizeOf(typeof(Unix.IoRequest)) };
                IntPtr len = (IntPtr)response.Length;
                Check((long)Unix.SCardTransmit(_card, ref pci, command, (IntPtr)command.Length, IntPtr.Zero, response, ref len), "transmit");
                length = (int)len;
            }

            var result = new byte[length];
            Array.Copy(response, result, length);
            return result;
        }

        public void Dispose()
        {
            if (_card != IntPtr.Zero)
            {
                if (IsWindows) Win.SCardDisconnect(_card, LeaveCard); else Unix.SCardDisconnect(_card, (IntPtr)LeaveCard);
                _card = IntPtr.Zero;
            }
            if (_context != IntPtr.Zero)
            {
                if (IsWindows) Win.SCardReleaseContext(_context); else Unix.SCardReleaseContext(_context);
                _context = IntPtr.Zero;
            }
        }

        private static void Check(long rc, string step)
        {
            if (rc != 0)
                throw new InvalidOperationException($"card reader: {step} failed (PC/SC error 0x{(uint)rc:X8})");
        }

        private static class Win
        {
            [StructLayout(LayoutKind.Sequential)]
            public struct IoRequest { public int Protocol; public int Length; }

            [DllImport("winscard.dll")]
            public static extern int SCardEstablishContext(int scope, IntPtr reserved1, IntPtr reserved2, out IntPtr context);
            [DllImport("winscard.dll", EntryPoint = "SCardListReadersA", CharSet = CharSet.Ansi)]
            public static extern int SCardListReaders(IntPtr context, string groups, byte[] readers, ref int length);
            [DllImport("winscard.dll", EntryPoint = "SCardConnectA", CharSet = CharSet.Ansi)]
            public static extern int SCardConnect(IntPtr context, string reader, int shareMode, int protocols, out IntPtr card, out int activeProtocol);
            [DllImport("winscard.dll")]
            public static extern int SCardTransmit(IntPtr card, ref IoRequest sendPci, byte[] send, int sendLength, IntPtr recvPci, byte[] recv, ref int recvLength);
            [DllImport("winscard.dll")]
            public static extern int SCardDisconnect(IntPtr card, int disposition);
            [DllImport("winscard.dll")]
            public static extern int SCardReleaseContext(IntPtr context);
        }

        private static class Unix
        {
            private const string Lib = "libpcsclite.so.1";

            [StructLayout(LayoutKind.Sequential)]
            public struct IoRequest { public IntPtr Protocol; public IntPtr Length; }

            [DllImport(Lib)]
            public static extern IntPtr SCardEstablishContext(IntPtr scope, IntPtr reserved1, IntPtr reserved2, out IntPtr context);
            [DllImport(Lib, CharSet = CharSet.Ansi)]
            public static extern IntPtr SCardListReaders(IntPtr context, string groups, byte[] readers, ref IntPtr length);
            [DllImport(Lib, CharSet = CharSet.Ansi)]
            public static extern IntPtr SCardConnect(IntPtr context, string reader, IntPtr shareMode, IntPtr protocols, out IntPtr card, out IntPtr activeProtocol);
            [DllImport(Lib)]
            public static extern IntPtr SCardTransmit(IntPtr card, ref IoRequest sendPci, byte[] send, IntPtr sendLength, IntPtr recvPci, byte[] recv, ref IntPtr recvLength);
            [DllImport(Lib)]
            public static extern IntPtr SCardDisconnect(IntPtr card, IntPtr disposition);
            [DllImport(Lib)]
            public static extern IntPtr SCardReleaseContext(IntPtr context);
        }
    }
}
