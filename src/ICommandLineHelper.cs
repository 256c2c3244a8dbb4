/*
 * Fills a UserInput from command-line arguments; the methods return nothing, so results go into
 * that object.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface ICommandLineHelper
    {
        void Evaluate(UserInput userInput, string[] commandlineArgs);
    }
}
