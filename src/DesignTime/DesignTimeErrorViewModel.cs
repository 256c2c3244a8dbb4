/*
 * Gives the error view model a parameterless constructor, built from stub collaborators including
 * a setup runner and a process starter whose methods do nothing.
 */
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeErrorViewModel : ErrorViewModel
    {
        public DesignTimeErrorViewModel() : base(new DefaultLanguageTranslationUpdater(), new SetupStatusProvider(),
            new DesignTimeSetupRunner(), new ProfessionalEditionProperties(), new UrlOpenCommand(new DesignTimeProcessStarter()))
        {
        }
    }
}
