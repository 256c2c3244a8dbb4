/*
 * The first workflow step, where the user sets the install directory, license key, features,
 * language and proxy. Install prepares the install folder and checks write access, activates the
 * license online, notes whether the offline activation step is needed, and finishes. On start, a
 * silent setup goes straight to Install. An interactive one first calls the update manager and
 * exits the process with Success if that call returns true. Language changes switch the
 * translation at once, and proxy settings are edited in a separate dialog.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using SystemInterface;
using taldario.LicenseValidator.Interface.Tools;
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Manager;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper.Translations;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class StartTranslation : ITranslatable
    {
        public string Welcome { get; private set; } = "Welcome to the PDFCreator setup";
        public string InstallDirectory { get; private set; } = "Install directory";
        public string LicenseKey { get; private set; } = "License key";
        public string HotFolder { get; private set; } = "Hot folder";
        public string Images2Pdf { get; private set; } = "Images2PDF";
        public string DesktopShortcut { get; private set; } = "Desktop shortcut";
        public string PdfArchitect { get; private set; } = "PDF Architect";
        public string Language { get; private set; } = "Language";
        public string ProxySettings { get; private set; } = "Proxy settings";
        public string LicenseAgreement { get; private set; } = "License agreement";
        public string PrivacyPolicy { get; private set; } = "Privacy policy";
        public string Install { get; private set; } = "Install";
        public string Update { get; private set; } = "Update";
        public string NoAccessToInstallPath { get; private set; } = "Setup can not write to the install directory.";
    }

    public class StartViewModel : WorkflowViewModelBase<StartTranslation>
    {
        /// <summary>
        /// The updater is kept here as well so the proxy dialog can be created with the same
        /// translation updater.
        /// </summary>
        private readonly ITranslationUpdater _translationUpdater;
        private readonly ITranslationHelper _translationHelper;
        private readonly ILicenseCheckerBuilder _licenseCheckerBuilder;
        private readonly IInteractionRequest _interactionRequest;
        private readonly IInteractionInvoker _interactionInvoker;
        private readonly IPdfArchitectTool _pdfArchitectTool;
        private readonly ILicenseStatusHelper _licenseStatusHelper;
        private readonly IUpdateManager _updateManager;
        private readonly IEnvironment _environment;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly IInstallDirectoryHelper _installDirectoryHelper;
        private string _licenseStatus;

        public StartViewModel(IEditionProperties editionProperties, ITranslationUpdater translationUpdater, ITranslationHelper translationHelper,
            ILicenseCheckerBuilder licenseCheckerBuilder, IInteractionRequest interactionRequest, IInteractionInvoker interactionInvoker,
            IPdfArchitectTool pdfArchitectTool, ILicenseStatusHelper licenseStatusHelper, UrlOpenCommand urlOpenCommand, IUpdateManager updateManager,
            IEnvironment environment, ISetupStatusProvider setupStatusProvider, IInstallDirectoryHelper installDirectoryHelper) : base(translationUpdater)
        {
            EditionProperties = editionProperties;
            _translationUpdater = translationUpdater;
            _translationHelper = translationHelper;
            _licenseCheckerBuilder = licenseCheckerBuilder;
            _interactionRequest = interactionRequest;
            _interactionInvoker = interactionInvoker;
            _pdfArchitectTool = pdfArchitectTool;
            _licenseStatusHelper = licenseStatusHelper;
            UrlOpenCommand = urlOpenCommand;
            _updateManager = updateManager;
            _environment = environment;
            _setupStatusProvider = setupStatusProvider;
            _installDirectoryHelper = installDirectoryHelper;
            InstallCommand = new DelegateCommand(_ => Install());
            ProxySettingsCommand = new DelegateCommand(_ => EditProxySettings());
        }

        public IEditionProperties EditionProperties { get; }
        public UrlOpenCommand UrlOpenCommand { get; }
        public ICommand InstallCommand { get; }
        public ICommand ProxySettingsCommand { get; }
        public IList<string> Languages => _translationHelper.AvailableLanguages;
        /// <summary>
        /// Switches between the Install and Update labels based on the shared update flag.
        /// </summary>
        public string InstallButtonText => _setupStatusProvider.Status.IsUpdate ? Translation.Update : Translation.Install;

        public string Language
        {
            // The null-conditional lets bindings read the property while UserInput is still null.
            get => UserInput?.LanguageIso2LetterCode;
            set
            {
                UserInput.LanguageIso2LetterCode = value;
                _translationHelper.SetLanguage(value);
                // InstallButtonText is computed from the translation, so its binding is refreshed
                // by hand after the language switch.
                RaisePropertyChanged(nameof(InstallButtonText));
            }
        }

        public string LicenseStatus
        {
            get => _licenseStatus;
            private set => SetProperty(ref _licenseStatus, value);
        }

        protected override async void OnStepStarted()
        {
            // Language reads through UserInput, so its binding is refreshed when the step starts.
            RaisePropertyChanged(nameof(Language));
            if (UserInput.Silent)
            {
                Install();
                return;
            }

            // A true result exits the process with the Success code, so this step is never
            // finished.
            if (await _updateManager.CheckAndMaybeInstallUpdate(CancellationToken.None))
                _environment.Exit((int)ExitReason.Success);
        }

        private void Install()
        {
            // A null directory is passed as an empty string, and the path the helper returns
            // replaces the user's entry before the access check.
            UserInput.InstallDirectory = _installDirectoryHelper.EnsurePDFCreatorFolder(UserInput.InstallDirectory ?? "");
            if (!_installDirectoryHelper.CheckAccess(UserInput.InstallDirectory))
            {
                if (UserInput.Silent)
                    AbortSilentSetup(ExitReason.NoAccessToInstallPath, Translation.NoAccessToInstallPath);
                else
                    _interactionRequest.Raise(new MessageInteraction(Translation.NoAccessToInstallPath, MessageOptions.OK, MessageIcon.Error));
                // Returns without finishing the step, so the user can change the directory and
                // press Install again.
                return;
            }

            // The key is trimmed before activation, and a missing key becomes an empty string.
            UserInput.LicenseKey = UserInput.LicenseKey?.Trim() ?? "";
            var result = _licenseCheckerBuilder.BuildLicenseChecker().ActivateOnline(UserInput.LicenseKey);
            LicenseStatus = _licenseStatusHelper.GetStatusText(result);
            // Any result other than Valid sends the workflow through the offline activation step.
            UserInput.UsesOfflineActivation = result != ValidationResult.Valid;

            // The start-page parameters go to the Architect tool only when the Architect is
            // selected.
            if (UserInput.PdfArchitectIsSelected)
                _pdfArchitectTool.SetCmpValues(new PdfArchitectParameters("setup_start"));
            FinishStep();
        }

        private void EditProxySettings()
        {
            var proxySettings = UserInput.ProxySettings;
            // The dialog edits copies of the three values, so cancelling leaves UserInput's proxy
            // settings unchanged.
            var dialog = new ProxySettingsViewModel(_translationUpdater)
            {
                ProxyAddress = proxySettings.ProxyAddress,
                ProxyUsername = proxySettings.ProxyUsername,
                ProxyPassword = proxySettings.ProxyPassword
            };
            // The dialog's Success is read as soon as Invoke returns, so the dialog's outcome must
            // be set by then.
            _interactionInvoker.Invoke(dialog);
            if (!dialog.Success)
                return;
            proxySettings.ProxyAddress = dialog.ProxyAddress;
            proxySettings.ProxyUsername = dialog.ProxyUsername;
            proxySettings.ProxyPassword = dialog.ProxyPassword;
        }
    }
}
