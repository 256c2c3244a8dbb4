using taldario.PDFCreator.Setup.GUI.Manager;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal partial class DesignTimeUpdateManager : IUpdateManager
    {
    }
}
