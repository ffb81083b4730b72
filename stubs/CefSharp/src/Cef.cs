// Stand-in for CefSharp (the Chromium browser engine): global set-up. Nothing is started;
// the versions say that this is the stand-in.
using System.Collections.Generic;

namespace CefSharp
{
    public static class Cef
    {
        private const string StandInVersion = "stand-in";
        private static bool _initialized;

        public static string ChromiumVersion => StandInVersion;
        public static string CefVersion => StandInVersion;
        public static string CefSharpVersion => StandInVersion;

        public static bool Initialize(CefSettings settings)
        {
            if (_initialized) return false;
            _initialized = true;
            return true;
        }

        public static void EnableHighDPISupport()
        {
        }
    }

    public class CefSettings
    {
        public string BrowserSubprocessPath { get; set; }
        public CommandLineArgDictionary CefCommandLineArgs { get; } = new CommandLineArgDictionary();
    }

    /// <summary>Command-line switches: a switch added without a value maps to "1".</summary>
    public class CommandLineArgDictionary : Dictionary<string, string>
    {
        public void Add(string name)
        {
            this[name] = "1";
        }
    }

    public static class CefSharpSettings
    {
        public static bool WcfEnabled { get; set; }
    }
}
