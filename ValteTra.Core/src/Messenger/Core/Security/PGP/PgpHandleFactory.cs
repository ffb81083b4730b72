using ValteTra.Core.Logging;
using ValteTra.Core.Security.Native;
using Messenger.Core.Security.PGP;
using ValteTra.Core.Common;

namespace Messenger.Core.Security.PGP
{
    /// <summary>
    /// Factory Method <see cref="PgpHandleFactory"/> to instantiate PGP Encrypting APIs
    /// </summary>
    public static class PgpHandleFactory
    {
        /// <summary>
        /// Creates a specific PGP provider.
        /// </summary>
        /// <param name="pgpapi">What encryption to provide: <see cref="PgpApi.Native"/> or <see cref="PgpApi.Gnupg"/>. </param>
        /// <returns></returns>
        public static AGpgHandle Create(PgpApi pgpapi, bool inDebugMode, IMessengerLog logger = null)
        {
            logger = logger ?? LogSingleton.Instance;
            // Any value other than Native, including undefined enum values, falls through to
            // GpgHandle.
            switch(pgpapi)
            {
                case PgpApi.Native:
                    // Both handles receive the startup path from StartupPathFromRegistry, which
                    // locates the gpg directory and storage file.
                    return new NativePgpHandle(inDebugMode, StartupPathFromRegistry.StartupPath, logger);

                case PgpApi.Gnupg:
                default:
                    return new GpgHandle(inDebugMode, StartupPathFromRegistry.StartupPath, logger);
            }
        }

        public enum PgpApi { Native, Gnupg, None };
    }
}
