/*
 * A workflow step for when another Windows Installer session holds the global MSI execute mutex.
 * It waits for that mutex and then finishes, so setup goes on only after the other installation
 * ends.
 */
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class CheckMsiTranslation : ITranslatable
    {
        public string WaitingForOtherSetup { get; private set; } = "Another installation is running. Setup continues when it has finished.";
    }

    public class CheckMsiViewModel : WorkflowViewModelBase<CheckMsiTranslation>
    {
        private const string MsiMutexName = @"Global\_MSIExecute";
        private readonly IMutexHelper _mutexHelper;

        public CheckMsiViewModel(ITranslationUpdater translationUpdater, IMutexHelper mutexHelper) : base(translationUpdater)
        {
            _mutexHelper = mutexHelper;
        }

        /// <summary>
        /// The step is required only if the mutex exists when steps are evaluated; otherwise no
        /// waiting happens.
        /// </summary>
        public override bool IsStepRequired(UserInput userInput) => _mutexHelper.Exists(MsiMutexName);

        protected override async void OnStepStarted()
        {
            await _mutexHelper.WaitForMutex(MsiMutexName);
            FinishStep();
        }
    }
}
