// Stand-in for the Windows Image Acquisition automation library (WIA 2.0, a COM library): the
// device manager finds no scanner on this system, so no device can be connected. The types
// that 007 declares itself (ICommonDialog, IItem, WiaDeviceType) are not repeated here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WIA
{
    public class Property
    {
        public Property(int propertyId, string name, object value)
        {
            PropertyID = propertyId;
            Name = name;
            Value = value;
        }

        public int PropertyID { get; }
        public string Name { get; }
        public object Value { get; set; }
    }

    /// <summary>Properties by 1-based index, id or name.</summary>
    public class Properties : IEnumerable
    {
        private readonly List<Property> _items = new List<Property>();

        public int Count => _items.Count;

        public Property this[object index] => Find(index) ?? throw new ArgumentException("No such property: " + index);

        public Property get_Item(ref object index) => this[index];

        public bool Exists(ref object index) => Find(index) != null;

        public IEnumerator GetEnumerator() => _items.GetEnumerator();

        private Property Find(object index)
        {
            switch (index)
            {
                case string name: return _items.FirstOrDefault(x => x.Name == name);
                case int id when id >= 1 && id <= _items.Count && _items.All(x => x.PropertyID != id): return _items[id - 1];
                default:
                    var key = Convert.ToInt32(index);
                    return _items.FirstOrDefault(x => x.PropertyID == key);
            }
        }
    }

    public class Vector
    {
        public Vector(byte[] binaryData)
        {
            BinaryData = binaryData;
        }

        public object BinaryData { get; }
    }

    public class ImageFile
    {
        public ImageFile(string formatId, byte[] data)
        {
            FormatID = formatId;
            FileData = new Vector(data);
        }

        public string FormatID { get; }
        public Vector FileData { get; }

        public void SaveFile(string filename) => System.IO.File.WriteAllBytes(filename, (byte[])FileData.BinaryData);
    }

    public class Item
    {
        public string ItemID { get; set; }
        public Properties Properties { get; } = new Properties();
        public Items Items { get; } = new Items();

        public object Transfer(string formatId = "{00000000-0000-0000-0000-000000000000}")
        {
            throw new InvalidOperationException("No scanner: this WIA library is a stand-in and has no devices.");
        }
    }

    /// <summary>Items by 1-based index.</summary>
    public class Items : IEnumerable
    {
        private readonly List<Item> _items = new List<Item>();

        public int Count => _items.Count;
        public Item this[int index] => _items[index - 1];
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public interface Device
    {
        string DeviceID { get; }
        int Type { get; }
        Properties Properties { get; }
        Items Items { get; }
    }

    public class DeviceInfo
    {
        public string DeviceID { get; set; }
        public int Type { get; set; }
        public Properties Properties { get; } = new Properties();

        public Device Connect()
        {
            throw new InvalidOperationException("Device " + DeviceID + " not found: this WIA library is a stand-in and has no devices.");
        }
    }

    /// <summary>Device infos by 1-based index.</summary>
    public class DeviceInfos : IEnumerable
    {
        private readonly List<DeviceInfo> _items = new List<DeviceInfo>();

        public int Count => _items.Count;
        public DeviceInfo this[object index] => _items[Convert.ToInt32(index) - 1];
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class DeviceManager
    {
        public DeviceInfos DeviceInfos { get; } = new DeviceInfos();
    }
}
