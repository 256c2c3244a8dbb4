/*
 * Architect tool that reports no installation; its copy and install methods do nothing.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimePdfArchitectTool : IPdfArchitectTool
    {
        public bool IsInstalled()
        {
            return false;
        }

        public void CopyAndInstallInBackground(UserInput userInput)
        {
        }

        public string CopyInstallerToInstallDir(UserInput userInput)
        {
            // Returns an empty path; nothing is copied.
            return "";
        }

        public void SetCmpValues(PdfArchitectParameters parameters)
        {
        }
    }
}
