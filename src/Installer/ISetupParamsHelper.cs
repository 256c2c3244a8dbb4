/*
 * Builds the setup argument string from a UserInput.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public interface ISetupParamsHelper
    {
        string GetSetupArgs(UserInput userInput);
    }
}
