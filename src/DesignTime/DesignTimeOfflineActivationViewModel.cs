/*
 * Gives the offline activation view model a parameterless constructor with an empty license
 * checker builder, a new interaction request, and null for the last two arguments.
 */
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeOfflineActivationViewModel : OfflineActivationViewModel
    {
        public DesignTimeOfflineActivationViewModel() : base(new DefaultLanguageTranslationUpdater(),
            new EmptyLicenseCheckerBuilder(), new LicenseStatusHelper(), new InteractionRequest(), null, null)
        {
        }
    }
}
