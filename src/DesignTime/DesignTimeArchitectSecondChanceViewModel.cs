/*
 * Gives the view model a parameterless constructor, supplying an architect tool that never reports
 * an installation.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeArchitectSecondChanceViewModel : ArchitectSecondChanceViewModel
    {
        public DesignTimeArchitectSecondChanceViewModel() : base(new DefaultLanguageTranslationUpdater(), new DesignTimePdfArchitectTool())
        {
        }
    }
}
