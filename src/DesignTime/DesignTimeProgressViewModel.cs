/*
 * Gives the progress ad-offer view model a parameterless constructor, wiring the default banner
 * manager, a stub setup runner, a stub status provider, and a process starter that does nothing.
 */
using taldario.PDFCreator.Setup.Banners;
using taldario.PDFCreator.Setup.Banners.Helper;
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeProgressViewModel : ProgressAdOfferViewModel
    {
        public DesignTimeProgressViewModel() : base(new BannerManagerDefault(), new DefaultLanguageTranslationUpdater(), new DesignTimeSetupRunner(),
            new DesignTimeSetupStatusProvider(), new DesignTimeProcessStarter(), new WindowHandleProvider())
        {
        }
    }
}
