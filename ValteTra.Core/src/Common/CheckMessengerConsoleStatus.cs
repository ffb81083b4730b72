/*
 * Reports whether a messenger console seems to be running by trying to take a named global mutex
 * for each of two ids. The first id is read only once, from the GuidAttribute of
 * Messenger.Service.exe in the startup path.
 */
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ValteTra.Core.Common
{
    public static class CheckMessengerConsoleStatus
    {
        private static readonly System.Lazy<string> MessengerServiceGuid = new System.Lazy<string>(() =>
        {
            return Assembly
                .LoadFrom(Path.Combine(StartupPathFromRegistry.ExecutablePath, "Messenger.Service.exe"))
                .GetCustomAttribute<GuidAttribute>().Value ?? "";
        });
        public static bool CheckIfMessengerConsoleIsRunning()
        {
            var ids = new[] { MessengerServiceGuid.Value, "0b0fe300-ff94-4c1f-9a40-0e7305c84962" };
            var result = false;
            foreach (var id in ids)
            {
                try
                {
                    using (new ApplicationParameter.Shared.SingleGlobalMutexInstance(id))
                    {
                        // no-op
                    }
                }
                catch
                {
                    // Any exception while creating or releasing the mutex for an id counts as
                    // running, and the loop still tries the remaining id.
                    result = true;
                }
            }

            return result;
        }
    }
}
