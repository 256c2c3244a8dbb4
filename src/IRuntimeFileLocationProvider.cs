/*
 * Exposes runtime paths for the architect installer, the printer helper, and the MSI file.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public interface IRuntimeFileLocationProvider
    {
        string ArchitectInstallerPath { get; }
        string PrinterHelperPath { get; }
        string MsiFilePath { get; }
    }
}
