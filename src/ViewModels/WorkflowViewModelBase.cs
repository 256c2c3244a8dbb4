/*
 * Base classes for the setup's view models. ViewModelBase registers each instance with the
 * translation updater, which sets Translation, and raises PropertyChanged for bound properties.
 * WorkflowViewModelBase turns a wizard page into an awaitable step: ExecuteWorkflowStep stores the
 * input, creates a fresh TaskCompletionSource, calls OnStepStarted and returns its task. The page
 * later completes that task with FinishStep, or faults it with FailStep or AbortSilentSetup.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public abstract class ViewModelBase<TTranslation> : INotifyPropertyChanged, ITranslatableViewModel<TTranslation> where TTranslation : ITranslatable, new()
    {
        private TTranslation _translation;

        /// <summary>
        /// This runs in the base constructor, so a derived class's constructor body has not run yet
        /// when the updater sets Translation.
        /// </summary>
        protected ViewModelBase(ITranslationUpdater translationUpdater) => translationUpdater.RegisterAndSetTranslation(this);

        public event PropertyChangedEventHandler PropertyChanged;

        public TTranslation Translation
        {
            get => _translation;
            set
            {
                _translation = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Assigns and notifies every time, even when the value equals the old one. The property
        /// name comes from CallerMemberName.
        /// </summary>
        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A wizard step: ExecuteWorkflowStep completes when the step calls FinishStep.
    /// </summary>
    public abstract class WorkflowViewModelBase<TTranslation> : ViewModelBase<TTranslation>, IWorkflowViewModel where TTranslation : ITranslatable, new()
    {
        /// <summary>
        /// Replaced on every ExecuteWorkflowStep, and null before the first call. FinishStep and
        /// FailStep act on the current one.
        /// </summary>
        private TaskCompletionSource<bool> _stepFinished;
        private UserInput _userInput;

        protected WorkflowViewModelBase(ITranslationUpdater translationUpdater) : base(translationUpdater)
        {
        }

        public UserInput UserInput
        {
            get => _userInput;
            private set
            {
                _userInput = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Steps that override this to return false are skipped by WorkflowRunner, which then never
        /// calls their ExecuteWorkflowStep.
        /// </summary>
        public virtual bool IsStepRequired(UserInput userInput) => true;

        public virtual CloseButtonAction CloseButton() => CloseButtonAction.CloseWithWarning;

        public Task ExecuteWorkflowStep(UserInput userInput)
        {
            UserInput = userInput;
            _stepFinished = new TaskCompletionSource<bool>();
            OnStepStarted();
            return _stepFinished.Task;
        }

        protected abstract void OnStepStarted();

        /// <summary>
        /// TrySetResult ignores a second finish or a finish after FailStep, so only the first
        /// outcome reaches the awaiting runner.
        /// </summary>
        protected void FinishStep() => _stepFinished.TrySetResult(true);

        protected void FailStep(System.Exception exception) => _stepFinished.TrySetException(exception);

        /// <summary>
        /// With /Silent nobody answers, so a failed check ends setup with its ExitReason.
        /// </summary>
        protected void AbortSilentSetup(ExitReason exitReason, string message) => FailStep(new SetupAbortedException(exitReason, message));
    }
}
