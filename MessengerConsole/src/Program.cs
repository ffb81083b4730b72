namespace MessengerConsole
{
    using System;
    using System.Linq;
    using System.Security.Permissions;

    /// <summary>
    /// The console program.
    /// </summary>
    class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        /// <param name="args">The arguments that the console will be called with.</param>
        [STAThread]
        [SecurityPermission(SecurityAction.Demand)]
        static void Main(string[] args)
        {
            // Copied to a list so the console flag can be appended.
            var argList = args.ToList();
            argList.Add("--from-messenger-console");

            // Distinct keeps the console flag single if the caller already supplied it.
            Messenger.Service.Program.Main(argList.Distinct().ToArray());
        }
    }
}
