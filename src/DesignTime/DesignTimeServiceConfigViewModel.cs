/*
 * Subclass that adds nothing: unlike the other stubs it has no parameterless constructor, and it
 * forwards its four dependencies unchanged to ServiceConfigViewModel, so its caller must supply
 * every one.
 */
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.Helper.Translations;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeServiceConfigViewModel : ServiceConfigViewModel
    {
        public DesignTimeServiceConfigViewModel(ITranslationUpdater translationUpdater, IDirectoryObjectPicker directoryObjectPicker,
            IInteractionRequest interactionRequest, IServiceLogonCheckHelper serviceLogonCheckHelper) : base(translationUpdater,
            directoryObjectPicker, interactionRequest, serviceLogonCheckHelper)
        {
        }
    }
}
