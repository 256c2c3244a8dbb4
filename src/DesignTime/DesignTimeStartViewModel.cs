/*
 * Gives the start view model a parameterless constructor that wires stub collaborators. The update
 * manager never reports an update, the architect tool reports no installation, and the install
 * directory helper works over a directory stub where nothing exists. License checking uses an
 * empty checker builder.
 */
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.Helper.Translations;
using taldario.PDFCreator.Setup.Shared.Helper;
using SystemWrapper;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeStartViewModel : StartViewModel
    {
        public DesignTimeStartViewModel() : base(new ProfessionalEditionProperties(), new DefaultLanguageTranslationUpdater(),
            new DesignTimeTranslationHelper(), new EmptyLicenseCheckerBuilder(), new InteractionRequest(), new InteractionInvoker(),
            new DesignTimePdfArchitectTool(), new LicenseStatusHelper(),
            new UrlOpenCommand(new DesignTimeProcessStarter()), new DesignTimeUpdateManager(), new EnvironmentWrap(), new SetupStatusProvider(), new InstallDirectoryHelper(new DesignTimeDirectory()))
        {
        }
    }
}
