// Stand-in for AzureBlobManager.DownloadProgressChangedEventArgs (the app's outside helper for Azure blob storage): download progress.
using System;

namespace AzureBlobManager
{
    public class DownloadProgressChangedEventArgs : EventArgs
    {
        public int ProgressPercentage { get; private set; }

        public double DownloadSpeedInKbytes { get; private set; }

        public DownloadProgressChangedEventArgs(int progressPercentage, double downloadSpeedInKbytes)
        {
            ProgressPercentage = progressPercentage;
            DownloadSpeedInKbytes = downloadSpeedInKbytes;
        }
    }
}
