/*
 * Works out once whether the entry method's reflected type derives directly from ServiceBase, and
 * caches the answer in a static nullable flag. If there is no entry assembly, the null chain makes
 * it false.
 */
using System;
using System.ServiceProcess;
using System.Reflection;

namespace Messenger.Service
{
    public class ExecutionContext
    {
        static Nullable<bool> _isService = null;
        public static bool IsService
        {
            get
            {
                if (_isService.HasValue)
                    return Convert.ToBoolean(_isService);

                _isService = Assembly.GetEntryAssembly()?.EntryPoint?.ReflectedType?.BaseType == typeof(System.ServiceProcess.ServiceBase);
                return Convert.ToBoolean(_isService);
            }
        }
    }
}
