/*
 * Holds what the wizard collects and hands to each step's ExecuteWorkflowStep; steps read and set
 * these values in turn.
 */
namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public class UserInput
    {
        /// <summary>
        /// LicenseKey starts as an empty string and ProxySettings as an empty object, so steps can
        /// read them before anything is entered. The other strings start as null.
        /// </summary>
        public string LicenseKey { get; set; } = "";
        public string InstallDirectory { get; set; }
        public string ServiceUsername { get; set; }
        public string ServicePassword { get; set; }
        public ProxySettings ProxySettings { get; set; } = new ProxySettings();
        public bool UsesOfflineActivation { get; set; }
        public bool HotFolderIsSelected { get; set; }
        public bool Images2PdfIsSelected { get; set; }
        public bool DesktopShortcutIsSelected { get; set; }
        public bool PdfArchitectIsSelected { get; set; }
        public string LanguageIso2LetterCode { get; set; }
        public bool Silent { get; set; }
        public bool VerySilent { get; set; }
    }

    public class ProxySettings
    {
        public string ProxyAddress { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
    }

    public class PdfArchitectParameters
    {
        public PdfArchitectParameters(string cmp) => Cmp = cmp;

        public string Cmp { get; }
    }
}
