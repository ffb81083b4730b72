using System.Linq;
using System.Reflection;

namespace ValteTra.Core.Common
{
    public static class Information
    {
        public static string GetEntryAssemblyVersion()
        {
            return Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        public static string GetCallingAssemblyVersion()
        {
            return Assembly.GetCallingAssembly().GetName().Version.ToString();
        }

        public static string GetCallingAssemblyInformationalVersion()
        {
            return Assembly.GetCallingAssembly().GetCustomAttributes<AssemblyInformationalVersionAttribute>().FirstOrDefault()?.InformationalVersion ?? " (no informational version)";
        }
        public static string GetVersion<T>()
        {
            return GetAssembly<T>().GetName().Version.ToString();
        }

        public static string GetInformationalVersion()
        {
            var attribute = (AssemblyInformationalVersionAttribute)Assembly.GetExecutingAssembly()
                .GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false).FirstOrDefault();

            return attribute != null ? attribute.InformationalVersion : "";
        }

        public static string GetInformationalVersion<T>()
        {
            var attribute = (AssemblyInformationalVersionAttribute)GetAssembly<T>()
                .GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), true).FirstOrDefault();

            return attribute != null ? attribute.InformationalVersion : "";
        }

        public static string GetInformationalVersionOrDefault<T>()
        {
            var informationalVersion = GetInformationalVersion<T>();

            return informationalVersion != ""
                ? informationalVersion
                : (GetVersion<T>() + " (no informational version)");
        }

        public static Assembly GetAssembly<T>()
        {
            return Assembly.GetAssembly(typeof(T));
        }
    }
}
