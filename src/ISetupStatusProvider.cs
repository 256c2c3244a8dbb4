/*
 * Exposes the current SetupStatus as a read-only property.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public interface ISetupStatusProvider
    {
        SetupStatus Status { get; }
    }
}
