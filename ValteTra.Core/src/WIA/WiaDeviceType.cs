/*
 * Embedded interop copy of the WIA device type enum, values 0 to 3, which ShowSelectDevice takes
 * as its filter.
 */
using System.Runtime.InteropServices;

namespace WIA
{
    [TypeIdentifier("94a0e92d-43c0-494e-ac29-fd45948a5221", "WIA.WiaDeviceType")]
    [Guid("E1FCB780-C848-4076-9637-7609156F47A2")]
    public enum WiaDeviceType
    {
        UnspecifiedDeviceType,
        ScannerDeviceType,
        CameraDeviceType,
        VideoDeviceType
    }
}
