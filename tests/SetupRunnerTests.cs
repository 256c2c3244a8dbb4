/*
 * Runs SetupRunner.RunInstall end to end, then checks the result object, the setup log, the
 * printer registry and the settings key. The three tests differ only in which file location is
 * missing. A failure in the package and a failure in the printer step map to different results.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class SetupRunnerTests : TestEnvironment
    {
        /// <summary>
        /// Selecting the hotfolder adds it to the features in ADDLOCAL. The key and language are
        /// handed to the package and the settings key.
        /// </summary>
        private UserInput Input() => new UserInput { InstallDirectory = InstallDir, LicenseKey = "KEY", LanguageIso2LetterCode = "de", HotFolderIsSelected = true };

        [Fact]
        public async Task RunInstall_InstallsPackagePrinterAndLanguage_AndCopiesLogIntoInstallDir()
        {
            var runner = CreateSetupRunner(new FileLocations());

            var result = await runner.RunInstall(Input());

            Assert.Equal(ExitReason.Success, result.ExitReason);
            Assert.Equal(SetupResult.Success, result.SetupResult);
            var log = File.ReadAllText(Path.Combine(InstallDir, "PDFCreator-Setup.log"));
            Assert.Contains("ADDLOCAL=\"MAINPROGRAM,HOTFOLDER\"", log);
            Assert.Contains("INSTALLDIR=\"" + InstallDir + "\"", log);
            Assert.Contains("LICENSEKEY=\"KEY\"", log);
            // The key may appear as a property, but never on the logged arguments line.
            Assert.DoesNotMatch("arguments:.*\"KEY\"", log);
            Assert.Equal(new[] { "PDFCreator" }, new PrinterHelper().GetPdfCreatorPrinters());
            Assert.Equal(Path.Combine(InstallDir, "PDFCreator.exe"), PortApplication("PDFCreator"));
            Assert.Equal("de", Registry.LocalMachine.OpenSubKey(ProjectConstants.RegistrySettingsPath).GetValue("SetupLanguage"));
            Assert.True(File.Exists(Path.Combine(InstallDir, "PDFArchitect-Setup.exe")));
            Assert.Equal("5.0.0", runner.VersionString);
        }

        [Fact]
        public async Task RunInstall_MissingPackage_FailsWithMsiErrorAndCopiesLogToTemp()
        {
            var runner = CreateSetupRunner(new FileLocations { MsiFilePath = "missing.msi" });
            // The old temp log is removed first, so the assertion reads this run's copy.
            File.Delete(Path.Combine(Path.GetTempPath(), "PDFCreator-Setup.log"));

            var result = await runner.RunInstall(Input());

            Assert.Equal(ExitReason.GenericMsiError, result.ExitReason);
            Assert.Equal(SetupResult.Failed, result.SetupResult);
            // The package's exit code is passed through unchanged and also written into the log.
            Assert.Equal(1619, result.ExitCode);
            Assert.Contains("1619", File.ReadAllText(Path.Combine(Path.GetTempPath(), "PDFCreator-Setup.log")));
            Assert.Empty(new PrinterHelper().GetPdfCreatorPrinters());
        }

        [Fact]
        public async Task RunInstall_PrinterHelperMissing_SucceedsWithProblems()
        {
            var runner = CreateSetupRunner(new FileLocations { PrinterHelperPath = "missing.exe" });

            var result = await runner.RunInstall(Input());

            // A missing printer helper does not fail the install; it only downgrades the result.
            Assert.Equal(ExitReason.PrinterError, result.ExitReason);
            Assert.Equal(SetupResult.SuccessWithProblems, result.SetupResult);
        }
    }
}
