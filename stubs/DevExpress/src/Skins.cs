// Stand-in for DevExpress WinForms (DevExpress.Skins, DevExpress.UserSkins): there is nothing to paint, so the skin
// calls only record what they are given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public static bool FormSkinsEnabled { get; private set; }
        public static bool MdiFormSkinsEnabled { get; private set; }

        public static void EnableFormSkins() => FormSkinsEnabled = true;
        public static void EnableMdiFormSkins() => MdiFormSkinsEnabled = true;

        /// <summary>Skin names registered so far, with the resource prefix each skin library names.</summary>
        public Dictionary<string, string> Skins { get; } = new Dictionary<string, string>();

        /// <summary>Records the skins the assembly describes: each public string[] SkinInfo* property holds {name, resource prefix}.</summary>
        public void RegisterAssembly(Assembly assembly)
        {
            foreach (var type in assembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
            {
                var infos = type.GetProperties().Where(p => p.Name.StartsWith("SkinInfo") && p.PropertyType == typeof(string[])).ToList();
                if (infos.Count == 0) continue;
                var instance = Activator.CreateInstance(type);
                foreach (var info in infos)
                {
                    var skin = (string[])info.GetValue(instance);
                    if (skin != null && skin.Length > 0) Skins[skin[0]] = skin.Length > 1 ? skin[1] : "";
                }
            }
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static bool Registered { get; private set; }
        public static void Register() => Registered = true;
    }
}
