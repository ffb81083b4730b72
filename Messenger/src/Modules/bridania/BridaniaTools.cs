using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fenronix.Desktop;
using ValteTra.Core.Browser;
using ValteTra.Core.FileTypes;
using ValteTra.Core.Logging;
using Messenger.Forms;

namespace Messenger.Modules.bridania
{
    /// <summary>
    /// Opens the order-entry website in a browser window, in one of its three views. The file, if
    /// any, is handed to the page as file data.
    /// </summary>
    public static class BridaniaTools
    {
        public static IMessengerBrowser OpenOrderEntryView(string fullpath, DlAppConfig config, bool modal)
        {
            return Open(Imedmode.Orderentry, fullpath, config, modal);
        }

        public static IMessengerBrowser OpenResultView(string fullpath, DlAppConfig config, bool modal)
        {
            return Open(Imedmode.Result, fullpath, config, modal);
        }

        public static IMessengerBrowser OpenOrganizerView(string fullpath, DlAppConfig config, bool modal)
        {
            return Open(Imedmode.Organizer, fullpath, config, modal);
        }

        /// <summary>
        /// The page URL is ANFO_URL with the user, the password and the view as query values. An
        /// empty fullpath opens the view without file (a preloaded window waiting for one).
        /// </summary>
        public static Uri BuildUri(DlAppConfig config, Imedmode mode)
        {
            var builder = new UriBuilder(config.ANFO_URL.Trim());
            var query = builder.Query.TrimStart('?');
            query += (query.Length > 0 ? "&" : "")
                     + "user=" + Uri.EscapeDataString(config.AnfoUser() ?? "")
                     + "&pass=" + Uri.EscapeDataString(config.ANFO_PASS ?? "")
                     + "&mode=" + mode.ToString().ToLowerInvariant();
            builder.Query = query;
            return builder.Uri;
        }

        private static IMessengerBrowser Open(Imedmode mode, string fullpath, DlAppConfig config, bool modal)
        {
            var argument = new MessengerBrowserArgument
            {
                Config = config,
                UriToNavigate = BuildUri(config, mode)
            };

            if (!string.IsNullOrEmpty(fullpath))
            {
                argument.SetFileData(fullpath, config);
            }

            LogSingleton.Instance.Info("open " + mode + " view " + argument.UriToNavigate.GetLeftPart(UriPartial.Path) + (fullpath != "" ? " with " + fullpath : ""), LogModule.OrderEntry);

            var form = new CefSharpBrowserForm { Argument = argument };
            form.Setup(argument);
            form.TopMost = config.ANFO_WINDOW_TOPMOST;
            if (config.ANFO_MAXIMIZE_WINDOW)
            {
                form.WindowState = FormWindowState.Maximized;
            }

            AttachDownloads(form);

            IMessengerBrowser browser = form;
            if (modal)
            {
                browser.ShowDialog();
            }
            else
            {
                browser.Show();
            }

            return browser;
        }

        /// <summary>
        /// Each download of the page gets a download dialog that follows its progress.
        /// </summary>
        private static void AttachDownloads(CefSharpBrowserForm form)
        {
            // One dialog per download, found again by the download's Id.
            var dialogs = new Dictionary<int, DownloaderDialog>();
            form.OnBeforeDownloadFired += (sender, file) => form.BeginInvoke(new Action(() =>
            {
                var dialog = dialogs[file.Id] = new DownloaderDialog();
                dialog.UpdateInfoForDownloadedItem(file);
                dialog.Show(form);
            }));
            form.OnDownloadUpdatedFired += (sender, file) => form.BeginInvoke(new Action(() =>
            {
                if (dialogs.TryGetValue(file.Id, out var dialog) && !dialog.IsDisposed)
                {
                    dialog.UpdateInfoForDownloadedItem(file);
                }
            }));
        }
    }
}
