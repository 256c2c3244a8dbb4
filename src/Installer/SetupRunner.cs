/*
 * Drives one installation run. It backs up settings and records existing printers, runs the MSI
 * with arguments built from the user input, then installs printers, handles the architect
 * installer, restores settings and stores the setup language. Progress and step names are raised
 * as events for the UI. The wrapped GenericSetup is created lazily, so InitSetup must be called
 * before any property that reads from it. Log files from NLog and the MSI are merged and copied
 * out after each MSI run.
 */
using Microsoft.Win32;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Translatable;
using WixSharp;
using WixSharp.UI;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    /// <summary>
    /// Default English texts for the step names sent through CurrentActionChanged; the translation
    /// factory replaces them per language.
    /// </summary>
    public class SetupRunnerTranslation : ITranslatable
    {
        public string InstallingPrinter { get; private set; } = "Installing printer";
        public string UpdatingPDFCreator { get; private set; } = "Updating existing installation";
        public string InstallingPDFCreator { get; private set; } = "Installing PDFCreator";
        public string BackupSettingsAndPrinters { get; private set; } = "Creating a backup of all settings and printers";
    }

    /// <summary>
    /// Outcome of RunInstall: the MSI exit code (or -1 for a printer failure), the reason, and the
    /// overall result.
    /// </summary>
    public class InstallResult
    {
        public InstallResult(int exitCode, ExitReason exitReason, SetupResult setupResult)
        {
            ExitCode = exitCode;
            ExitReason = exitReason;
            SetupResult = setupResult;
        }

        public int ExitCode { get; }
        public ExitReason ExitReason { get; }
        public SetupResult SetupResult { get; }
    }

    public class SetupRunner : ISetupRunner
    {
        private readonly ISetupParamsHelper _setupParamsHelper;
        private readonly IInnoSetupHelper _innoSetupHelper;
        private readonly IPrinterHelper _printerHelper;
        private readonly IPrinterInstaller _printerInstaller;
        private readonly ISettingsBackup _settingsBackup;
        private readonly IPdfArchitectTool _pdfArchitectTool;
        private readonly IEditionProperties _editionProperties;
        private readonly IUserInputHelper _userInputHelper;
        private readonly ILoggingHelper _loggingHelper;
        private readonly Lazy<GenericSetup> _genericSetup;
        /// <summary>
        /// Not readonly because it is swapped whenever the UI language changes.
        /// </summary>
        private SetupRunnerTranslation _translation;

        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Printers found before the MSI runs, compared afterwards to detect printers the install
        /// removed.
        /// </summary>
        private List<string> _previouslyInstalledPrinters = new List<string>();

        public SetupRunner(IRuntimeFileLocationProvider runtimeFileLocationProvider, ISetupParamsHelper setupParamsHelper,
            IInnoSetupHelper innoSetupHelper, IPrinterHelper printerHelper,
            IPrinterInstaller printerInstaller, ISettingsBackup settingsBackup, IPdfArchitectTool pdfArchitectTool,
            IEditionProperties editionProperties, IUserInputHelper userInputHelper, ITranslationFactory translationFactory,
            ILoggingHelper loggingHelper)
        {
            _setupParamsHelper = setupParamsHelper;
            _innoSetupHelper = innoSetupHelper;
            _printerHelper = printerHelper;
            _printerInstaller = printerInstaller;
            _settingsBackup = settingsBackup;
            _pdfArchitectTool = pdfArchitectTool;
            _editionProperties = editionProperties;
            _userInputHelper = userInputHelper;
            _loggingHelper = loggingHelper;

            // Construction is deferred until InitSetup or RunInstall first reads Value.
            _genericSetup = new Lazy<GenericSetup>(() => new GenericSetup(runtimeFileLocationProvider.MsiFilePath, true));
            _translation = translationFactory.CreateTranslation<SetupRunnerTranslation>();

            // Reloads the texts on a language change, so later step names come out in the new
            // language.
            translationFactory.TranslationChanged += (sender, args) => { _translation = translationFactory.UpdateOrCreateTranslation(_translation); };
        }

        /// <summary>
        /// Forces the lazy setup to be created; the properties below throw until this has run.
        /// </summary>
        public void InitSetup()
        {
            var _ = _genericSetup.Value;
        }

        public event EventHandler<ProgressEventArgs> ProgressPercentageChanged;
        public event EventHandler<string> CurrentActionChanged;

        public string VersionString => GetGenericSetupValue(g => g.ProductVersion);

        public string LogFile => GetGenericSetupValue(g => g.LogFile);

        public int MsiErrorCode => GetGenericSetupValue(g => g.MsiErrorCode);

        /// <summary>
        /// Checks IsValueCreated instead of reading Value, so a property access never creates the
        /// setup as a side effect.
        /// </summary>
        private T GetGenericSetupValue<T>(Func<GenericSetup, T> getter)
        {
            if (_genericSetup.IsValueCreated)
                return getter(_genericSetup.Value);
            else
                throw new InvalidOperationException("InitSetup must be called before accessing SetupRunner. Do not use SetupRunner in constructor.");
        }

        private void UpdateInstallAction(string msiAction)
        {
            _logger.Info("MSI Action: " + msiAction);
        }

        private void UpdateCurrentAction(string action)
        {
            CurrentActionChanged?.Invoke(this, action);
        }

        private void HandleMsiProgressChanged(GenericSetup msiSetup)
        {
            ProgressPercentageChanged?.Invoke(this, new ProgressEventArgs(msiSetup.ProgressCurrentPosition, msiSetup.ProgressTotal));
        }

        public async Task<InstallResult> RunInstall(UserInput userInput)
        {
            _logger.Info("Starting installation");
            // Windows Installer exit codes for success, success with a reboot initiated, and
            // success with a reboot required.
            var acceptedResultCodes = new[] { 0, 1641, 3010 };
            var msiSetup = _genericSetup.Value;

            // Handlers are attached on each call. The ActionStarted one only logs, and the
            // ProgressChanged one forwards position and total.
            msiSetup.ActionStarted += (sender, a) => UpdateInstallAction(msiSetup.CurrentActionName);
            msiSetup.ProgressChanged += (sender, a) => HandleMsiProgressChanged(msiSetup);

            // Must run before GetSetupArgs: ApplyRestrictions gets userInput before its values
            // become arguments, and the printer list and settings backup are taken before the MSI
            // runs.
            await RunPreInstallTasks(userInput);

            var args = _setupParamsHelper.GetSetupArgs(userInput);
            if (_innoSetupHelper.IsPdfcreatorInnoSetupInstalled())
            {
                _logger.Info("Found an Inno Setup installation");
                UpdateCurrentAction(_translation.UpdatingPDFCreator);
                //Set UPDATEPRINTER to trigger custom action install-/update-printer
                args += " UPDATEPRINTER=TRUE";
            }

            // Masks LICENSEKEY and every property ending in PASSWORD. The (""|[^"])* part steps
            // over doubled quotes, so SERVICEPASSWORD="a""b" logs as SERVICEPASSWORD="***".
            _logger.Info("MSI arguments: " + Regex.Replace(args, "(PASSWORD|LICENSEKEY)=\"(\"\"|[^\"])*\"", "$1=\"***\""));

            // Bridges the SetupComplete event to an awaitable task, so the method resumes only
            // when the MSI finishes.
            var tcs = new TaskCompletionSource<bool>();

            UpdateCurrentAction(_translation.InstallingPDFCreator);

            _logger.Info("Execute MSI");
            msiSetup.SetupComplete += () => tcs.SetResult(true);

            msiSetup.StartInstall(args);

            await tcs.Task;

            //Handle MSI Errors
            if (!acceptedResultCodes.Contains(MsiErrorCode))
            {
                _logger.Error("MSI failed with exit code {0}", MsiErrorCode);
                CopyLogFilesToFolder(userInput, false);

                return new InstallResult(MsiErrorCode, ExitReason.GenericMsiError, SetupResult.Failed);
            }

            _logger.Info("MSI completed successfully with exit code {0}", MsiErrorCode);

            CopyLogFilesToFolder(userInput, true);

            return await RunPostInstallTasks(userInput);
        }

        /// <summary>
        /// Runs synchronously and returns a completed task.
        /// </summary>
        private Task RunPreInstallTasks(UserInput userInput)
        {
            _logger.Info("Run RunPreInstallTasks");
            UpdateCurrentAction(_translation.BackupSettingsAndPrinters);

            _userInputHelper.ApplyRestrictions(userInput);

            CollectCurrentPrinters();

            _settingsBackup.StoreSettings();

            return Task.CompletedTask;
        }

        /// <summary>
        /// A printer failure only downgrades the result to SuccessWithProblems with exit code -1.
        /// The architect step, settings restore and language write still run.
        /// </summary>
        private async Task<InstallResult> RunPostInstallTasks(UserInput userInput)
        {
            _logger.Info("Run RunPostInstallTasks");
            InstallResult result = null;

            if (!await InstallPrinter(userInput))
                result = new InstallResult(-1, ExitReason.PrinterError, SetupResult.SuccessWithProblems);

            CopyOrInstallArchitect(userInput);

            // Restores the registry settings backed up before the MSI ran, after the printer work.
            _settingsBackup.RestoreSettings();

            if (result == null)
                result = new InstallResult(MsiErrorCode, ExitReason.Success, SetupResult.Success);

            WriteSetupLanguageToRegistry(userInput);

            return result;
        }

        private void WriteSetupLanguageToRegistry(UserInput userInput)
        {
            try
            {
                // If the settings key does not exist, OpenSubKey gives null and nothing is
                // written. Other errors are logged as warnings.
                using (var key = Registry.LocalMachine.OpenSubKey(ProjectConstants.RegistrySettingsPath, true))
                    key?.SetValue("SetupLanguage", userInput.LanguageIso2LetterCode);
            }
            catch (Exception e)
            {
                _logger.Warn(e, "Could not write setup language to registry!");
            }
        }

        private void CopyOrInstallArchitect(UserInput userInput)
        {
            // Either installs in the background or just copies the installer into the install
            // directory; exactly one of the two happens.
            if (userInput.PdfArchitectIsSelected)
            {
                _logger.Info("Installing PDF Architect (in background)");
                _pdfArchitectTool.CopyAndInstallInBackground(userInput);
                return;
            }

            _logger.Info("Copying PDF Architect installer");
            _pdfArchitectTool.CopyInstallerToInstallDir(userInput);
        }

        private async Task<bool> InstallPrinter(UserInput userInput)
        {
            var missingPrinters = GetMissingPrinters();

            // Runs the printer installer when the edition installs printers or when the MSI left
            // printers missing; otherwise reports success.
            if (_editionProperties.InstallPrinter || missingPrinters.Any())
            {
                _logger.Info("Installing or updating printers");
                UpdateCurrentAction(_translation.InstallingPrinter);

                // The progress will not be updated anymore after the MSI is completed. So set to 90% manually.
                ProgressPercentageChanged?.Invoke(this, new ProgressEventArgs(90, 100));
                return await _printerInstaller.InstallOrUpdatePrinterIfRequired(userInput.InstallDirectory, missingPrinters);
            }

            return true;
        }

        private void CollectCurrentPrinters()
        {
            _previouslyInstalledPrinters = _printerHelper.GetPdfCreatorPrinters();
            _logger.Info("Current PDFCreator printers: " + string.Join(",", _previouslyInstalledPrinters));
        }

        private List<string> GetMissingPrinters()
        {
            var printersAfterInstallation = _printerHelper.GetPdfCreatorPrinters();

            // Finds printers present before but not after: before [A, B] and after [A] gives [B].
            // Except also drops duplicates.
            var missingPrinters = _previouslyInstalledPrinters.Except(printersAfterInstallation).ToList();

            if (missingPrinters.Any())
                _logger.Warn("Missing printers: " + string.Join(",", missingPrinters));

            return missingPrinters;
        }

        private void CopyLogFilesToFolder(UserInput userInput, bool successfulInstall)
        {
            try
            {
                // Success copies into the install directory, failure into the temp folder.
                var targetDir = successfulInstall ? userInput.InstallDirectory : Path.GetTempPath();

                // The NLog file is read as UTF-8 and appended to the MSI log as UTF-16. The
                // combined MSI log is then copied out under the NLog file name, overwriting any
                // earlier copy. Any error here is ignored.
                var lines = System.IO.File.ReadAllLines(_loggingHelper.LogFilename, System.Text.Encoding.UTF8);
                // The LogFile is not initialized before the first MSI action! E.g. get the first actions from the cached log file
                System.IO.File.AppendAllLines(LogFile, lines, System.Text.Encoding.Unicode);

                var newPath = System.IO.Path.Combine(targetDir, _loggingHelper.LogFilename);
                System.IO.File.Copy(LogFile, newPath, true);
            }
            catch { }
        }
    }
}
