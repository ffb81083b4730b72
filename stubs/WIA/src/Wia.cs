// Stand-in for the Windows Image Acquisition automation library (WIA 2.0, a COM library): the
// device manager finds no scanner on this system, so no device can be connected. The types
// that ValteTra.Core declares itself (ICommonDialog, IItem, WiaDeviceType) are not repeated here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WIA
{
    public class Property
    {
        internal Property(int propertyId, string name, object value)
        {
            PropertyID = propertyId;
            Name = name;
            Value = value;
        }

        internal int PropertyID { get; }
        internal string Name { get; }
        public object Value { get; set; }
    }

    /// <summary>Properties by 1-based index, id or name.</summary>
    public class Properties
    {
        private readonly List<Property> _items = new List<Property>();

        public Property this[object index] => Find(index) ?? throw new ArgumentException("No such property: " + index);

        public bool Exists(ref object index) => Find(index) != null;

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
        internal Vector(byte[] binaryData)
        {
            BinaryData = binaryData;
        }

        public object BinaryData { get; }
    }

    public class ImageFile
    {
        internal ImageFile(byte[] data)
        {
            FileData = new Vector(data);
        }

        public Vector FileData { get; }
    }

    public class Item
    {
        public object Transfer(string formatId = "{00000000-0000-0000-0000-000000000000}")
        {
            throw new InvalidOperationException("No scanner: this WIA library is a stand-in and has no devices.");
        }
    }

    /// <summary>Items by 1-based index.</summary>
    public class Items
    {
        private readonly List<Item> _items = new List<Item>();

        public Item this[int index] => _items[index - 1];
    }

    public interface Device
    {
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

    /// <summary>The device infos; there are none here.</summary>
    public class DeviceInfos : IEnumerable
    {
        private readonly List<DeviceInfo> _items = new List<DeviceInfo>();

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class DeviceManager
    {
        public DeviceInfos DeviceInfos { get; } = new DeviceInfos();
    }
}
