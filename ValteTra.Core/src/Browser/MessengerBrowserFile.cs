using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

namespace ValteTra.Core.Browser
{
    /// <summary>
    /// Progress of one browser download; bound to the download dialog, so every change is announced.
    /// </summary>
    public class MessengerBrowserFile : INotifyPropertyChanged
    {
        private int _id;
        private long _downloadedFileSize;
        private string _fullPathName = "";
        private int _downloadProgressPercent;
        private long _totalFileSize;
        private DateTime? _startTime;
        private DateTime? _endTime;
        private bool _isComplete;
        private bool _isInProgress;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get => _id; set => Set(ref _id, value); }

        public long DownloadedFileSize { get => _downloadedFileSize; set => Set(ref _downloadedFileSize, value, nameof(CurrentFileSizeInfo)); }

        public string FullPathName { get => _fullPathName; set => Set(ref _fullPathName, value, nameof(FileName)); }

        public int DownloadProgressPercent { get => _downloadProgressPercent; set => Set(ref _downloadProgressPercent, value, nameof(FileDownloaded)); }

        public long TotalFileSize { get => _totalFileSize; set => Set(ref _totalFileSize, value, nameof(CurrentFileSizeInfo)); }

        public DateTime? StartTime { get => _startTime; set => Set(ref _startTime, value); }

        public DateTime? EndTime { get => _endTime; set => Set(ref _endTime, value); }

        public bool IsComplete { get => _isComplete; set => Set(ref _isComplete, value, nameof(FileDownloaded)); }

        public bool IsInProgress { get => _isInProgress; set => Set(ref _isInProgress, value); }

        public string FileName => Path.GetFileName(FullPathName ?? "");

        public string CurrentFileSizeInfo => $"{Common.FileHandle.FormatFileSize(DownloadedFileSize)} / {Common.FileHandle.FormatFileSize(TotalFileSize)}";

        public bool FileDownloaded => IsComplete || DownloadProgressPercent >= 100;

        private void Set<T>(ref T field, T value, string dependent = null, [CallerMemberName] string name = null)
        {
            if (Equals(field, value)) return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (dependent != null)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(dependent));
        }
    }
}
