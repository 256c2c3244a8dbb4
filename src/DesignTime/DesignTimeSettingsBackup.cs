/*
 * Settings backup whose store and restore do nothing.
 */
using taldario.PDFCreator.Setup.GUI.Helper;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeSettingsBackup : ISettingsBackup
    {
        public void StoreSettings()
        {
        }

        /// <summary>
        /// Beyond the members ISettingsBackup declares; always reports that no settings exist.
        /// </summary>
        public bool SettingsExistInRegistry()
        {
            return false;
        }

        public void RestoreSettings()
        {
        }
    }
}
