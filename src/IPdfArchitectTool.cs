/*
 * Reports whether the architect is installed, copies and installs it, returns the copied
 * installer's path, and sets parameter values.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface IPdfArchitectTool
    {
        bool IsInstalled();
        void CopyAndInstallInBackground(UserInput userInput);
        string CopyInstallerToInstallDir(UserInput userInput);
        void SetCmpValues(PdfArchitectParameters parameters);
    }
}
