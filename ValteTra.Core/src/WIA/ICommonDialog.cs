/*
 * Embedded COM interop view of the WIA common dialog, exposing only device selection, which is
 * dispatched by DispId 3 and returns the chosen device.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WIA
{
    [ComImport]
    [Guid("B4760F13-D9F3-4DF8-94B5-D225F86EE9A1")]
    [TypeIdentifier]
    public interface ICommonDialog
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Device ShowSelectDevice([In] WiaDeviceType DeviceType = WiaDeviceType.UnspecifiedDeviceType, [In] bool AlwaysSelectDevice = false, [In] bool CancelError = false);
    }
}
