/*
 * Gives every test a known starting state by wiping the registry trees the setup reads and writes,
 * and by choosing a fresh temp install directory per instance. That state lives in the
 * machine-wide registry, so parallel test runs are turned off. The factories build the real
 * installer classes with only the file locations swappable, so a test can break one path and watch
 * the effect.
 */
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public abstract class TestEnvironment
    {
        public const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        public const string PrintersKey = @"SYSTEM\CurrentControlSet\Control\Print\Printers";

        protected TestEnvironment()
        {
            // Passing false tells DeleteSubKeyTree not to throw when a key is absent, so a first
            // run on a clean machine works.
            foreach (var key in new[] { PrintersKey, UninstallKey, @"SOFTWARE\taldario" })
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\taldario", false);
            // Relative paths such as "missing.msi" then resolve against the folder of the test
            // binaries.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // A new GUID folder per instance keeps runs apart. The last segment already is the
            // program folder, so EnsurePDFCreatorFolder leaves the path unchanged.
            InstallDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "PDFCreator");
        }

        protected string InstallDir { get; }

        protected static void AddPrinter(string name, string port)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(PrintersKey + "\\" + name))
            {
                key.SetValue("Name", name);
                key.SetValue("Port", port);
                // Flush commits the values to the registry at once, instead of waiting for the key
                // to close.
                key.Flush();
            }
        }

        protected static string PortApplication(string printer)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(PrintersKey + "\\" + printer))
                return key?.GetValue("PortApplication") as string;
        }

        protected static PrinterInstaller CreatePrinterInstaller(IRuntimeFileLocationProvider fileLocations) =>
            new PrinterInstaller(fileLocations, new ProfessionalEditionProperties(), new ProcessStarter(), new PrinterHelper(), new FileWrap());

        protected static SetupRunner CreateSetupRunner(IRuntimeFileLocationProvider fileLocations)
        {
            var loggingHelper = new LoggingHelper();
            loggingHelper.InitLogging();
            var editionProperties = new ProfessionalEditionProperties();
            return new SetupRunner(fileLocations, new SetupParamsHelper(), new InnoSetupHelper(NLogLogger.CreateLogger()), new PrinterHelper(),
                CreatePrinterInstaller(fileLocations), new SettingsBackup(), new PdfArchitectTool(fileLocations, new FileWrap(), new ProcessStarter()),
                editionProperties, new UserInputHelper(editionProperties, new DefaultInstallPathProvider()),
                new TranslationFactory(), loggingHelper);
        }

        protected class FileLocations : IRuntimeFileLocationProvider
        {
            /// <summary>
            /// The defaults come from the real provider. The printer helper and package paths are
            /// settable, so a test can point one of them at a missing file.
            /// </summary>
            private static readonly RuntimeFileLocationProvider Real = new RuntimeFileLocationProvider();
            public string ArchitectInstallerPath => Real.ArchitectInstallerPath;
            public string PrinterHelperPath { get; set; } = Real.PrinterHelperPath;
            public string MsiFilePath { get; set; } = Real.MsiFilePath;
        }
    }
}
