/*
 * Downloads an update installer into the temp folder and reports when it is done. The window binds
 * Progress and CancelCommand, and Download fetches DownloadUrl to a file named after the URL's
 * last path segment. The path is kept in DownloadedFile only when the file's MD5 matches FileHash;
 * a rejected or partial file is deleted, and then Finished is raised. Exceptions from the download
 * or the hash check are logged rather than thrown, so callers learn the outcome only from
 * DownloadedFile.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SystemInterface.IO;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.Helper.Translations;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class UpdateDownloadTranslation : ITranslatable
    {
        public string Title { get; private set; } = "Downloading the update";
        public string Cancel { get; private set; } = "Cancel";
    }

    /// <summary>
    /// The update download dialog: downloads DownloadUrl into the temp folder and keeps the file
    /// only when its MD5 hash is FileHash. DownloadedFile is null when that failed.
    /// </summary>
    public class UpdateDownloadViewModel : ViewModelBase<UpdateDownloadTranslation>, IInteraction
    {
        private readonly IFile _file;
        private readonly IDownloader _downloader;
        private readonly IPath _path;
        private readonly IHashHelper _hashHelper;
        /// <summary>
        /// There is one token source per view model, shared by CancelCommand and Download. Once
        /// cancelled it stays cancelled, so a later Download on the same instance also gets a
        /// cancelled token.
        /// </summary>
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();
        private int _progress;

        public UpdateDownloadViewModel(ITranslationUpdater translationUpdater, IFile file, IDownloader downloader, IPath path, IHashHelper hashHelper)
            : base(translationUpdater)
        {
            _file = file;
            _downloader = downloader;
            _path = path;
            _hashHelper = hashHelper;
            CancelCommand = new DelegateCommand(_ => _cancellation.Cancel());
        }

        public event Action Finished;

        public string DownloadUrl { get; set; }
        public string FileHash { get; set; }
        public string DownloadedFile { get; private set; }
        public DelegateCommand CancelCommand { get; }

        public int Progress
        {
            get => _progress;
            private set => SetProperty(ref _progress, value);
        }

        public async Task Download()
        {
            // LocalPath drops any query string, so a URL path ending in /files/setup.exe gives
            // <temp>\setup.exe. A null or relative DownloadUrl makes new Uri throw here, outside
            // the try, so the exception reaches the caller and Finished is not raised.
            var target = _path.Combine(_path.GetTempPath(), _path.GetFileName(new Uri(DownloadUrl).LocalPath));
            try
            {
                await _downloader.DownloadFileAsync(DownloadUrl, target, _cancellation.Token, p => Progress = p);
                // The comparison ignores letter case, so FileHash may differ from the computed
                // text in case only. A mismatch leaves DownloadedFile null without throwing.
                if (string.Equals(_hashHelper.GetMd5FileHash(target), FileHash, StringComparison.OrdinalIgnoreCase))
                    DownloadedFile = target;
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Warn(ex, "Update download failed");
            }

            // This runs after success, mismatch and exception alike. It removes whatever reached
            // the disk unless it was accepted, and Finished then lets the window close.
            if (DownloadedFile == null && _file.Exists(target))
                _file.Delete(target);
            Finished?.Invoke();
        }
    }
}
