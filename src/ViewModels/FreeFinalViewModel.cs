/*
 * The final step of the workflow, shown when setup ended with Success or SuccessWithProblems. It
 * shows the product name with its edition and three-part version, a banner for the final slot, and
 * a result text chosen from the shared status. Finish optionally starts the installed program
 * without elevation and then ends the step. In silent mode the step finishes on start and launches
 * nothing.
 */
using taldario.PDFCreator.Setup.Banners;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper;
using taldario.PDFCreator.Setup.Helper.Translations;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class FinalTranslation : ITranslatable
    {
        public string Completed { get; private set; } = "PDFCreator has been installed.";
        public string CompletedWithProblems { get; private set; } = "PDFCreator has been installed, but the printer could not be set up.";
        public string StartPdfCreator { get; private set; } = "Start PDFCreator";
        public string Finish { get; private set; } = "Finish";
    }

    public class FreeFinalViewModel : WorkflowViewModelBase<FinalTranslation>
    {
        private readonly IPDFCreatorVersionHelper _versionHelper;
        private readonly IEditionProperties _editionProperties;
        private readonly IBannerManager _bannerManager;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly IProcessStarter _processStarter;

        public FreeFinalViewModel(ITranslationUpdater translationUpdater, UrlOpenCommand urlOpenCommand, IPDFCreatorVersionHelper versionHelper,
            IEditionProperties editionProperties, IBannerManager bannerManager, ISetupStatusProvider setupStatusProvider, IProcessStarter processStarter)
            : base(translationUpdater)
        {
            UrlOpenCommand = urlOpenCommand;
            _versionHelper = versionHelper;
            _editionProperties = editionProperties;
            _bannerManager = bannerManager;
            _setupStatusProvider = setupStatusProvider;
            _processStarter = processStarter;
            FinishCommand = new DelegateCommand(_ => Finish());
        }

        public UrlOpenCommand UrlOpenCommand { get; }
        public DelegateCommand FinishCommand { get; }
        public bool StartPdfCreator { get; set; } = true;
        public string Product => "PDFCreator " + _editionProperties.EditionName + " " + _versionHelper.FormatWithThreeDigits();
        /// <summary>
        /// IntPtr.Zero is passed as the window handle, unlike the progress step, which passes the
        /// main window handle.
        /// </summary>
        public object Banner => _bannerManager.GetBanner(BannerSlots.FinalSlot, System.IntPtr.Zero);
        /// <summary>
        /// Any result other than Success shows the text about the printer problem.
        /// </summary>
        public string ResultText => _setupStatusProvider.Status.SetupResult == SetupResult.Success ? Translation.Completed : Translation.CompletedWithProblems;

        public override bool IsStepRequired(UserInput userInput) => _setupStatusProvider.Status.SetupResult == SetupResult.Success
                                                                    || _setupStatusProvider.Status.SetupResult == SetupResult.SuccessWithProblems;

        public override CloseButtonAction CloseButton() => CloseButtonAction.CloseWithoutWarning;

        protected override void OnStepStarted()
        {
            // ResultText is computed from shared status that an earlier step set, so its binding
            // is refreshed when the step starts.
            RaisePropertyChanged(nameof(ResultText));
            if (UserInput.Silent)
                FinishStep();
        }

        private void Finish()
        {
            // StartPdfCreator defaults to true, so the executable in the chosen install directory
            // is launched unless the user clears it.
            if (StartPdfCreator)
                _processStarter.StartUnelevated(PathSafe.Combine(UserInput.InstallDirectory, "PDFCreator.exe"));
            FinishStep();
        }
    }
}
