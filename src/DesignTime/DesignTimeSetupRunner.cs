/*
 * Setup runner that installs nothing. It reports fixed values: version "4.0.0", an empty log file,
 * and MSI error code 0. During RunInstall it raises one action event and one progress event
 * synchronously, then returns a completed task.
 */
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Workflow;
using System;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeSetupRunner : ISetupRunner
    {
        public string VersionString => "4.0.0";
        public string LogFile => "";
        public event EventHandler<ProgressEventArgs> ProgressPercentageChanged;
        public event EventHandler<string> CurrentActionChanged;

        public void InitSetup()
        {
        }

        public Task<InstallResult> RunInstall(UserInput userInput)
        {
            // The null-conditional invocation lets this run with no subscribers; the action event
            // fires before the progress event.
            CurrentActionChanged?.Invoke(this, "");
            ProgressPercentageChanged?.Invoke(this, new ProgressEventArgs(0, 1));
            // The awaited result is null, so callers reading InstallResult must check for it.
            return Task.FromResult<InstallResult>(null);
        }

        public int MsiErrorCode => 0;
    }
}
