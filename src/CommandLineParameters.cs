/*
 * Defines the command-line parameter names as string constants, each equal to its own member name,
 * so they can be compared against parsed arguments. Because they are const, each value is copied
 * into every referencing assembly at compile time, so changing one requires rebuilding those
 * assemblies.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public static class CommandLineParameters
    {
        public const string Lang = "Lang";
        public const string PDFCreatorLicenseKey = "PDFCreatorLicenseKey";
        public const string NoIcons = "NoIcons";
        public const string ProxyName = "ProxyName";
        public const string ProxyUsername = "ProxyUsername";
        public const string ProxyPassword = "ProxyPassword";
        public const string Dir = "Dir";
        public const string Silent = "Silent";
        public const string VerySilent = "VerySilent";
        public const string Components = "Components";
        public const string ServiceUsername = "ServiceUsername";
        public const string ServicePassword = "ServicePassword";
    }
}
