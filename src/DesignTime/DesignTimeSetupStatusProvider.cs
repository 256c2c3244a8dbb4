/*
 * Adds nothing, so it behaves exactly like SetupStatusProvider.
 */
namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeSetupStatusProvider : SetupStatusProvider
    {
    }
}
