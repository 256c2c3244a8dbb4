/*
 * Gives the free final view model a parameterless constructor, supplying fixed version strings,
 * the default banner manager, and a URL command wrapped around a process starter that does
 * nothing.
 */
using taldario.PDFCreator.Setup.Banners;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeFinalViewModel : FreeFinalViewModel
    {
        public DesignTimeFinalViewModel() : base(new DefaultLanguageTranslationUpdater(),
            new UrlOpenCommand(new DesignTimeProcessStarter()), new DesignTimePDFCreatorVersionHelper(), new ProfessionalEditionProperties(),
            new BannerManagerDefault(), new SetupStatusProvider(), new DesignTimeProcessStarter())
        {
        }
    }
}
