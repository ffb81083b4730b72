using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using WIA;

namespace ValteTra.Core.Scanning
{
    /// <summary>
    /// Scans through the WIA automation library. Device ids are handed to the page with '#' for
    /// '\' (the page's script hands them back that way; the caller turns them back).
    /// </summary>
    public static class WiaScanner
    {
        private const string FormatBmp = "{B96B3CAB-0728-11D3-9D7B-0000F81EF32E}";
        /// <summary>WIA_ERROR_PAPER_EMPTY: the feeder has no more sheets.</summary>
        private const int WiaErrorPaperEmpty = unchecked((int)0x80210003);

        /// <summary>
        /// The installed scanners as a list of { Id, Name }.
        /// </summary>
        public static object GetDevicesAsObject()
        {
            return new DeviceManager().DeviceInfos.Cast<DeviceInfo>()
                .Where(info => info.Type == (int)WiaDeviceType.ScannerDeviceType)
                .Select(info => new { Id = info.DeviceID.Replace(@"\", "#"), Name = PropertyValue(info.Properties, "Name")?.ToString() ?? info.DeviceID })
                .ToList();
        }

        /// <summary>
        /// Scans one page from the flatbed, or every page in the feeder when the device is set to
        /// feed documents.
        /// </summary>
        public static IEnumerable<Image> Scan(string deviceId)
        {
            DeviceInfo info = new DeviceManager().DeviceInfos.Cast<DeviceInfo>().FirstOrDefault(x => x.DeviceID == deviceId)
                              ?? throw new ArgumentException("WIA scanner not found: " + deviceId);
            Device device = info.Connect();
            bool feeder = (Convert.ToUInt32(PropertyValue(device.Properties, (int)WiaProperties.WiaDpsDocumentHandlingSelect) ?? 0u)
                           & WiaDpsDocumentHandlingSelect.Feeder) != 0;

            var images = new List<Image>();
            do
            {
                ImageFile file;
                try
                {
                    file = (ImageFile)device.Items[1].Transfer(FormatBmp);
                }
                catch (COMException e) when (feeder && images.Count > 0 && e.ErrorCode == WiaErrorPaperEmpty)
                {
                    break;
                }

                using (var stream = new MemoryStream((byte[])file.FileData.BinaryData))
                using (var image = Image.FromStream(stream))
                {
                    // a copy that does not need the stream
                    images.Add(new Bitmap(image));
                }
            } while (feeder && (Convert.ToUInt32(PropertyValue(device.Properties, (int)WiaProperties.WiaDpsDocumentHandlingStatus) ?? 0u)
                                & WiaDpsDocumentHandlingSelectStatus.FeedReady) != 0);

            return images;
        }

        private static object PropertyValue(Properties properties, object key)
        {
            return properties.Exists(ref key) ? properties[key].Value : null;
        }
    }
}
