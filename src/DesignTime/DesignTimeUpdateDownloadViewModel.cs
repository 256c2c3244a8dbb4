/*
 * Gives the update download view model a parameterless constructor, with file and path wrappers, a
 * downloader that fetches nothing, and empty hashes.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.Shared.Helper;
using SystemWrapper.IO;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeUpdateDownloadViewModel : UpdateDownloadViewModel
    {
        public DesignTimeUpdateDownloadViewModel() : base(new DefaultLanguageTranslationUpdater(), new FileWrap(), new DesignTimeDownloader(), new PathWrap(), new DesignTimeHashHelper())
        {
        }
    }
}
