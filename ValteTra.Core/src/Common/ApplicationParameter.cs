/*
 * Holds the process-wide startup settings as one lazily created instance: the command-line
 * switches, the workstation id, the database connection string and the process details. The
 * constructor registers each switch in an ArgParamDictionary under its short and long names.
 * ParseApplicationParameter then matches each argument to a switch and runs that switch's setter,
 * which changes the properties. The nested Shared class turns an assembly GUID or an id into a
 * named, world-accessible mutex for single-instance checks. It also reports Windows service
 * status. SetupDatabaseConnection and SetupServiceEndpointManager push settings into the data
 * layer and the static ServicePointManager.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using ValteTra.Core.BusinessLayer;
using Microsoft.Win32;

namespace ValteTra.Core.Common
{
    public class ApplicationParameter
    {
        #region private members

        /// <summary>
        /// Backing field for Instance; it stays null until the first access.
        /// </summary>
        private static ApplicationParameter _instance;

        #endregion

        #region public members

        /// <summary>
        /// Reads true when the process runs without an interactive desktop, as it does under the
        /// service control manager.
        /// </summary>
        public bool IsService { get; } = !Environment.UserInteractive;
        /// <summary>
        /// Default database path: the directory from StartupPathFromRegistry, with environment
        /// variables expanded, joined with dlm.db3. SetupDatabaseConnection replaces it.
        /// </summary>
        public string ConnectionString { get; private set; } = $"data source={System.IO.Path.Combine(EvaluateConnectionString(StartupPathFromRegistry.GetExecutingDirectoryName()), "dlm.db3")}";
        public const string WorkstationMaster = "MASTER";
        /// <summary>
        /// Stays MASTER unless -c or --workstation is given, so IsMaster is true by default.
        /// </summary>
        public string WorkstationId { get; private set; } = WorkstationMaster;
        public bool Debug { get; private set; } = false;
        public bool RunOnce { get; private set; } = false;
        public bool Minimized { get; private set; } = false;
        public bool Autostart { get; private set; } = false;
        public bool ShowErrorInProtokoll { get; } = false;
        public bool TerminalServerMode { get; private set; }

        public string Argument = "";
        public string InformationalVersion { get; private set; }
        public string Version { get; private set; }
        public string OrderEntryTriggerFile = "";

        public ProcessInfo ProcessInformation { get; }

        public bool DoConsoleCheck { get; private set; } = true;
        public bool DoUpdateCheck { get; private set; } = true;

        public bool IsMaster
        {
            // Compares case-insensitively, so "master" also counts; the workstation setter
            // upper-cases its value anyway.
            get { return string.Equals(WorkstationId, WorkstationMaster, StringComparison.InvariantCultureIgnoreCase); }
        }

        /// <summary>
        /// Filled in the constructor; both the short and the long name of a switch point to the
        /// same ArgParam.
        /// </summary>
        private readonly ArgParamDictionary _argParamDictionary = new ArgParamDictionary();

        #region Shared Methods
        public static class Shared
        {
            /// <summary>
            /// Maps the service state to display text; ContinuePending and PausePending fall
            /// through to "Status Changing".
            /// </summary>
            public static string GetWindowsServiceStatus(string servicename)
            {
                var service = new ServiceController(servicename);
                switch (service.Status)
                {
                    case ServiceControllerStatus.Running:
                   return "Running";
                
                    case ServiceControllerStatus.Stopped:
                     return "Stopped";
                
                    case ServiceControllerStatus.Paused:
                    return "Paused";
               
                    case ServiceControllerStatus.StopPending:
                    return "Stopping";
                    
                    case ServiceControllerStatus.StartPending:
                        return "Starting";

                    default:
                        return "Status Changing";
                }


            }
            

            internal static MutexDefinition SetupMutexDefinitionByType<T>(MutexVisibility visibility = MutexVisibility.Global)
            {
                // The assembly of T must carry a GuidAttribute, or GetValue(0) on the empty array
                // throws; the GUID becomes the mutex id.
                var attribute = (GuidAttribute)typeof(T).Assembly.GetCustomAttributes(typeof(GuidAttribute), false).GetValue(0);
                return SetupMutexDefinitionById(attribute.Value, visibility);
            }

            internal static MutexDefinition SetupMutexDefinitionByType(Type type, MutexVisibility mutexVisibility = MutexVisibility.Global)
            {
                var attribute = (GuidAttribute)type.Assembly.GetCustomAttributes(typeof(GuidAttribute), false).GetValue(0);
                return SetupMutexDefinitionById(attribute.Value, mutexVisibility);
            }

            internal static MutexDefinition SetupMutexDefinitionById(string id,
                MutexVisibility mutexVisibility = MutexVisibility.Global)
            {
                // Prefixes the id with the kernel namespace, for example "Global\{guid}" for one
                // machine-wide object or "Local\{guid}" for one per session.
                var mutexId = $"{(mutexVisibility == MutexVisibility.Local ? "Local" : "Global")}\\{id}";

                // Grants the Everyone SID full control, so processes under other accounts or
                // sessions can open the same named mutex.
                var securityIdentifier = new System.Security.Principal.SecurityIdentifier(
                    System.Security.Principal.WellKnownSidType.WorldSid, null);
                var allowEveryoneRule = new System.Security.AccessControl.MutexAccessRule(securityIdentifier,
                    System.Security.AccessControl.MutexRights.FullControl,
                    System.Security.AccessControl.AccessControlType.Allow);
                var securitySettings = new System.Security.AccessControl.MutexSecurity();
                securitySettings.AddAccessRule(allowEveryoneRule);

                return new MutexDefinition()
                {
                    MutexId = mutexId,
                    Security = securitySettings
                };
            }

            internal sealed class MutexDefinition
            {
                internal MutexDefinition()
                {
                }

                public string MutexId { get; internal set; }
                public System.Security.AccessControl.MutexSecurity Security { get; internal set; }
            }

            public sealed class SingleGlobalMutexInstance : IDisposable
            {
                public string MutexId { get; private set; }
                private bool _hasHandle;
                private bool _createdNew;
                private Mutex _mutex;

                /// <summary>
                /// Creates or opens the named mutex, then waits for ownership. A timeout of 0 only
                /// tests without waiting, and a negative one waits forever. If ownership is not
                /// gained, it throws TimeoutException, so a second instance fails to construct.
                /// </summary>
                private void Initialize(MutexDefinition mutexDefinition, int timeOut = 0)
                {
                    MutexId = mutexDefinition.MutexId;
                    _mutex = new Mutex(false, mutexDefinition.MutexId, out _createdNew,
                        mutexDefinition.Security);
                    try
                    {
                        _hasHandle = _mutex.WaitOne(timeOut < 0 ? Timeout.Infinite : timeOut, false);
                        if (!_hasHandle)
                            throw new System.TimeoutException("Timeout waiting for exclusive access on SingleInstance");
                    }
                    catch (AbandonedMutexException)
                    {
                        // A mutex left behind by a process that ended still hands ownership to
                        // this waiter, so the case counts as holding the handle.
                        _hasHandle = true;
                    }
                    finally
                    {
                        // Runs after the throw above, so a failed attempt does not keep the mutex
                        // handle open.
                        if (!_hasHandle)
                        {
                            _mutex.Close();
                        }
                    }
                }

                public SingleGlobalMutexInstance(Type type, MutexVisibility mutexVisibility = MutexVisibility.Global,int timeOut = 0)
                {
                    Initialize(SetupMutexDefinitionByType(type, mutexVisibility), timeOut);
                }

                public SingleGlobalMutexInstance(string id, MutexVisibility mutexVisibility = MutexVisibility.Global,int timeOut = 0)
                {
                    Initialize(SetupMutexDefinitionById(id,mutexVisibility), timeOut);
                }

                /// <summary>
                /// Releases ownership only if it was gained, then closes the handle; keep the
                /// instance alive for as long as the single-instance lock must hold.
                /// </summary>
                public void Dispose()
                {
                    if (_mutex == null)
                        return;
                    if (_hasHandle)
                        _mutex.ReleaseMutex();
                    _mutex.Close();
                }
            }

            public enum MutexVisibility
            {
                Local,
                Global,
                /// <summary>
                /// Alias of Global, so both names produce the same "Global\" prefix.
                /// </summary>
                ApplicationAndSystem = Global
            }
        }
        #endregion

        #region Custom Classes

        internal class ArgParamDictionary : System.Collections.Generic.Dictionary<string, ArgParam>
        {
            public ArgParamDictionary() { }

            /// <summary>
            /// Registers one switch; at least one of the two names is required. The setter gets the
            /// option name used and the value after '='.
            /// </summary>
            public void Add(string shortOpt = null, string longOpt = null, string description = null, Action<string, string> setter = null /* first is opt second is value*/ )
            {
                if (shortOpt == null && longOpt == null)
                    throw new ArgumentNullException("eat least one option must be set shortOpt or longOpt");

                Add(new ArgParam(shortOpt, longOpt, description, setter));
            }

            public void Add(ArgParam argParam)
            {
                // Dictionary.Add throws on a name already present, so no two switches may share a
                // short or long name.
                if (argParam.ShortOpt != null) base.Add(argParam.ShortOpt, argParam);
                if (argParam.LongOpt  != null) base.Add(argParam.LongOpt, argParam);
            }

            /// <summary>
            /// Looks up by the name parsed out of the raw argument, so "--workstation=PC1" finds
            /// the key "workstation".
            /// </summary>
            public bool TryGetValue(string argument, out ArgParam argParam)
            {
                var key = ParseKey(argument);

                return base.TryGetValue(key, out argParam);
            }

            internal string ParseKey(string argument)
            {
                var match = ArgParam.Regex.Match(argument);

                if (match.Success == false)
                    return "";

                return match.Groups["opt"].Value;
            }
        }

        internal class ArgParam
        {
            public ArgParam(string shortOpt = null, string longOpt = null, string description = null, Action<string, string> assignAction = null)
            {
                ShortOpt = shortOpt;
                LongOpt = longOpt;
                Description = description;
                AssignAction = assignAction;
            }

            public void Assign(string rParam)
            {
                // Re-parses the argument to learn which form was used. For "-c=PC1" the type is
                // "-" and the value is "PC1". For "--debug" the type is "--" and the value is
                // empty.
                var match = Regex.Match(rParam);

                if (match.Success == false)
                    return;

                var type = match.Groups["type"].Value == "--" ? OptType.LongOpt : OptType.ShortOpt;
                // The val group is never null; when "=value" is absent its Value is an empty
                // string, so setters get "" rather than null.
                var value = match.Groups["val"]?.Value;

                // Passes the registered name for the form used, so "--c" reports LongOpt
                // "workstation" and "-workstation" reports ShortOpt "c".
                AssignAction?.Invoke(type == OptType.LongOpt ? LongOpt : ShortOpt, value);
            }

            public OptType Is(string rParam)
            {
                var match = Regex.Match(rParam);

                if (match.Success == false)
                    return OptType.None;

                return match.Groups["type"].Value == "--" ? OptType.LongOpt : OptType.ShortOpt;
            }

            public enum OptType
            {
                ShortOpt, LongOpt, None
            }

            public string ShortOpt { get; }
            public string LongOpt { get; }
            public string Description { get; }

            Action<string, string> AssignAction { get; }

            /// <summary>
            /// One or two dashes, a name of word characters or dashes, and an optional "=value"
            /// that runs to the end of the argument.
            /// </summary>
            public static readonly Regex Regex = new Regex(@"^((?<type>[-]{1,2})(?<opt>[\w\d-]+))(=(?<val>.+)){0,1}$", RegexOptions.Compiled);
        }

        public sealed class ProcessInfo
        {
            public ProcessInfo(Process process)
            {
                Id = process.Id;
                SessionId = process.SessionId;
                ProcessName = process.ProcessName;
                // Taken from the Windows Forms SystemInformation user name rather than from the
                // process.
                Username = System.Windows.Forms.SystemInformation.UserName;
            }

            /// <summary>
            /// Joins the executing assembly's GUID with the Windows session id, for example
            /// "{guid}-2", so each logon session gets its own pipe name.
            /// </summary>
            public string GetNamedPipeSessionId()
            {
                var attribute = (GuidAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false).GetValue(0);
                return $"{attribute.Value}-{SessionId}";
            }
            public string GetNamedPipeSessionId<T>()
            {
                var attribute = (GuidAttribute)Assembly.GetAssembly(typeof(T)).GetCustomAttributes(typeof(GuidAttribute), false).GetValue(0);
                return $"{attribute.Value}-{SessionId}";
            }

            public int Id { get; }
            public int SessionId { get; }
            public string ProcessName { get; }
            public string Username { get; set; }
        }

        public enum DbDestination
        {
            ExePath,
            /// <summary>
            /// Alias of ExePath, which makes it the default for SetupDatabaseConnection.
            /// </summary>
            Normal = ExePath,
            PerUser,
            CommonProgramFiles,
            CommonApplicationData,
            Custom,
        }

        #endregion
        #endregion
        private ApplicationParameter()
        {
            // Passes the value through the ExpandEnvironmentVariables extension and upper-cases
            // it. A bare "-c" with no value sets an empty id, so IsMaster becomes false.
            _argParamDictionary.Add("c", "workstation", "set the current workstation identifier (Environmentvariables can be used)", (opt, s) => { WorkstationId = s.ExpandEnvironmentVariables().ToUpperInvariant(); });
            _argParamDictionary.Add("oe", "orderentry", "fileargument to trigger orderentry", (opt, s) => { OrderEntryTriggerFile = s; });
            _argParamDictionary.Add("d", "debug", "enable debug mode", (opt, s) => { Debug = true; });
            _argParamDictionary.Add(shortOpt: null, longOpt: "run-once", description: "run once and exit", setter: (opt, s) => { RunOnce = true; });
            _argParamDictionary.Add(shortOpt: null, longOpt: "rest", description: "enable rest service", setter: (opt, s) => { RestActive = true; });
            _argParamDictionary.Add(shortOpt: null, longOpt: "autostart", description: "should be used if started from autostart", setter: (opt, s) => { Autostart = true; });
            _argParamDictionary.Add("m", "minimized", "start minimized", (opt, s) => { Minimized = true; });
            _argParamDictionary.Add("ncc", "no-console-check", "do not check if background process is running", (opt, s) => { DoConsoleCheck = false; });
            _argParamDictionary.Add("nuc", "no-update-check", "do not check for updates", (opt, s) => { DoUpdateCheck = false; });
            // The terminal-server switch re-enters the ncc and nuc entries through Assign("-ncc")
            // and Assign("-nuc"). The lookup happens when this runs, so those entries only need to
            // exist by parse time.
            _argParamDictionary.Add("ts", "terminal-server", "combines --no-console-check and --no-update-check", (opt, s) =>
            {
                foreach (var o in new[] { "ncc", "nuc" })
                {
                    _argParamDictionary[o].Assign("-" + o);
                }

                TerminalServerMode = true;
            });

            // Captures the process details once, when the singleton is built.
            ProcessInformation = new ProcessInfo(Process.GetCurrentProcess());
        }
        
        public void SetVersion<T>()
        {
            // Both values come from Information for type T; until this is called they stay null.
            InformationalVersion = Information.GetInformationalVersionOrDefault<T>();
            Version = Information.GetVersion<T>();
        }
        
        public bool IsUrlCall
        {
            // Argument is all arguments joined by newlines, so the prefix checks only test the
            // start of the first argument. The property reads false until
            // ParseApplicationParameter has run, unless an order-entry file was set.
            get { return OrderEntryTriggerFile != "" || Argument.StartsWith("dlm://") || Argument.StartsWith("/dlsx_import") || Argument.StartsWith("dlmp:"); }
        }

        public static ApplicationParameter Instance
        {
            // Creates the instance on first access; the constructor registers the switches, so
            // parsing needs this accessor.
            get { return _instance ?? (_instance = new ApplicationParameter()); }
        }

        public bool RestActive { get; private set; } = false;



        private static string EvaluateConnectionString(string connectionString)
        {
            return Environment.ExpandEnvironmentVariables(connectionString);
        }

        /// <summary>
        /// Picks the database file location and hands the result, with environment variables
        /// expanded, to DbFluentModelFactory. ConnectionString itself keeps the unexpanded text.
        /// Custom needs a non-blank path and throws otherwise.
        /// </summary>
        public void SetupDatabaseConnection(DbDestination mode = DbDestination.Normal, string connectionString = null)
        {
            switch (mode)
            {

                case DbDestination.ExePath:
                    // Unlike the property initializer, this does not expand the registry path
                    // before combining; the expansion happens at the end.
                    ConnectionString =
                        $"data source={System.IO.Path.Combine(StartupPathFromRegistry.GetExecutingDirectoryName(), "dlm.db3")}";
                    break;
                case DbDestination.PerUser:
                    // The per-user roaming profile gives each user a separate database under
                    // bridania-Messenger.
                    ConnectionString =
                        $"data source={Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\\bridania-Messenger\\dlm.db3";
                    break;
                case DbDestination.CommonProgramFiles:
                    ConnectionString =
                        $"data source={Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles)}\\bridania-Messenger\\dlm.db3";
                    break;
                case DbDestination.CommonApplicationData:
                    ConnectionString =
                        $"data source={Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\bridania-Messenger\\dlm.db3";
                    break;
                case DbDestination.Custom:
                    if (string.IsNullOrWhiteSpace(connectionString))
                    {
                        throw new ArgumentNullException("connectionString");
                    }

                    ConnectionString = $"data source={connectionString}";
                    break;
                default:
                    // Reached only for numeric values outside the defined enum members.
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }

            DbFluentModelFactory.ConnectionStringName = EvaluateConnectionString(ConnectionString);
        }

        public void ParseApplicationParameter(string[] arguments)
        {
            // Keeps the raw arguments for IsUrlCall even when no switch matches them.
            Argument = string.Join(Environment.NewLine, arguments);

            foreach (var arg in arguments)
            {
                ArgParam param;
                // Unknown switches and plain arguments are skipped silently. A repeated switch
                // runs its setter again, so the last value wins.
                if(_argParamDictionary.TryGetValue(arg, out param))
                    param.Assign(arg);
            }
        }

        public void SetupServiceEndpointManager()
        {
            // Sets the allowed TLS versions on the static ServicePointManager, which affects every
            // later ServicePointManager connection in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // Adds a handler that accepts a server certificate only when the policy check reported
            // no errors; each call adds one more handler.
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, policyErrors) => { return policyErrors == SslPolicyErrors.None; };

        }

    }
}
