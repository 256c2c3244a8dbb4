/*
 * Test doubles shared by the test classes, each replacing a dependency with fixed answers or
 * recording what it was given so a test can assert on it afterwards.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class RecordingProcessStarter : IProcessStarter
    {
        public List<string> Started { get; } = new List<string>();
        public IProcess StartWithSameElevation(string fileName) => StartWithSameElevation(fileName, "");
        /// <summary>
        /// Stores the file name and arguments joined by a space and trimmed, so a call without
        /// arguments records just the path. It returns no process object.
        /// </summary>
        public IProcess StartWithSameElevation(string fileName, string arguments) { Started.Add((fileName + " " + arguments).Trim()); return null; }
        public IProcess StartWithSameElevation(ProcessStartInfo startInfo) => StartWithSameElevation(startInfo.FileName, startInfo.Arguments);
        public void StartUnelevated(string fileName) => StartWithSameElevation(fileName);
    }

    /// <summary>
    /// Acts as both builder and checker, accepting every key online and offline.
    /// </summary>
    public class AcceptingLicenseCheckerBuilder : ILicenseCheckerBuilder, ILicenseChecker
    {
        public ILicenseChecker BuildLicenseChecker() => this;
        public ValidationResult ActivateOnline(string licenseKey) => ValidationResult.Valid;
        public string GetOfflineActivationRequest(string licenseKey) => "";
        public ValidationResult ActivateOffline(string licenseKey, string activationAnswer) => ValidationResult.Valid;
    }

    public class FakeLogonCheck : IServiceLogonCheckHelper
    {
        public bool CanLogonResult { get; set; }
        public bool CanLogon(string fullUserName, string password) => CanLogonResult;
    }

    public class FakeUpdateManager : IUpdateManager
    {
        public Task<bool> CheckAndMaybeInstallUpdate(CancellationToken cancellationToken) => Task.FromResult(false);
    }

    public class MessageRecorder
    {
        public MessageRecorder()
        {
            // Request is initialised before this constructor body runs, so subscribing here
            // captures every interaction raised from the moment the recorder exists.
            Request.Raised += Raised.Add;
        }

        public InteractionRequest Request { get; } = new InteractionRequest();
        public List<IInteraction> Raised { get; } = new List<IInteraction>();
    }
}
