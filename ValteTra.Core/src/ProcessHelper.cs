/*
 * Finds the other running processes that share the given process's name and session, leaving out
 * the process with the given Id.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static ValteTra.Core.Common.ApplicationParameter;

namespace ValteTra.Core
{
    public static class ProcessHelper
    {
        public static IEnumerable<Process> GetProcessListInSameSession(ProcessInfo processInfo)
        {
            Process[] processes = Process.GetProcessesByName(processInfo.ProcessName);

            // The filter runs lazily on enumeration, but the process list it filters is fetched
            // when the method is called.
            return processes.Where(x =>
                x.SessionId == processInfo.SessionId && x.Id != processInfo.Id);
        }
    }
}
