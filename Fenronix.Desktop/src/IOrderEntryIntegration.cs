using ValteTra.Core.FileTypes;

namespace Fenronix.Desktop
{
    /// <summary>
    /// Integration intention:
    /// Fenronix Browser application uses a browser his whole application is focused to interact with orderxp.php pages.
    /// It replaces functions of the page with his own functions which interacts with this integration class.
    /// The avaible methods are used for win cmd device interaction as well and log printing functionalty.
    /// </summary>
    public interface IOrderEntryIntegration
    {
        void OnWinCmd(string wincmddata);

        void OnWinClose();

        /// <summary>
        /// Additional printer info file.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="filepath"></param>
        /// <param name="config"></param>
        void SetFile(string filename, string filepath, DlAppConfig config);
    }
}
