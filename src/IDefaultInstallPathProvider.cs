/*
 * Supplies the default install path as a string.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public interface IDefaultInstallPathProvider
    {
        string GetPath();
    }
}
