/*
 * A setup workflow step: its identifier, its view model and content, whether it is needed for a
 * given UserInput, its close-button behaviour, and its asynchronous execution.
 */
using System.Threading.Tasks;
using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public interface IWorkflowStep
    {
        WorkflowStep StepId { get; }
        IWorkflowViewModel ViewModel { get; }
        UserControl WindowContent { get; }
        bool IsStepRequired(UserInput userInput);
        CloseButtonAction CloseButtonAction { get; }
        Task ExecuteStep(UserInput userInput);
    }
}
