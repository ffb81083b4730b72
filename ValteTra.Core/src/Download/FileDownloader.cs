/*
 * Tracks downloads in a process-wide manager. Each added item gets a sequential id and reset
 * progress fields, and then a WebClient fetches its URL asynchronously, with progress events
 * updating the item and being forwarded to the caller's callbacks.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace ValteTra.Core.Download
{
    public class DownloadItem
    {
        public Uri Url { get; set; }
        public int Id { get; set; }
        public int Percentage { get; set; }
        public long BytesReceived { get; set; }
        public long TotalBytesToReceive { get; set; }
    }

    public class DownloadManager
    {
        public List<DownloadItem> DownloadItems;
        private int _counter;

        private static DownloadManager _instance;

        private DownloadManager()
        {
            // Caps concurrent HTTP connections per host at two for the whole process; this happens
            // when Instance is first read.
            ServicePointManager.DefaultConnectionLimit = 2;
            DownloadItems = new List<DownloadItem>();
            _counter = 1;
        }

        public static DownloadManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DownloadManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// startAction runs just before the download starts. progressAction and completeAction must
        /// not be null, because they are invoked without a check.
        /// </summary>
        public void AddDownloadItem(DownloadItem item, Action startAction, Action<DownloadProgressChangedEventArgs> progressAction, Action<DownloadDataCompletedEventArgs> completeAction)
        {
            item.Percentage = 0;
            item.BytesReceived = 0;
            // Minus one marks the total size as unknown until the first progress event reports it.
            item.TotalBytesToReceive = -1;
            item.Id = _counter++;

            DownloadItems.Add(item);
            using (var downloader = new WebClient())
            {
                downloader.DownloadProgressChanged += (sender, e) =>
                {
                    item.BytesReceived = e.BytesReceived;
                    item.TotalBytesToReceive = e.TotalBytesToReceive;
                    item.Percentage = e.ProgressPercentage;
                    progressAction.Invoke(e);
                };
                downloader.DownloadDataCompleted += (sender, e) =>
                {
                    completeAction.Invoke(e);
                };
                startAction.Invoke();
                downloader.DownloadDataAsync(item.Url);
            }
        }
    }
}
