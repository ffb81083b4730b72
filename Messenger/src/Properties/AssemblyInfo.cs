using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("ValteTra")]
[assembly: AssemblyProduct("ValteTra Messenger")]
[assembly: ComVisible(false)]

// The mutex and the named-pipe name of the running instance are built from this GUID (Program.InitMutexSettings,
// ApplicationParameter.ProcessInfo.GetNamedPipeSessionId<Main>), so it must stay fixed.
[assembly: Guid("cfe9a7ae-8ea9-40fe-8377-ae03e26ae5f3")]

[assembly: AssemblyVersion("1.7.0.0")]
[assembly: AssemblyFileVersion("1.7.0.0")]
[assembly: AssemblyInformationalVersion("1.7.0")]
