using System.Globalization;
using System.Threading;

namespace DLLanguage
{
    public static class DlLanguageManager
    {
        /// <summary>
        /// Makes the given culture the UI language of the program: the texts of
        /// <see cref="Properties.Resources"/> are then looked up in it, on this thread and on
        /// every thread started afterwards.
        /// </summary>
        public static void SetCurrentLanguage(CultureInfo culture)
        {
            Properties.Resources.Culture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
    }
}
