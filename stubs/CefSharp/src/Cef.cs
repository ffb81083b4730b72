// Stand-in for CefSharp (the Chromium browser engine): global set-up. Nothing is started;
// the versions say that this is the stand-in.
using System.Collections.Generic;

namespace CefSharp
{
    public static class Cef
    {
        public const string StandInVersion = "stand-in";

        public static bool IsInitialized { get; private set; }

        public static CefSettings Settings { get; private set; }

        public static string ChromiumVersion => StandInVersion;
        public static string CefVersion => StandInVersion;
        public static string CefSharpVersion => StandInVersion;

        public static bool Initialize(CefSettings settings)
        {
            if (IsInitialized) return false;
            Settings = settings;
            IsInitialized = true;
            return true;
        }

        public static void EnableHighDPISupport()
        {
        }

        public static void Shutdown()
        {
            IsInitialized = false;
        }
    }

    public class CefSettings
    {
        public string BrowserSubprocessPath { get; set; }
        public string CachePath { get; set; }
        public string Locale { get; set; } = "en-US";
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
