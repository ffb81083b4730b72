namespace ldtInspector
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// ldtInspector [file.ldt]: shows the LDT file named first on the command line.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args.Length > 0 ? args[0] : null));
        }
    }
}
