/*
 * Defines the texts and the data of the proxy settings dialog. The translation class holds English
 * default texts. The view model is registered in Program with a proxy settings window and carries
 * the proxy address, the credentials and a Success flag.
 */
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.Helper.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public class ProxySettingsTranslation : ITranslatable
    {
        public string Title { get; private set; } = "Proxy settings";
        public string ProxyAddress { get; private set; } = "Proxy address";
        public string ProxyUsername { get; private set; } = "User name";
        public string ProxyPassword { get; private set; } = "Password";
        public string Ok { get; private set; } = "OK";
        public string Cancel { get; private set; } = "Cancel";
    }

    public class ProxySettingsViewModel : ViewModelBase<ProxySettingsTranslation>, IInteraction
    {
        public ProxySettingsViewModel(ITranslationUpdater translationUpdater) : base(translationUpdater)
        {
        }

        public string ProxyAddress { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
        public bool Success { get; set; }
    }
}
