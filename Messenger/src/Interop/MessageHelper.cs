using System;
using System.Runtime.InteropServices;

namespace ValteTra.Core.Interop
{
    /// <summary>
    /// Window messages of the Windows API. Where user32 is missing (Linux/Mono) the calls do
    /// nothing; the running instance then comes to the front through the pipe message.
    /// </summary>
    public static class MessageHelper
    {
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool NativeSetForegroundWindow(IntPtr hWnd);

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || hWnd == IntPtr.Zero)
            {
                return false;
            }

            try
            {
                return NativeSetForegroundWindow(hWnd);
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
