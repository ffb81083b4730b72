/*
 * Runs one pass of background work each time Execute is called. A pass cleans up the inbox at most
 * every four hours, then stores new inbox items produced by the core HandleBackgroundWork. The
 * constructor parses the arguments, sets up the database connection, writes an event-log entry and
 * switches to the registry startup path. The time of the last cleanup lives in a field that
 * Cleanup updates by ref.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValteTra.Core.Common;
using ValteTra.Core.Constants;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Imaging.Barcode;
using ValteTra.Core.Logging;
using ValteTra.Core.MessageProcessor;
using ValteTra.Core.Storages;
using log4net;

namespace Messenger.Service
{
    public class MessengerConsoleWorker
    {
        #region private fields

        /// <summary>
        /// Set 24 hours back in the constructor, and reset only after RemoveOlderThen returns.
        /// </summary>
        private DateTime _lastInboxCleanup;

        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region public properties
        /// <summary>
        /// Pause between passes in seconds. MessengerService multiplies it by 1000, so 60 gives a
        /// 60000 ms sleep.
        /// </summary>
        public int SleepTime
        {
            get { return 60; }
        }
        #endregion

        #region constructors
        public MessengerConsoleWorker( string[] args)
        {
            // parse console arguments
            ApplicationParameter.Instance.ParseApplicationParameter( args );

            // Must happen before anything reads ConnectionString, including the log line and the
            // Cleanup call below.
            ApplicationParameter.Instance.SetupDatabaseConnection( ApplicationParameter.DbDestination.Normal, null );

            // 24 hours is more than the 4-hour threshold, so the first Execute always cleans up.
            _lastInboxCleanup = DateTime.Now.AddHours( -24 );

            EventLogData.CheckAndCreateEventSource( false );
            EventLogData.WriteEntry( "Messenger Console (Background Process) started...", System.Diagnostics.EventLogEntryType.SuccessAudit);

            // Only the logging and the directory change are guarded, so errors from argument
            // parsing, database setup or the event log leave the constructor.
            try
            {
                Log.Info("Console: MessengerConsole.exe v" + ValteTra.Core.Common.Information.GetInformationalVersionOrDefault<MessengerConsoleWorker>() + " started successfully");
                Log.Info("Console: using db " + ApplicationParameter.Instance.ConnectionString);

                Log.Info("Console: Current Directory: " + Directory.GetCurrentDirectory());
                Log.Info("Console: set current directory " + StartupPathFromRegistry.StartupPath);
                Directory.SetCurrentDirectory(StartupPathFromRegistry.StartupPath);
                Log.Info("Console: Current Directory: " + Directory.GetCurrentDirectory());
            }
            catch (Exception ex)
            {
                // If this write fails too, the exception leaves the constructor.
                File.AppendAllText(StartupPathFromRegistry.StartupPath + "\\MessengerConsole.Exception.log",
                    $"{DateTime.Now} | {ex.StackTrace}");
            }
        }
        #endregion

        #region public methods


        public void Execute()
        {
            Log.Debug( string.Format( "Console: picked BarcodeReader '{0}' license", BarcodeScanLib.SetLicenseType() ) );

            Log.Debug( "Console: HandleBackgroundWork start" );

            // Cleanup runs before new items are collected in the same pass.
            Cleanup(ref _lastInboxCleanup, ApplicationParameter.Instance.ConnectionString );
            HandleBackgroundWork();

            Log.Debug( "Console: HandleBackgroundWork end" );
        }
        #endregion

        #region private methods

        private void HandleBackgroundWork()
        {
            // License and app config are reloaded on every pass. ToList materialises the result so
            // Count is available afterwards.
            List<InboxItem> items = new HandleBackgroundWork().Execute( DlLizenz.Load( false ), DlAppConfig.Load( ApplicationParameter.Instance.WorkstationId ), true, true ).ToList();
            foreach(InboxItem item in items)
            {
                InboxStorage.Instance.AddInboxItem( item );
            }

            if(items.Count > 0)
            {
                // For example, 1 item gives "file" and 3 items give "files".
                Log.Info(string.Format("Console: added {0} file{1} to inbox", items.Count, items.Count > 1 ? "s" : ""));
            }
        }

        private void Cleanup(ref DateTime lastInboxCleanup , string connectionstring)
        {
            // The threshold is 4 hours.
            if( !CheckNeedCleanup( lastInboxCleanup, 4 ) )
                return;

            DlAppConfig appcfg = DlAppConfig.Load( ApplicationParameter.Instance.WorkstationId );
            // Passes the auto-delete setting and a cut-off date, counted back from now by the
            // configured number of units.
            InboxStorage.Instance.RemoveOlderThen
                (   appcfg.DELETE_INBOXFILES_AUTOMATICALY, 
                    ClearInboxUnits.GetPastDateBasedOn( DateTime.Now, appcfg.DELETE_INBOXFILES_AFTER_X, appcfg.DELETE_INBOXFILES_AFTER_UNIT ) );

            // Set before the vacuum, so a vacuum that throws is not retried for another 4 hours.
            lastInboxCleanup = DateTime.Now;

            //perform database vacuum
            ValteTra.Core.BusinessLayer.DbInfo.VacuumDatabase( connectionstring, true );
        }

        private bool CheckNeedCleanup( DateTime lastCleanup, int cleanupEveryXHour )
        {
            // Example: a cleanup 3 h 59 min ago gives 239 minutes, which is below 240, so the
            // result is false.
            return (( DateTime.Now - lastCleanup ).TotalMinutes >= cleanupEveryXHour * 60);
        }

        #endregion
    }
}
