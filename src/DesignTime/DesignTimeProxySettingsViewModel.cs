/*
 * Gives the proxy settings view model a constructor that needs only a translation updater.
 */
using taldario.PDFCreator.Setup.GUI.Interactions;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeProxySettingsViewModel : ProxySettingsViewModel
    {
        public DesignTimeProxySettingsViewModel() : base(new DefaultLanguageTranslationUpdater())
        {
        }
    }
}
