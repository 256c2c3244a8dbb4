using System;
using SystemWrapper;
using SystemWrapper.IO;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.LaunchConditions;
using taldario.PDFCreator.Setup.Helper;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI
{
    /// <summary>
    /// Creates the real classes and runs setup. The exit code is the ExitReason.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            var loggingHelper = new LoggingHelper();
            loggingHelper.InitLogging();
            var logger = NLogLogger.CreateLogger();

            var editionProperties = new ProfessionalEditionProperties();
            var translationFactory = new TranslationFactory();
            var setupStatusProvider = new SetupStatusProvider();
            var fileLocations = new RuntimeFileLocationProvider();
            var processStarter = new ProcessStarter();
            var printerHelper = new PrinterHelper();
            var innoSetupHelper = new InnoSetupHelper(logger);
            var userInputHelper = new UserInputHelper(editionProperties, new DefaultInstallPathProvider(new EnvironmentWrap()));
            var installDirectoryHelper = new InstallDirectoryHelper(new DirectoryWrap());
            var licenseKeySyntaxChecker = new LicenseKeySyntaxChecker();
            var pdfArchitectTool = new PdfArchitectTool(fileLocations, new FileWrap(), processStarter);
            var printerInstaller = new PrinterInstaller(fileLocations, editionProperties, processStarter, printerHelper, new FileWrap());
            var setupRunner = new SetupRunner(fileLocations, new SetupParamsHelper(), innoSetupHelper, printerHelper, printerInstaller,
                new SettingsBackup(), pdfArchitectTool, editionProperties, userInputHelper, translationFactory, loggingHelper);
            var interactionInvoker = new InteractionInvoker();

            var userInput = userInputHelper.GenerateDefaultUserInput();
            new CommandLineHelper(licenseKeySyntaxChecker, installDirectoryHelper).Evaluate(userInput, args);

            if (!userInput.VerySilent)
                RegisterDialogs(interactionInvoker);

            var launchCondition = new CheckUpdateOrExitLaunchCondition(translationFactory, new PDFCreatorVersionHelper(), setupStatusProvider,
                innoSetupHelper, interactionInvoker, new AppSearchWrapper());
            var exitReason = launchCondition.CheckCondition(!userInput.VerySilent);
            if (exitReason != ExitReason.Success)
                return (int)exitReason;

            if (userInput.VerySilent)
            {
                var verySilentInstaller = new VerySilentInstaller(licenseKeySyntaxChecker, new EmptyLicenseCheckerBuilder(),
                    installDirectoryHelper, new ServiceLogonCheckHelper(), setupRunner);
                return (int)verySilentInstaller.Run(userInput).GetAwaiter().GetResult();
            }

            return (int)setupStatusProvider.Status.ExitReason;
        }

        private static void RegisterDialogs(InteractionInvoker interactionInvoker)
        {
        }
    }
}
