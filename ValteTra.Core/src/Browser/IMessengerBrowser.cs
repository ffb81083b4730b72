using System;
using System.Windows.Forms;
using ValteTra.Core.FileTypes;

namespace ValteTra.Core.Browser
{
    /// <summary>
    /// A browser window of the order-entry website (result, organizer and order-entry views).
    /// </summary>
    public interface IMessengerBrowser
    {
        MessengerBrowserArgument Argument { get; set; }
        Control BrowserControl { get; }
        string Engine { get; }
        FormWindowState WindowState { get; set; }
        bool Visible { get; set; }

        event EventHandler<MessengerBrowserFile> OnBeforeDownloadFired;
        event EventHandler<MessengerBrowserFile> OnDownloadUpdatedFired;

        void Setup(MessengerBrowserArgument argument);
        void SetFile(string filename, string filepath, DlAppConfig config);
        void Show();
        DialogResult ShowDialog();
    }
}
