/*
 * Runs an install with no UI. It validates and activates the license key online, checks write
 * access to the install directory, checks the service account logon if a user name is given, and
 * then hands the input to the setup runner. Each failed check returns its own ExitReason without
 * running the setup. Only the license and logon failures are logged.
 */
using System.Threading.Tasks;
using NLog;
using taldario.LicenseValidator.Interface.Tools;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.GUI
{
    public class VerySilentInstaller : IVerySilentInstaller
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ILicenseKeySyntaxChecker _licenseKeySyntaxChecker;
        private readonly ILicenseCheckerBuilder _licenseCheckerBuilder;
        private readonly IInstallDirectoryHelper _installDirectoryHelper;
        private readonly IServiceLogonCheckHelper _serviceLogonCheckHelper;
        private readonly ISetupRunner _setupRunner;

        public VerySilentInstaller(ILicenseKeySyntaxChecker licenseKeySyntaxChecker, ILicenseCheckerBuilder licenseCheckerBuilder,
            IInstallDirectoryHelper installDirectoryHelper, IServiceLogonCheckHelper serviceLogonCheckHelper, ISetupRunner setupRunner)
        {
            _licenseKeySyntaxChecker = licenseKeySyntaxChecker;
            _licenseCheckerBuilder = licenseCheckerBuilder;
            _installDirectoryHelper = installDirectoryHelper;
            _serviceLogonCheckHelper = serviceLogonCheckHelper;
            _setupRunner = setupRunner;
        }

        public async Task<ExitReason> Run(UserInput userInput)
        {
            // Syntax is checked first. Because of the short-circuit, online activation is only
            // attempted for a syntactically valid key, and either failure ends with
            // LicenseCheckFailed.
            if (_licenseKeySyntaxChecker.ValidateLicenseKey(userInput.LicenseKey) != ValidationResult.Valid
                || _licenseCheckerBuilder.BuildLicenseChecker().ActivateOnline(userInput.LicenseKey) != ValidationResult.Valid)
            {
                Logger.Error("The license key could not be activated");
                return ExitReason.LicenseCheckFailed;
            }

            if (!_installDirectoryHelper.CheckAccess(userInput.InstallDirectory))
                return ExitReason.NoAccessToInstallPath;

            // A null or empty service user name skips the logon check entirely.
            if (!string.IsNullOrEmpty(userInput.ServiceUsername) && !_serviceLogonCheckHelper.CanLogon(userInput.ServiceUsername, userInput.ServicePassword))
            {
                Logger.Error("The service user can not log on: " + userInput.ServiceUsername);
                return ExitReason.InvalidServiceLogon;
            }

            // The runner's ExitReason is returned as is; its SetupResult is not used here.
            var result = await _setupRunner.RunInstall(userInput);
            return result.ExitReason;
        }
    }
}
