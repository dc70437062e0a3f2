// Stand-in for AzureBlobManager.BlobDownloader (the app's outside helper for Azure blob storage):
// downloads a blob of a container over plain HTTP(S) from the container address it is given; on the stand-in
// device's network (DIALOGO_NETWORK) from the replacement's /<container>/<blob> instead.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace AzureBlobManager
{
    public class BlobDownloader
    {
        readonly string containerSasUrl;

        public event EventHandler<DownloadProgressChangedEventArgs> DownloadProgressChanged;

        public BlobDownloader(string containerSasUrl)
        {
            this.containerSasUrl = containerSasUrl;
        }

        /// <summary>The blob's address: the container path, then the blob name, then the container's query (SAS token);
        /// online to the replacement: its address, the container's name, then the blob name.</summary>
        string BlobUrl(string blobName)
        {
            int q = containerSasUrl.IndexOf('?');
            string path = (q < 0 ? containerSasUrl : containerSasUrl.Substring(0, q)).TrimEnd('/');
            string query = q < 0 ? "" : containerSasUrl.Substring(q);
            string network = Android.App.StandIn.Network;
            if (network != null)
            {
                path = network.TrimEnd('/') + path.Substring(path.LastIndexOf('/'));
                query = "";
            }
            return path + "/" + Uri.EscapeDataString(blobName) + query;
        }

        /// <summary>Downloads the blob to localPath, reporting progress; false (and no file) when it fails.</summary>
        public async Task<bool> DownloadAsync(string localPath, string blobName)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                using (HttpResponseMessage response = await client.GetAsync(BlobUrl(blobName), HttpCompletionOption.ResponseHeadersRead))
                {
                    if (!response.IsSuccessStatusCode)
                        return false;
                    long total = response.Content.Headers.ContentLength ?? -1;
                    DateTime start = DateTime.Now;
                    using (Stream source = await response.Content.ReadAsStreamAsync())
                    using (FileStream file = new FileStream(localPath, FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[81920];
                        long read = 0;
                        int n;
                        while ((n = await source.ReadAsync(buffer, 0, buffer.Length)) > 0)
                        {
                            await file.WriteAsync(buffer, 0, n);
                            read += n;
                            double seconds = Math.Max((DateTime.Now - start).TotalSeconds, 0.001);
                            DownloadProgressChanged?.Invoke(this, new DownloadProgressChangedEventArgs(
                                total > 0 ? (int)(read * 100 / total) : 0, read / 1024.0 / seconds));
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Android.App.StandIn.Report("BlobDownloader: " + e.Message);
                try { if (File.Exists(localPath)) File.Delete(localPath); } catch { }
                return false;
            }
        }
    }
}
