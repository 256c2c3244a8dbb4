/*
 * The step that checks the account the service is to run under. It appears only when a service
 * user name was given. The user may pick another account through the directory picker, and Next
 * finishes only if that account can log on with the password in UserInput. In silent mode Next
 * runs at once, and a failed logon aborts the silent setup instead of showing a message.
 */
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ServiceConfigTranslation : ITranslatable
    {
        public string Description { get; private set; } = "The PDFCreator service runs with this account.";
        public string UserName { get; private set; } = "User name";
        public string Password { get; private set; } = "Password";
        public string PickUser { get; private set; } = "Select user...";
        public string Next { get; private set; } = "Next";
        public string LogonFailed { get; private set; } = "The user can not log on with this password.";
    }

    public class ServiceConfigViewModel : WorkflowViewModelBase<ServiceConfigTranslation>
    {
        private readonly IDirectoryObjectPicker _directoryObjectPicker;
        private readonly IInteractionRequest _interactionRequest;
        private readonly IServiceLogonCheckHelper _serviceLogonCheckHelper;

        public ServiceConfigViewModel(ITranslationUpdater translationUpdater, IDirectoryObjectPicker directoryObjectPicker,
            IInteractionRequest interactionRequest, IServiceLogonCheckHelper serviceLogonCheckHelper) : base(translationUpdater)
        {
            _directoryObjectPicker = directoryObjectPicker;
            _interactionRequest = interactionRequest;
            _serviceLogonCheckHelper = serviceLogonCheckHelper;
            PickUserCommand = new DelegateCommand(_ => PickUser());
            NextCommand = new DelegateCommand(_ => Next());
        }

        public DelegateCommand PickUserCommand { get; }
        public DelegateCommand NextCommand { get; }

        /// <summary>
        /// Because the step needs a user name to be set already, picking a user here only replaces
        /// a given name.
        /// </summary>
        public override bool IsStepRequired(UserInput userInput) => !string.IsNullOrEmpty(userInput.ServiceUsername);

        protected override void OnStepStarted()
        {
            if (UserInput.Silent)
                Next();
        }

        private void PickUser()
        {
            var result = _directoryObjectPicker.InvokePickUser();
            // A cancelled pick leaves the current user name in place.
            if (!result.Success)
                return;
            UserInput.ServiceUsername = result.UserName;
            // The name changes inside UserInput, so the whole UserInput property is announced to
            // refresh its bindings.
            RaisePropertyChanged(nameof(UserInput));
        }

        private void Next()
        {
            // An interactive failure shows a message and keeps the step open for another attempt.
            if (_serviceLogonCheckHelper.CanLogon(UserInput.ServiceUsername, UserInput.ServicePassword))
                FinishStep();
            else if (UserInput.Silent)
                AbortSilentSetup(ExitReason.InvalidServiceLogon, Translation.LogonFailed);
            else
                _interactionRequest.Raise(new MessageInteraction(Translation.LogonFailed, MessageOptions.OK, MessageIcon.Error));
        }
    }
}
