/*
 * Entry point that sets the working directory to the exe folder, configures log4net and the
 * service endpoint manager, then picks a run mode under a global single-instance mutex.
 * "--from-messenger-console" runs the endless winserv mode. An interactive session handles help,
 * install or uninstall switches, then runs from the console. Otherwise the service is handed to
 * ServiceBase.Run. Exceptions from these steps are logged and not rethrown.
 */
using System;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using System.ServiceProcess;
using ValteTra.Core.Common;
using static ValteTra.Core.Common.ApplicationParameter.Shared;
using log4net;
using log4net.Config;

namespace Messenger.Service
{
    public static class Program
    {
        #region const fields

        /// <summary>
        /// Matched exactly and anywhere in args, and checked before the interactive case.
        /// </summary>
        public const string OptFromMessengerConsole = "--from-messenger-console";

        #endregion
        #region private static fields

        private static readonly ILog Log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        /// <summary>
        /// Used both as the working-directory source and as the assembly passed to the installer.
        /// </summary>
        private static readonly string ExePath = Assembly.GetExecutingAssembly().Location;

        private static void ConfigureLogging( string path )
        {
            // The path is built from Program's assembly location, for example
            // C:\App\Config\log4net.config when the assembly sits in C:\App.
            XmlConfigurator.Configure(new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(Program)).Location), ("Config"), ("log4net.config"))));

            ILog logger = LogManager.GetLogger(typeof(Program));
        }

        #endregion

        #region public Static Methods

        /// <summary>
        /// InstallHelper runs the installers of this assembly, including MServiceInstaller. Any
        /// exception is swallowed and reported as false.
        /// </summary>
        public static bool InstallMe()
        {
            try
            {
                ManagedInstallerClass.InstallHelper( new[] { ExePath } );
            }
            catch
            {
                return false;
            }
            
            return true;
        }

        public static bool UninstallMe()
        {
            try
            {
                // "/u" switches InstallHelper to uninstall mode.
                ManagedInstallerClass.InstallHelper( new[] { "/u", ExePath } );
            }
            catch
            {
                return false;
            }
            
            return true;
        }


        #endregion

        #region Main method

        [SecurityPermission( SecurityAction.Demand )]
        public static void Main( string[] args )
        {
            //change current directory
            string dir = Path.GetDirectoryName( ExePath );

            // GetDirectoryName returns null for a root path.
            if( dir is null )
            {
                throw new DirectoryNotFoundException( ExePath );
            }

            Environment.CurrentDirectory = dir;
            Directory.SetCurrentDirectory( dir );

            // configure Log4Net
            ConfigureLogging( dir );

            // ensure setup of ServiceEndpointManager
            ApplicationParameter.Instance.SetupServiceEndpointManager();

            try
            {
                // All modes run inside this using block, so the instance is disposed when the
                // chosen mode returns or throws.
                using(var instance = new SingleGlobalMutexInstance(typeof(MessengerConsoleWorker), MutexVisibility.ApplicationAndSystem))
                {
                    Log.Debug("using mutex = " + instance.MutexId);
                    
                    Log.Debug("Arguments = " + string.Join(" ", args));
                    Log.Debug($"{nameof(Environment.UserInteractive)}: {Environment.UserInteractive}");

                    // Wins over the interactive check, so this mode is used even in a user
                    // session.
                    if(args.Any(str => str == OptFromMessengerConsole))
                    {
                        Log.Info("launch in winserv mode");
                        Console.WriteLine("launch in winserv mode");

                        var serv = new MessengerService(args);
                        // RunFromWinServ never returns.
                        serv.RunFromWinServ(args);
                    }
                    else if(Environment.UserInteractive)
                    {
                        if(args.Length > 0)
                        {
                            string exeName = Path.GetFileName(ExePath);
                            // Only the first argument is examined, lowercased and null-safe, so
                            // "-Install" matches "-install".
                            switch(args[0]?.ToLowerInvariant() ?? "")
                            {
                            case "/h":
                            case "-h":
                            case "/help":
                            case "-help":
                                Console.WriteLine(exeName + " [options]");
                                Console.WriteLine("  Options:");
                                Console.WriteLine("  -?, -help       show usage help");
                                Console.WriteLine("  -i, -install    install the service");
                                Console.WriteLine("  -u, -uninstall  uninstall the service");
                                // Environment.Exit ends the process here, so the service is not
                                // started afterwards.
                                Environment.Exit(0);
                                break;
                            case "/i":
                            case "-i":
                            case "/install":
                            case "-install":
                                Console.WriteLine("install " + exeName + " as windows service");
                                // The process exits with 0 whatever InstallMe returns.
                                InstallMe();
                                Environment.Exit(0);
                                break;
                            case "/u":
                            case "-u":
                            case "/uninstall":
                            case "-uninstall":
                                Console.WriteLine("uninstall " + exeName + " as windows service");
                                UninstallMe();
                                Environment.Exit(0);
                                break;
                            // An unknown first argument falls through to the interactive run, and
                            // args still reach the worker.
                            default:
                                //unknown parameter. ignore and continue...
                                break;
                            }
                        }

                        Log.Info("launch in interactive mode");
                        Console.WriteLine("launch in interactive mode");

                        var service = new MessengerService(args);
                        service.RunFromConsole(args);
                    }
                    else
                    {
                        Log.Info("launch in service mode");

                        var servicesToRun = new ServiceBase[] { new MessengerService(args) };
                        // Blocks while the service controller drives OnStart and OnStop.
                        ServiceBase.Run(servicesToRun);
                    }
                }
            }
            catch(Exception ex)
            {
                // The process then ends normally, since Main returns.
                Log.Error(ex.Message, ex);
            }
        }


        #endregion
    }
}
