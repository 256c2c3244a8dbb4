/*
 * Gives the main window view model a parameterless constructor, passing the fixed version helper,
 * an empty list of workflow steps, a new interaction request, and null as the last argument.
 */
using System.Collections.Generic;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeMainWidowViewModel : MainWindowViewModel
    {
        public DesignTimeMainWidowViewModel() : base(new DefaultLanguageTranslationUpdater(),
            new DesignTimePDFCreatorVersionHelper(), new List<IWorkflowStep>(), new InteractionRequest(), new DesignTimeSetupStatusProvider(), null)
        {
        }
    }
}
