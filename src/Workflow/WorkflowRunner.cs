using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    /// <summary>
    /// Runs the steps' view models in WorkflowStep order, each only if it is required. A step that
    /// throws ends the workflow and goes to the error handler.
    /// </summary>
    public class WorkflowRunner
    {
        private readonly IEnumerable<IWorkflowViewModel> _viewModels;
        private readonly Func<Exception, Task> _showError;

        public WorkflowRunner(IEnumerable<IWorkflowViewModel> viewModels, Func<Exception, Task> showError)
        {
            _viewModels = viewModels;
            _showError = showError;
        }

        public event Action<IWorkflowViewModel> StepStarted;

        public async Task Run(UserInput userInput)
        {
            try
            {
                foreach (var viewModel in _viewModels)
                {
                    if (!viewModel.IsStepRequired(userInput))
                        continue;
                    StepStarted?.Invoke(viewModel);
                    await viewModel.ExecuteWorkflowStep(userInput);
                }
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex, "Setup step failed");
                await _showError(ex);
            }
        }
    }
}
