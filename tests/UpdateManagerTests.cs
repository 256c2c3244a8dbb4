/*
 * Runs UpdateManager against an update description held in memory and a real download from a local
 * file URL. Each instance writes a fresh update file in its own temp folder and deletes the fixed
 * download target. DialogAnswerer says yes to every prompt and runs the download synchronously, so
 * the whole check finishes within one await.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class UpdateManagerTests
    {
        private readonly RecordingProcessStarter _processStarter = new RecordingProcessStarter();
        private readonly string _update = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "PDFCreator-Update.exe");
        /// <summary>
        /// The downloaded update is expected to land at this fixed path in the temp folder.
        /// </summary>
        private readonly string _target = Path.Combine(Path.GetTempPath(), "PDFCreator-Update.exe");

        public UpdateManagerTests()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_update));
            File.WriteAllText(_update, "new setup");
            File.Delete(_target);
        }

        /// <summary>
        /// Serves the update info from memory; the update itself comes from a file:// URL.
        /// </summary>
        private class UpdateInfoDownloader : IDownloader
        {
            private readonly Downloader _downloader = new Downloader(NLogLogger.CreateLogger());
            private readonly string _updateInfo;
            public UpdateInfoDownloader(string updateInfo) => _updateInfo = updateInfo;
            public Task<string> DownloadStringAsync(string url) => Task.FromResult(_updateInfo);
            public Task DownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null) =>
                _downloader.DownloadFileAsync(url, targetFile, cancellationToken, progressAction);
        }

        private class DialogAnswerer : IInteractionInvoker
        {
            public void Invoke<T>(T interaction) where T : IInteraction
            {
                // Answering every message with Yes accepts the update offer.
                if (interaction is MessageInteraction message)
                    message.Response = MessageResponse.Yes;
                // Blocking on the download makes it finish before Invoke returns, as a modal
                // dialog would.
                if (interaction is UpdateDownloadViewModel download)
                    Task.Run(download.Download).Wait();
            }
        }

        private Task<bool> Check(string version, string hash)
        {
            // The first section has a higher version but belongs to another edition, so only the
            // second section may count. The download URL is built from the local update file.
            var ini = $"[Other]\nVersion=99.0.0\n[PDFCreatorProfessional]\nVersion={version}\nDownloadUrl={new Uri(_update)}\nFileHash={hash}\n";
            var downloader = new UpdateInfoDownloader(ini);
            var download = new UpdateDownloadViewModel(new DefaultLanguageTranslationUpdater(), new FileWrap(), downloader, new PathWrap(), new HashHelper());
            return new UpdateManager(new ProfessionalEditionProperties(), downloader, new PDFCreatorVersionHelper(), new DialogAnswerer(), download,
                _processStarter, new TranslationFactory()).CheckAndMaybeInstallUpdate(CancellationToken.None);
        }

        [Fact]
        public async Task SameVersion_IsNoUpdate()
        {
            // The version equals the current 5.0.0, so nothing is started even though the hash is
            // correct.
            Assert.False(await Check("5.0.0", new HashHelper().GetMd5FileHash(_update)));
            Assert.Empty(_processStarter.Started);
        }

        [Fact]
        public async Task NewerVersion_WithAWrongHash_IsDeletedAndNotStarted()
        {
            // A hash that does not match the content makes the manager delete the download and
            // start nothing.
            Assert.False(await Check("5.1.0", "0123456789abcdef0123456789abcdef"));
            Assert.False(File.Exists(_target));
            Assert.Empty(_processStarter.Started);
        }

        [Fact]
        public async Task NewerVersion_IsDownloadedAndStarted()
        {
            // The hash is upper-cased here, so the comparison must ignore case.
            Assert.True(await Check("5.1.0", new HashHelper().GetMd5FileHash(_update).ToUpperInvariant()));
            Assert.Equal("new setup", File.ReadAllText(_target));
            Assert.Equal(new[] { _target }, _processStarter.Started);
        }
    }
}
