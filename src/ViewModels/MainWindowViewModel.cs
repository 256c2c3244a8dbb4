/*
 * Hosts the workflow in the main window. It orders the injected steps by StepId, runs their view
 * models through a WorkflowRunner, and exposes the step being shown as CurrentStep. If a step
 * fails, the runner's error callback hands the exception to the first error step and runs that
 * step. Closing asks the current step's close action, which can forbid closing, ask a yes/no
 * question, or allow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper.Translations;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class MainWindowTranslation : ITranslatable
    {
        public string Title { get; private set; } = "PDFCreator Setup";
        public string UpdateTitle { get; private set; } = "PDFCreator Update";
        public string Close { get; private set; } = "Close";
        public string ReallyCancelSetup { get; private set; } = "Do you really want to cancel the setup?";
    }

    public class MainWindowViewModel : ViewModelBase<MainWindowTranslation>
    {
        private readonly IPDFCreatorVersionHelper _versionHelper;
        private readonly List<IWorkflowStep> _steps;
        private readonly InteractionRequest _interactionRequest;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private IWorkflowStep _currentStep;

        public MainWindowViewModel(ITranslationUpdater translationUpdater, IPDFCreatorVersionHelper versionHelper, List<IWorkflowStep> steps,
            InteractionRequest interactionRequest, ISetupStatusProvider setupStatusProvider, IInteractionInvoker interactionInvoker) : base(translationUpdater)
        {
            _versionHelper = versionHelper;
            // Sorting by StepId fixes the order in which the runner visits the steps, whatever
            // order they were injected in.
            _steps = steps.OrderBy(s => s.StepId).ToList();
            _interactionRequest = interactionRequest;
            _setupStatusProvider = setupStatusProvider;
            // With a null invoker, no handler is attached to Raised here.
            if (interactionInvoker != null)
                interactionRequest.Raised += interactionInvoker.Invoke;
            CloseCommand = new DelegateCommand(_ => { if (MayClose()) CloseRequested?.Invoke(); });
        }

        public event Action CloseRequested;

        public string Title => (_setupStatusProvider.Status.IsUpdate ? Translation.UpdateTitle : Translation.Title) + " " + _versionHelper.FormatWithThreeDigits();

        public ICommand CloseCommand { get; }

        public IWorkflowStep CurrentStep
        {
            get => _currentStep;
            private set
            {
                _currentStep = value;
                RaisePropertyChanged();
                // CloseButtonVisible depends on the current step, so its binding is refreshed with
                // every step change.
                RaisePropertyChanged(nameof(CloseButtonVisible));
            }
        }

        /// <summary>
        /// With no current step the comparison is null against Hidden, so the button counts as
        /// visible.
        /// </summary>
        public bool CloseButtonVisible => CurrentStep?.CloseButtonAction != CloseButtonAction.Hidden;

        public async Task RunWorkflow(UserInput userInput)
        {
            // First throws if no step implements IErrorStep, so the step list must contain one
            // before the workflow can run.
            var errorStep = _steps.OfType<IErrorStep>().First();
            var runner = new WorkflowRunner(_steps.Select(s => s.ViewModel), async ex =>
            {
                await errorStep.ShowError(ex);
                CurrentStep = errorStep;
                await errorStep.ExecuteStep(userInput);
            });
            // Maps each view model the runner starts back to its step so the window shows it. A
            // view model not found in _steps makes First throw.
            runner.StepStarted += viewModel => CurrentStep = _steps.First(s => s.ViewModel == viewModel);
            await runner.Run(userInput);
        }

        public bool MayClose()
        {
            // A null current step falls to the default branch and allows closing. A warning step
            // closes only when the answer is Yes.
            switch (CurrentStep?.CloseButtonAction)
            {
                case CloseButtonAction.Hidden:
                    return false;
                case CloseButtonAction.CloseWithWarning:
                    var interaction = new MessageInteraction(Translation.ReallyCancelSetup, MessageOptions.YesNo, MessageIcon.Question);
                    _interactionRequest.Raise(interaction);
                    return interaction.Response == MessageResponse.Yes;
                default:
                    return true;
            }
        }
    }
}
