/*
 * Holds one configuration value. Clone's shallow copy is independent because every field is a long
 * or an immutable string.
 */
using System;

namespace ValteTra.Core.Configuration
{
    public class ConfigurationItem:ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }

        public long ConfigId;
        public string Name;
        public string Value;
        public string Datatype;
        public string Workstation;
    }
}
