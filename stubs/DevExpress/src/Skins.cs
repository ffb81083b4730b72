// Stand-in for DevExpress WinForms (DevExpress.Skins, DevExpress.UserSkins): there is nothing to paint, so the skin
// calls only record what they are given.
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        private static bool _formSkinsEnabled, _mdiFormSkinsEnabled;
        private readonly List<Assembly> _skinAssemblies = new List<Assembly>();

        public static SkinManager Default { get; } = new SkinManager();

        public static void EnableFormSkins() => _formSkinsEnabled = true;
        public static void EnableMdiFormSkins() => _mdiFormSkinsEnabled = true;

        /// <summary>Records the assembly that holds skins.</summary>
        public void RegisterAssembly(Assembly assembly) => _skinAssemblies.Add(assembly);
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        private static bool _registered;
        public static void Register() => _registered = true;
    }
}
