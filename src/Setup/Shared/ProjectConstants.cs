/*
 * Holds the registry subkey path used for the product's settings.
 */
namespace taldario.PDFCreator.Setup.Shared
{
    public static class ProjectConstants
    {
        public const string RegistrySettingsPath = @"SOFTWARE\taldario\PDFCreator";
    }
}
