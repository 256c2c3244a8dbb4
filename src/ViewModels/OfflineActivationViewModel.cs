/*
 * The step shown when online license activation failed earlier. On start it builds an offline
 * activation request for the entered key; the user takes it to the offline activation page and
 * pastes the answer back. Activate checks the answer offline and finishes only when it is valid,
 * and otherwise shows the status text. Cancel records LicenseCheckFailed and exits the process
 * with that code. A silent setup cannot do this exchange, so it is aborted on start.
 */
using SystemInterface;
using taldario.LicenseValidator.Interface.Tools;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper.Translations;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class OfflineActivationTranslation : ITranslatable
    {
        public string Description { get; private set; } = "The license could not be activated online. Open the page below, enter the activation request there and paste the answer here.";
        public string ActivationRequest { get; private set; } = "Activation request";
        public string ActivationAnswer { get; private set; } = "Activation answer";
        public string Activate { get; private set; } = "Activate";
        public string Cancel { get; private set; } = "Cancel setup";
    }

    public class OfflineActivationViewModel : WorkflowViewModelBase<OfflineActivationTranslation>
    {
        private readonly ILicenseCheckerBuilder _licenseCheckerBuilder;
        private readonly ILicenseStatusHelper _licenseStatusHelper;
        private readonly InteractionRequest _interactionRequest;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly IEnvironment _environment;

        public OfflineActivationViewModel(ITranslationUpdater translationUpdater, ILicenseCheckerBuilder licenseCheckerBuilder,
            ILicenseStatusHelper licenseStatusHelper, InteractionRequest interactionRequest, ISetupStatusProvider setupStatusProvider,
            IEnvironment environment) : base(translationUpdater)
        {
            _licenseCheckerBuilder = licenseCheckerBuilder;
            _licenseStatusHelper = licenseStatusHelper;
            _interactionRequest = interactionRequest;
            _setupStatusProvider = setupStatusProvider;
            _environment = environment;
            ActivateCommand = new DelegateCommand(_ => Activate());
            CancelCommand = new DelegateCommand(_ => Cancel());
        }

        public string OfflineActivationUrl => URLs.OfflineActivationUrl;
        public string ActivationRequest { get; private set; }
        public string ActivationAnswer { get; set; }
        public DelegateCommand ActivateCommand { get; }
        public DelegateCommand CancelCommand { get; }

        /// <summary>
        /// The start step sets this flag whenever online activation does not return Valid.
        /// </summary>
        public override bool IsStepRequired(UserInput userInput) => userInput.UsesOfflineActivation;

        protected override void OnStepStarted()
        {
            ActivationRequest = _licenseCheckerBuilder.BuildLicenseChecker().GetOfflineActivationRequest(UserInput.LicenseKey);
            // ActivationRequest has a private setter without notification, so the view is told
            // explicitly.
            RaisePropertyChanged(nameof(ActivationRequest));
            // The abort message is the status text for ActivationRefused, not for the result of
            // the failed online attempt.
            if (UserInput.Silent)
                AbortSilentSetup(ExitReason.LicenseCheckFailed, _licenseStatusHelper.GetStatusText(ValidationResult.ActivationRefused));
        }

        private void Activate()
        {
            // A null answer is sent as an empty string, so the checker always receives a string.
            var result = _licenseCheckerBuilder.BuildLicenseChecker().ActivateOffline(UserInput.LicenseKey, ActivationAnswer ?? "");
            if (result == ValidationResult.Valid)
            {
                FinishStep();
                return;
            }
            // On an invalid answer the step stays open, so the user can correct the answer and try
            // again.
            _interactionRequest.Raise(new MessageInteraction(_licenseStatusHelper.GetStatusText(result), MessageOptions.OK, MessageIcon.Error));
        }

        private void Cancel()
        {
            _setupStatusProvider.Status.ExitReason = ExitReason.LicenseCheckFailed;
            // The process exit code is the numeric value of LicenseCheckFailed.
            _environment.Exit((int)ExitReason.LicenseCheckFailed);
        }
    }
}
