/*
 * Embedded COM interop view of a WIA item, exposing only Transfer, which returns the acquired data
 * as an object for the requested format ID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WIA
{
    [ComImport]
    [Guid("68F2BF12-A755-4E2B-9BCD-37A22587D078")]
    [TypeIdentifier]
    public interface IItem
    {
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Transfer([In] [MarshalAs(UnmanagedType.BStr)] string FormatID = "{00000000-0000-0000-0000-000000000000}");
    }
}
