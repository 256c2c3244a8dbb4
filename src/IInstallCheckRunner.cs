/*
 * Initialises install-check data and runs the check for a UserInput.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface IInstallCheckRunner
    {
        void Run(UserInput userInput);
        void InitializeInstallCheckData();
    }
}
