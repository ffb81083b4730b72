/*
 * Hosts the worker on a background thread, either under the Windows service controller or started
 * directly. OnStart reports start-pending through SetServiceStatus when a service handle exists,
 * starts the thread, then reports running. The thread calls Execute, sleeps SleepTime seconds, and
 * repeats until OnStop sets the shutdown event. OnStop waits briefly for the thread and then
 * aborts it. RunFromConsole and RunFromWinServ call OnStart themselves instead of going through
 * ServiceBase.Run.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;

using ValteTra.Core.Common;
using ValteTra.Core.Logging;
using System.Security.Permissions;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Messenger.Service
{
    /// <summary>
    /// Field order mirrors the native SERVICE_STATUS structure that SetServiceStatus expects, so
    /// fields must not be reordered.
    /// </summary>
    public struct ServiceStatus
    {
        public int dwServiceType;
        public ServiceState dwCurrentState;
        public int dwControlsAccepted;
        public int dwWin32ExitCode;
        public int dwServiceSpecificExitCode;
        public int dwCheckPoint;
        public int dwWaitHint;
    }

    /// <summary>
    /// Values match the Win32 SERVICE_* state constants.
    /// </summary>
    public enum ServiceState
    {
        ServiceStopped      = 0x00000001,
        ServiceStartPending = 0x00000002,
        ServiceStopPending  = 0x00000003,
        ServiceRunning      = 0x00000004,
        ServiceContinuePending = 0x00000005,
        ServicePausePending = 0x00000006,
        ServicePaused       = 0x00000007,
    }
    internal class MessengerService : ServiceBase
    {
        public const string EventSourceName = "Service";
        /// <summary>
        /// Also used by MServiceInstaller as the second argument added to the service command line.
        /// </summary>
        public const string EventLogName = "bridania-Messenger";

        /// <summary>
        /// SetLastError makes a failure readable through Marshal.GetLastWin32Error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll", SetLastError=true)]
        private static extern bool SetServiceStatus(IntPtr handle, ref ServiceStatus serviceStatus);

        private long _eventId = 1;
        /// <summary>
        /// Starts unsignalled. OnStop is the only place it is set.
        /// </summary>
        private readonly ManualResetEvent _shutdownEvent = new ManualResetEvent(false);
        private Thread _thread;
        private readonly MessengerConsoleWorker _worker;
        private IContainer components;

        public MessengerService(string[] args)
        {
            InitializeComponent();

            // OnPause and OnContinue below only log, so the worker keeps running while paused.
            CanShutdown = true;
            CanPauseAndContinue = true;
            CanStop = true;

            // Building the worker here means argument parsing, database setup and the directory
            // change happen before OnStart.
            _worker = new MessengerConsoleWorker(args);   
        }

        private void WorkerThreadFunc()
        {
            // WaitOne(0) polls without blocking. The flag is checked only between passes, so a
            // stop is seen after the current Execute and the sleep.
            while (!_shutdownEvent.WaitOne(0))
            {
                try
                {
                    _worker.Execute();
                }
                catch (ThreadInterruptedException)
                {
                    // Swallowed so the loop continues with the sleep and the next pass.
                    LogSingleton.Instance.Debug("Console: '" + Thread.CurrentThread.Name + "' awoken.", LogModule.Service);
                }
                catch (ThreadAbortException)
                {
                    // The runtime re-raises ThreadAbortException when this catch block ends, so
                    // the thread ends after logging.
                    LogSingleton.Instance.Debug("Console:  '" + Thread.CurrentThread.Name + "' aborted.", LogModule.Service);
                }
                catch (Exception ex)
                {
                    LogSingleton.Instance.Error("Console: " + ex.Message, ex, LogModule.Service);
                }

                // Also after a failed pass, so that a failing pass is not repeated at once.
                Thread.Sleep(1000 * _worker.SleepTime);
            }
        }

        /// <summary>
        /// Blocks on Console.ReadLine until a line is entered, then stops the worker the same way
        /// the service controller would.
        /// </summary>
        public void RunFromConsole(string[] args)
        {
            OnStart(args);
            Console.WriteLine("Press any key to exit...");
            Console.ReadLine();
            OnStop();
        }

        /// <summary>
        /// ServiceHandle is zero here, so the status calls are skipped. The endless loop keeps the
        /// process alive, because the worker thread is a background thread.
        /// </summary>
        public void RunFromWinServ(string[] args)
        {
            LogSingleton.Instance.Info("RunFromWinServ(" + string.Join(" ", args) + ")", LogModule.Service );
            OnStart( args );

            // never ending loop
            while(true)
            {
                Thread.Sleep( new TimeSpan( 0, 0, 2 ) );
            }
        }

        protected override void OnStart(string[] args)
        {
            // Update the service state to Start Pending.
            ServiceStatus serviceStatus = new ServiceStatus();
            serviceStatus.dwCurrentState = ServiceState.ServiceStartPending;
            // Tells the service controller to allow up to 100000 ms before the next status update.
            serviceStatus.dwWaitHint = 100000;
            // The handle is zero whenever the service was not started by ServiceBase.Run.
            if( ServiceHandle != System.IntPtr.Zero )
            {
                SetServiceStatus( base.ServiceHandle, ref serviceStatus );
            }

            // A background thread does not keep the process alive on its own.
            _thread = new Thread(WorkerThreadFunc)
                          {
                              Name = "bridania-Messenger.Service Thread", 
                              IsBackground = true
                          };
            _thread.Start();

            // Update the service state to Running.
            serviceStatus.dwCurrentState = ServiceState.ServiceRunning;
            if( ServiceHandle != System.IntPtr.Zero )
            {
                SetServiceStatus( ServiceHandle, ref serviceStatus );
            }
        }

        protected override void OnPause()
        {
            LogSingleton.Instance.Info("Console: service paused", LogModule.Service);

            base.OnPause();
        }

        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            LogSingleton.Instance.Debug(string.Format("Console: received powerevent {0}", powerStatus), LogModule.Service);
            return base.OnPowerEvent(powerStatus);
        }

        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            LogSingleton.Instance.Debug(string.Format("Console: received SessionChange,  sessionId = {0}, reason = {1}",
                changeDescription.SessionId, changeDescription.Reason), LogModule.Service);

            base.OnSessionChange(changeDescription);
        }

        protected override void OnShutdown()
        {
            LogSingleton.Instance.Info("Console: shutting down", LogModule.Service );

            base.OnShutdown();
        }

        protected override void OnCustomCommand(int command)
        {
            // No custom commands are handled beyond the base behaviour.
            base.OnCustomCommand(command);
        }

        protected override void OnContinue()
        {
            LogSingleton.Instance.Info("Console: service continued", LogModule.Service);

            base.OnContinue();
        }

        protected override void OnStop()
        {
            LogSingleton.Instance.Info("Console: stopped through servicemanager", LogModule.Service);

            _shutdownEvent.Set();
            // Waits 3000 ms for the current pass or sleep to end. Abort raises
            // ThreadAbortException in the worker, which logs it.
            if (!_thread.Join(3000))
            {
                _thread.Abort();
            }
        }

        private void InitializeComponent()
        {   
            components = new Container();
            ServiceName = "MessengerService";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

    }
}
