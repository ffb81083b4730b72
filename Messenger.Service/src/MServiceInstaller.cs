/*
 * Registers the program as a Windows service for the installer framework. The constructor builds a
 * process installer, which defaults to LocalSystem, and a service installer, then adds both to
 * Installers. Before install, the UserName and Password parameters switch the process installer to
 * a user account. The assemblypath parameter is rewritten so the service starts with extra
 * arguments. All parameters are then logged with the password masked.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Text;
using ValteTra.Core.Logging;

namespace Messenger.Service
{
    /// <summary>
    /// RunInstaller(true) lets ManagedInstallerClass and InstallUtil find this installer in the
    /// assembly.
    /// </summary>
    [RunInstaller( true )]
    public class MServiceInstaller : Installer
    {
        #region private fields

        private ServiceInstaller _serviceInstaller;
        private ServiceProcessInstaller _serviceProcessInstaller;

        #endregion

        #region private Constants

        /// <summary>
        /// Keys for Context.Parameters, which is a StringDictionary, so lookups ignore case and the
        /// keys are stored lowercased.
        /// </summary>
        private const string SiAccount = "Account";
        private const string SiPassword = "Password";
        private const string SiUsername = "UserName";

        #endregion

        #region constructors

        public MServiceInstaller()
        {
            InitializeComponent();

            // The handlers run before the child installers act, so changes they make to the
            // process installer or to assemblypath still take effect.
            BeforeInstall += MServiceInstaller_BeforeInstall;
            BeforeUninstall += MServiceInstaller_BeforeUninstall;

            InitializeInstaller();
        }


        #endregion

        #region private methods

        private void MServiceInstaller_BeforeInstall( object sender, InstallEventArgs e )
        {
            // Supplying only UserName switches to a user account, and the password stays null as
            // set in InitializeInstaller.
            if( Context.Parameters.ContainsKey( SiUsername ) )
            {
                _serviceProcessInstaller.Account = ServiceAccount.User;
                _serviceProcessInstaller.Username = Context.Parameters[SiUsername];
            }

            if( Context.Parameters.ContainsKey( SiPassword ) )
            {
                _serviceProcessInstaller.Password = Context.Parameters[SiPassword];
            }

            // add backgroundservice arguments to assemblypath
            if( Context.Parameters.ContainsKey( "assemblypath" ) )
            {
                // The embedded quote pair closes the first argument and opens the second, so the
                // outer quotes added below complete both.
                string serviceargs = "Service\" \"" + MessengerService.EventLogName;
                // Example: assemblypath app.exe becomes "app.exe" "Service" "bridania-Messenger".
                // The service manager then starts the exe with those two extra arguments.
                Context.Parameters["assemblypath"] = "\"" + Context.Parameters["assemblypath"] + "\" \"" + serviceargs + "\"";
            }
               
            var sb = new StringBuilder();
            foreach( var key in Context.Parameters.Keys )
            {
                // Masks the password value with a case-insensitive key match, because
                // StringDictionary hands the keys back lowercased.
                string value = string.Equals( key.ToString(), SiPassword, StringComparison.OrdinalIgnoreCase ) ? "***" : Context.Parameters[key.ToString()];
                sb.AppendLine( string.Format( "\t{0} = {1}", key, value ) );
            }
            LogSingleton.Instance.Info( "install service\r\nparameters:\r\n" + sb, LogModule.Service );
        }

        private void MServiceInstaller_BeforeUninstall( object sender, InstallEventArgs e )
        {
            LogSingleton.Instance.Info( "uninstall service", LogModule.Service );
        }

        private void InitializeInstaller()
        {
            _serviceInstaller = new ServiceInstaller();

            _serviceInstaller.Description = "i/med-Messenger Background process";
            _serviceInstaller.DisplayName = "i/med-Messenger.Service";
            _serviceInstaller.ServiceName = "bridania-Messenger.Service";

            _serviceProcessInstaller = new ServiceProcessInstaller();

            // These defaults stay in force unless BeforeInstall finds UserName or Password.
            _serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            _serviceProcessInstaller.Username = null;
            _serviceProcessInstaller.Password = null;

            // The process installer is listed before the service installer it configures.
            Installers.AddRange( new System.Configuration.Install.Installer[] { _serviceProcessInstaller, _serviceInstaller} );
        }

        #endregion
        #region UI controls

        private IContainer components;

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// Disposes the designer container before the base installer.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion
    }
}
