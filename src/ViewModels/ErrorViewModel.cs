/*
 * The error step of the setup workflow. ShowError records an exception's message and marks the
 * shared status as Failed, which is what makes IsStepRequired true. The step then shows the exit
 * reason, the Windows Installer error code and the log file from the setup runner, plus support
 * links. The close button closes without asking, and in silent mode the step finishes as soon as
 * it starts.
 */
using System;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ErrorTranslation : ITranslatable
    {
        public string SetupFailed { get; private set; } = "Setup could not install PDFCreator.";
        public string ExitReason { get; private set; } = "Reason";
        public string MsiErrorCode { get; private set; } = "Windows Installer error code";
        public string LogFile { get; private set; } = "Log file";
        public string Forums { get; private set; } = "Forums";
        public string KnowledgeBase { get; private set; } = "Knowledge base";
        public string PrioritySupport { get; private set; } = "Priority support";
        public string Close { get; private set; } = "Close";
    }

    public class ErrorViewModel : WorkflowViewModelBase<ErrorTranslation>
    {
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly ISetupRunner _setupRunner;
        private readonly IEditionProperties _editionProperties;

        public ErrorViewModel(ITranslationUpdater translationUpdater, ISetupStatusProvider setupStatusProvider, ISetupRunner setupRunner,
            IEditionProperties editionProperties, UrlOpenCommand urlOpenCommand) : base(translationUpdater)
        {
            _setupStatusProvider = setupStatusProvider;
            _setupRunner = setupRunner;
            _editionProperties = editionProperties;
            UrlOpenCommand = urlOpenCommand;
            CloseCommand = new DelegateCommand(_ => FinishStep());
        }

        public UrlOpenCommand UrlOpenCommand { get; }
        public DelegateCommand CloseCommand { get; }
        public string ErrorMessage { get; private set; }
        public ExitReason ExitReason => _setupStatusProvider.Status.ExitReason;
        public int MsiErrorCode => _setupRunner.MsiErrorCode;
        public string LogFile => _setupRunner.LogFile;
        /// <summary>
        /// The edition's priority-support key is passed in the edition query parameter of the
        /// support URL.
        /// </summary>
        public string PrioritySupportUrl => URLs.PrioritySupport + "?edition=" + _editionProperties.PrioritySupportKey;

        public override bool IsStepRequired(UserInput userInput) => _setupStatusProvider.Status.SetupResult == SetupResult.Failed;

        public override CloseButtonAction CloseButton() => CloseButtonAction.CloseWithoutWarning;

        public void ShowError(Exception exception)
        {
            ErrorMessage = exception.Message;
            _setupStatusProvider.Status.SetupResult = SetupResult.Failed;
            // Only a SetupAbortedException carries its own ExitReason; any other exception type is
            // recorded as Unknown.
            _setupStatusProvider.Status.ExitReason = (exception as SetupAbortedException)?.ExitReason ?? ExitReason.Unknown;
        }

        protected override void OnStepStarted()
        {
            _setupRunner.InitSetup();
            // An empty property name announces a change to all properties. ErrorMessage is set
            // without notification, and ExitReason, MsiErrorCode and LogFile are read through from
            // other objects.
            RaisePropertyChanged("");
            if (UserInput.Silent)
                FinishStep();
        }
    }
}
