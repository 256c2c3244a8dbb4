/*
 * Downloads the edition's update info and compares its version with the running setup's version.
 * Only when the offered version is newer and the user answers Yes does it hand the download URL
 * and hash to the download dialog and start the downloaded file. Any failure ends in the catch and
 * returns false, whether it is a network error, a missing key or a version that cannot be parsed.
 * Callers therefore learn only whether an update was started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.Helper;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Manager
{
    public class UpdateManagerTranslation : ITranslatable
    {
        public string NewerVersionAvailable { get; private set; } = "A newer version of PDFCreator is available. Download and install it now?";
    }

    /// <summary>
    /// Reads the edition's update info, an ini text whose section holds Version, DownloadUrl and
    /// FileHash. Only for a newer version it asks the user, downloads and starts the update.
    /// </summary>
    public class UpdateManager : IUpdateManager
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private readonly IEditionProperties _editionProperties;
        private readonly IDownloader _downloader;
        private readonly IPDFCreatorVersionHelper _versionHelper;
        private readonly IInteractionInvoker _interactionInvoker;
        private readonly UpdateDownloadViewModel _updateDownloadViewModel;
        private readonly IProcessStarter _processStarter;
        private readonly UpdateManagerTranslation _translation;

        public UpdateManager(IEditionProperties editionProperties, IDownloader downloader, IPDFCreatorVersionHelper versionHelper,
            IInteractionInvoker interactionInvoker, UpdateDownloadViewModel updateDownloadViewModel, IProcessStarter processStarter,
            ITranslationFactory translationFactory)
        {
            _editionProperties = editionProperties;
            _downloader = downloader;
            _versionHelper = versionHelper;
            _interactionInvoker = interactionInvoker;
            _updateDownloadViewModel = updateDownloadViewModel;
            _processStarter = processStarter;
            _translation = translationFactory.CreateTranslation<UpdateManagerTranslation>();
        }

        public async Task<bool> CheckAndMaybeInstallUpdate(CancellationToken cancellationToken)
        {
            try
            {
                // The token is looked at once, right after the info has been downloaded and
                // parsed.
                var updateInfo = ReadSection(await _downloader.DownloadStringAsync(_editionProperties.UpdateInfoUrl), _editionProperties.UpdateInfoUrlSectionname);
                if (cancellationToken.IsCancellationRequested || new Version(updateInfo["Version"]) <= _versionHelper.GetApplicationVersion())
                    return false;

                var question = new MessageInteraction(_translation.NewerVersionAvailable, MessageOptions.YesNo, MessageIcon.Question);
                _interactionInvoker.Invoke(question);
                // Any answer but Yes, including the Cancel default when none is given, stops here.
                if (question.Response != MessageResponse.Yes)
                    return false;

                _updateDownloadViewModel.DownloadUrl = updateInfo["DownloadUrl"];
                _updateDownloadViewModel.FileHash = updateInfo["FileHash"];
                _interactionInvoker.Invoke(_updateDownloadViewModel);
                // A null file means the download dialog ended without a downloaded file.
                if (_updateDownloadViewModel.DownloadedFile == null)
                    return false;

                // The process is started and not waited for; true reports only that it was
                // started.
                _processStarter.StartWithSameElevation(_updateDownloadViewModel.DownloadedFile);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Warn(ex, "Update check failed");
                return false;
            }
        }

        private static Dictionary<string, string> ReadSection(string ini, string section)
        {
            // Captures the text after the "[section]" header up to the next '[' anywhere; the
            // header is matched ignoring case at a line start. A missing section gives an empty
            // string and therefore an empty dictionary.
            var lines = Regex.Match(ini, @"^\s*\[" + Regex.Escape(section) + @"\]([^\[]*)", RegexOptions.Multiline | RegexOptions.IgnoreCase).Groups[1].Value;
            // Each key=value line with a word-character key becomes an entry with a trimmed value,
            // and keys compare ignoring case. A repeated key makes ToDictionary throw, and the
            // caller's catch turns that into false.
            return Regex.Matches(lines, @"^\s*(\w+)\s*=\s*(.*?)\s*$", RegexOptions.Multiline).Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value, StringComparer.OrdinalIgnoreCase);
        }
    }
}
