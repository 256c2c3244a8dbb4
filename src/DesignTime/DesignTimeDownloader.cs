/*
 * Downloader that performs no network access and returns completed tasks.
 */
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeDownloader : IDownloader
    {
        public Task<string> DownloadStringAsync(string url)
        {
            // Returns an already completed task with an empty string, whatever the URL.
            return Task.FromResult("");
        }

        public Task DownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null)
        {
            // Completes at once and writes no file; progressAction is never called and the token
            // is not checked.
            return Task.CompletedTask;
        }
    }
}
