using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Messenger.Service")]
[assembly: AssemblyProduct("ValteTra Messenger")]
[assembly: ComVisible(false)]

// The single-instance mutex is named after this GUID (Program.Main), and the GUI reads it from
// Messenger.Service.exe to see whether the service runs (CheckMessengerConsoleStatus), so it must stay fixed.
[assembly: Guid("e9c00f3e-8446-413d-9106-8d4334b4218c")]

[assembly: AssemblyVersion("1.7.0.0")]
[assembly: AssemblyFileVersion("1.7.0.0")]
[assembly: AssemblyInformationalVersion("1.7.0")]
