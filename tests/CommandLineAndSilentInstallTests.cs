/*
 * Covers the unattended path. CommandLineHelper turns switches into a UserInput,
 * LicenseKeySyntaxChecker judges the shape of a key, and VerySilentInstaller runs its checks in a
 * fixed order before starting the package. The very silent runs share one FakeLogonCheck, so
 * flipping its result between runs changes which check fails next.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class CommandLineAndSilentInstallTests : TestEnvironment
    {
        private readonly FakeLogonCheck _logonCheck = new FakeLogonCheck();

        [Fact]
        public void Evaluate_TakesEverySwitchCaseInsensitively_AndIgnoresUnknownOnes()
        {
            var input = new UserInput { HotFolderIsSelected = true };
            // The helper normalises values as it copies them. " aaaaa -bb bbb" loses its spaces
            // and is upper-cased to "AAAAA-BBBBB". The components list replaces the preselected
            // hotfolder, and the desktop shortcut ends up deselected alongside /NoIcons. /Dir gets
            // the program folder appended. Switch names match in any case, and unknown ones are
            // ignored without error.
            new CommandLineHelper(new LicenseKeySyntaxChecker(), new InstallDirectoryHelper(new DirectoryWrap())).Evaluate(input, new[]
            {
                "/LANG=de", "/pdfcreatorlicensekey=\" aaaaa -bb bbb\"", "/Components=images2pdf,DESKTOP_SHORTCUT", "/NoIcons", "/ProxyName=proxy:8080",
                "/ProxyUsername=pu", "/ProxyPassword=pp", "/Dir=/opt/apps", "/Silent", "/VERYSILENT", @"/ServiceUsername=DOMAIN\svc",
                "/ServicePassword=sp", "/Unknown=1"
            });

            Assert.Equal("de", input.LanguageIso2LetterCode);
            Assert.Equal("AAAAA-BBBBB", input.LicenseKey);
            Assert.False(input.HotFolderIsSelected);
            Assert.True(input.Images2PdfIsSelected);
            Assert.False(input.DesktopShortcutIsSelected);
            Assert.Equal(new[] { "proxy:8080", "pu", "pp" }, new[] { input.ProxySettings.ProxyAddress, input.ProxySettings.ProxyUsername, input.ProxySettings.ProxyPassword });
            Assert.Equal("/opt/apps/PDFCreator", input.InstallDirectory);
            Assert.True(input.Silent && input.VerySilent);
            Assert.Equal(@"DOMAIN\svc", input.ServiceUsername);
            Assert.Equal("sp", input.ServicePassword);
        }

        /// <summary>
        /// Six dash-separated groups of five pass the syntax check, while only five groups fail it.
        /// </summary>
        [Theory]
        [InlineData("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-FFFFF", ValidationResult.Valid)]
        [InlineData("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE", ValidationResult.InvalidLicenseKeySyntax)]
        public void LicenseKeySyntax(string key, ValidationResult expected)
        {
            Assert.Equal(expected, new LicenseKeySyntaxChecker().ValidateLicenseKey(key));
        }

        /// <summary>
        /// The package path points at a missing file, so a run that gets past every check ends with
        /// an MSI error instead of installing anything.
        /// </summary>
        private Task<ExitReason> RunVerySilent(ILicenseCheckerBuilder licenseCheckerBuilder, UserInput input) =>
            new VerySilentInstaller(new LicenseKeySyntaxChecker(), licenseCheckerBuilder, new InstallDirectoryHelper(new DirectoryWrap()), _logonCheck,
                CreateSetupRunner(new FileLocations { MsiFilePath = "missing.msi" })).Run(input);

        [Theory]
        [InlineData("")]
        [InlineData("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-FFFFF")]
        public async Task VerySilent_RefusedLicence_FailsTheLicenseCheck(string key)
        {
            // An empty key and a well-formed key both end as LicenseCheckFailed when the builder
            // refuses every activation.
            Assert.Equal(ExitReason.LicenseCheckFailed, await RunVerySilent(new EmptyLicenseCheckerBuilder(), new UserInput { LicenseKey = key, InstallDirectory = InstallDir }));
        }

        [Fact]
        public async Task VerySilent_BehindTheLicence_ChecksAccessThenLogonThenRunsSetup()
        {
            var licence = new AcceptingLicenseCheckerBuilder();
            var input = new UserInput { LicenseKey = "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-FFFFF", InstallDirectory = InstallDir, ServiceUsername = "svc" };
            // A file standing where the install directory should be makes the access check fail
            // first.
            Directory.CreateDirectory(Path.GetDirectoryName(InstallDir));
            File.WriteAllText(InstallDir, "");

            Assert.Equal(ExitReason.NoAccessToInstallPath, await RunVerySilent(licence, input));
            File.Delete(InstallDir);
            // With the file gone, access passes, and the fake's default false logon result stops
            // the run.
            Assert.Equal(ExitReason.InvalidServiceLogon, await RunVerySilent(licence, input));
            _logonCheck.CanLogonResult = true;
            // Once logon is allowed, setup starts and fails on the missing package, which shows
            // the order: access, then logon, then setup.
            Assert.Equal(ExitReason.GenericMsiError, await RunVerySilent(licence, input));
        }
    }
}
