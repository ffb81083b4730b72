/*
 * Accepts every browser download and saves it silently under CefSharpBrowserForm.DownloadPath with
 * the suggested file name. Two events relay the download's start and progress to listeners. The
 * extension converts CefSharp's DownloadItem into the application's MessengerBrowserFile model.
 */
using CefSharp;
using ValteTra.Core.Browser;
using System;
using System.IO;

namespace Fenronix.Desktop
{
    public class DownloadHandler : IDownloadHandler
    {
        public event EventHandler<DownloadItem> OnBeforeDownloadFired;

        public event EventHandler<DownloadItem> OnDownloadUpdatedFired;

        public bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod)
        {
            return true;
        }

        public void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
        {
            // The event is raised before the save path is set, so subscribers see the item before
            // the download continues.
            OnBeforeDownloadFired?.Invoke(this, downloadItem);

            // The callback may already be disposed; the using block releases it right after
            // Continue, and false suppresses the save dialog.
            if (!callback.IsDisposed)
            {
                using (callback)
                {
                    callback.Continue(Path.Combine(CefSharpBrowserForm.DownloadPath,
                        downloadItem.SuggestedFileName), false);
                }
            }
        }

        public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
        {
            // The event is raised for every progress update CefSharp reports, so subscribers
            // should expect many calls per download.
            OnDownloadUpdatedFired?.Invoke(this, downloadItem);
        }
    }

    public static class DownloadItemExt
    {
        public static MessengerBrowserFile ToMessengerBrowserFile(this DownloadItem downloadItem)
        {
            // PercentComplete is negative when CEF does not know the total size, and such values
            // are clamped to 0, so -1 becomes 0.
            return new MessengerBrowserFile()
            {
                Id = downloadItem.Id,
                DownloadedFileSize = downloadItem.ReceivedBytes,
                FullPathName = downloadItem.FullPath,
                DownloadProgressPercent = (downloadItem.PercentComplete >= 0) ? downloadItem.PercentComplete : 0,
                TotalFileSize = downloadItem.TotalBytes,
                StartTime = downloadItem.StartTime,
                EndTime = downloadItem.EndTime,
                IsComplete = downloadItem.IsComplete,
                IsInProgress = downloadItem.IsInProgress
            };
        }
    }
}
