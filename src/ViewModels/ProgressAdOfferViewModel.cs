/*
 * The install step. On start it runs the setup through the runner, copies the result's exit reason
 * and setup result into the shared status, and finishes; any exception fails the step instead.
 * While the runner works, its progress and action events update bound properties, and a banner for
 * the progress slot is shown beside them. The close button is hidden during this step.
 */
using System;
using taldario.PDFCreator.Setup.Banners;
using taldario.PDFCreator.Setup.Banners.Helper;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.Helper;
using taldario.PDFCreator.Setup.Helper.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ProgressTranslation : ITranslatable
    {
        public string Installing { get; private set; } = "Please wait while PDFCreator is being installed.";
    }

    public class ProgressAdOfferViewModel : WorkflowViewModelBase<ProgressTranslation>
    {
        private readonly IBannerManager _bannerManager;
        private readonly ISetupRunner _setupRunner;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly WindowHandleProvider _windowHandleProvider;
        private int _progress;
        private string _currentAction;

        public ProgressAdOfferViewModel(IBannerManager bannerManager, ITranslationUpdater translationUpdater, ISetupRunner setupRunner,
            ISetupStatusProvider setupStatusProvider, IProcessStarter processStarter, WindowHandleProvider windowHandleProvider) : base(translationUpdater)
        {
            _bannerManager = bannerManager;
            _setupRunner = setupRunner;
            _setupStatusProvider = setupStatusProvider;
            _windowHandleProvider = windowHandleProvider;
            UrlOpenCommand = new UrlOpenCommand(processStarter);
            // Progress is an integer percentage: 3 of 8 gives 300 / 8 = 37. A Total of zero yields
            // 0 instead of dividing by zero.
            _setupRunner.ProgressPercentageChanged += (sender, args) => Progress = args.Total == 0 ? 0 : args.Current * 100 / args.Total;
            _setupRunner.CurrentActionChanged += (sender, action) => CurrentAction = action;
        }

        public UrlOpenCommand UrlOpenCommand { get; }

        /// <summary>
        /// The banner is given the main window handle, unlike the final step's banner.
        /// </summary>
        public object Banner => _bannerManager.GetBanner(BannerSlots.ProgressSlot, _windowHandleProvider.GetMainWindowHandle());

        public int Progress
        {
            get => _progress;
            private set => SetProperty(ref _progress, value);
        }

        public string CurrentAction
        {
            get => _currentAction;
            private set => SetProperty(ref _currentAction, value);
        }

        public override CloseButtonAction CloseButton() => CloseButtonAction.Hidden;

        protected override async void OnStepStarted()
        {
            try
            {
                var result = await _setupRunner.RunInstall(UserInput);
                // These values decide which later step is required: Failed brings the error step,
                // and Success or SuccessWithProblems brings the final step.
                _setupStatusProvider.Status.ExitReason = result.ExitReason;
                _setupStatusProvider.Status.SetupResult = result.SetupResult;
                FinishStep();
            }
            catch (Exception ex)
            {
                FailStep(ex);
            }
        }
    }
}
