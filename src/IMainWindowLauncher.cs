/*
 * Opens the main window for the supplied UserInput.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface IMainWindowLauncher
    {
        void LaunchMainWindow(UserInput userInput);
    }
}
