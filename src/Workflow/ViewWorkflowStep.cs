/*
 * Wraps a workflow view model as a wizard step with a page. The TView page is created on first
 * access to WindowContent, given the view model as DataContext and kept for later calls. Whether
 * the step is required, its close behaviour and its execution are all delegated to the view model.
 * ErrorStep reuses this to show an exception on the error page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Markup;
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public class ViewWorkflowStep<TView> : IWorkflowStep where TView : UserControl, IComponentConnector, new()
    {
        private TView _view;

        public ViewWorkflowStep(WorkflowStep stepId, IWorkflowViewModel viewModel)
        {
            StepId = stepId;
            ViewModel = viewModel;
        }

        public WorkflowStep StepId { get; }
        public IWorkflowViewModel ViewModel { get; }
        public CloseButtonAction CloseButtonAction => ViewModel.CloseButton();

        public UserControl WindowContent
        {
            get
            {
                if (_view == null)
                {
                    _view = new TView { DataContext = ViewModel };
                    _view.InitializeComponent();
                }
                return _view;
            }
        }

        public bool IsStepRequired(UserInput userInput) => ViewModel.IsStepRequired(userInput);

        public Task ExecuteStep(UserInput userInput) => ViewModel.ExecuteWorkflowStep(userInput);
    }

    public class ErrorStep : ViewWorkflowStep<Views.ErrorView>, IErrorStep
    {
        public ErrorStep(ErrorViewModel viewModel) : base(WorkflowStep.ErrorStep, viewModel)
        {
        }

        /// <summary>
        /// Hands the exception to the view model and completes at once; the returned task does not
        /// wait for the user.
        /// </summary>
        public Task ShowError(Exception exception)
        {
            ((ErrorViewModel)ViewModel).ShowError(exception);
            return Task.CompletedTask;
        }
    }
}
