/*
 * Lets binary deserialization resolve two types written under the Messenger namespace by rewriting
 * their type and assembly names to ValteTra.Core. Every other name is resolved unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace ValteTra.Core.Compatibility
{
    public class MessengerCompatibilityBinarySerializationBinder : SerializationBinder
    {
        public enum Mode
        {
            Serialize,
            Deserialize,
        }
        public Mode CurrentMode { get; private set; }

        public MessengerCompatibilityBinarySerializationBinder(Mode mode)
        {
            CurrentMode = mode;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            switch (typeName)
            {
                case "Messenger.FileTypes.FileList":
                    typeName = typeName.Replace("Messenger.FileTypes.FileList", "ValteTra.Core.FileTypes.FileList");
                    // Replace rewrites every occurrence in the assembly string, e.g. "ValteTra,
                    // Culture=neutral, PublicKeyToken=null" becomes "ValteTra.Core,
                    // Culture=neutral, PublicKeyToken=null".
                    assemblyName = assemblyName.Replace("ValteTra", "ValteTra.Core");
                    break;

                case "Messenger.Storages.ExternalUsers":
                    typeName = typeName.Replace("Messenger.Storages.ExternalUsers", "ValteTra.Core.Storages.ExternalUsers");
                    assemblyName = assemblyName.Replace("ValteTra", "ValteTra.Core");
                    break;
            }

            // Type.GetType returns null rather than throwing when this name cannot be resolved.
            return Type.GetType(typeName + ", " + assemblyName);
        }
    }
}
