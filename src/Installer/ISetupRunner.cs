/*
 * Runs the setup asynchronously and reports progress and the current action through events. As
 * DesignTimeSetupRunner shows, those events can be raised synchronously from inside RunInstall.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;
using System;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public interface ISetupRunner
    {
        string VersionString { get; }
        string LogFile { get; }
        event EventHandler<ProgressEventArgs> ProgressPercentageChanged;
        event EventHandler<string> CurrentActionChanged;

        void InitSetup();
        Task<InstallResult> RunInstall(UserInput userInput);
        int MsiErrorCode { get; }
    }
}
