/*
 * Downloads text or files over HTTP, logging each request first and using a new WebClient for each
 * call.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IDownloader
    {
        Task<string> DownloadStringAsync(string url);
        Task DownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null);
    }

    public class Downloader : IDownloader
    {
        private readonly ILogger _logger;

        public Downloader(ILogger logger) => _logger = logger;

        public async Task<string> DownloadStringAsync(string url)
        {
            _logger.Log("Downloading " + url);
            using (var client = new WebClient())
                return await client.DownloadStringTaskAsync(url);
        }

        public async Task DownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null)
        {
            _logger.Log("Downloading " + url + " to " + targetFile);
            using (var client = new WebClient())
            using (cancellationToken.Register(client.CancelAsync))
            {
                // Progress percentages from 0 to 100 reach the optional callback; with no
                // callback, the events are ignored.
                client.DownloadProgressChanged += (sender, args) => progressAction?.Invoke(args.ProgressPercentage);
                await client.DownloadFileTaskAsync(url, targetFile);
            }
        }
    }
}
