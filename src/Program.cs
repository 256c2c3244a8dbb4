/*
 * Starts the setup: it sets up logging, builds each service by hand, fills a UserInput with
 * defaults and then applies the command line to it. After a launch check that may end the run
 * early, a very silent run installs without any window and returns its result as the exit code.
 * Otherwise the main window runs through its workflow steps, and the exit code comes from the
 * shared setup status afterwards. Objects such as the interaction invoker, status provider and
 * setup runner are single instances shared by their consumers, so state written by one is seen by
 * the others.
 */
using System;
using System.Collections.Generic;
using SystemWrapper;
using SystemWrapper.IO;
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.Banners;
using taldario.PDFCreator.Setup.Banners.Helper;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.LaunchConditions;
using taldario.PDFCreator.Setup.GUI.Manager;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Views;
using taldario.PDFCreator.Setup.GUI.Windows;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Helper;
using taldario.PDFCreator.Setup.Helper.Translations;
using taldario.PDFCreator.Setup.Shared.Helper;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI
{
    public static class Program
    {
        /// <summary>
        /// WPF windows need a single-threaded apartment, and the main window runs on this thread.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // The setup log is written beside the exe and read back from the current directory.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var loggingHelper = new LoggingHelper();
            loggingHelper.InitLogging();
            var logger = NLogLogger.CreateLogger();

            // Every component that asks for edition properties receives this one Professional
            // instance.
            var editionProperties = new ProfessionalEditionProperties();
            var translationFactory = new TranslationFactory();
            var setupStatusProvider = new SetupStatusProvider();
            var fileLocations = new RuntimeFileLocationProvider();
            var processStarter = new ProcessStarter();
            var printerHelper = new PrinterHelper();
            var innoSetupHelper = new InnoSetupHelper(logger);
            var userInputHelper = new UserInputHelper(editionProperties, new DefaultInstallPathProvider());
            var installDirectoryHelper = new InstallDirectoryHelper(new DirectoryWrap());
            var licenseKeySyntaxChecker = new LicenseKeySyntaxChecker();
            var pdfArchitectTool = new PdfArchitectTool(fileLocations, new FileWrap(), processStarter);
            var printerInstaller = new PrinterInstaller(fileLocations, editionProperties, processStarter, printerHelper, new FileWrap());
            // The very silent installer and the GUI's progress and error steps all drive the
            // install through this one runner.
            var setupRunner = new SetupRunner(fileLocations, new SetupParamsHelper(), innoSetupHelper, printerHelper, printerInstaller,
                new SettingsBackup(), pdfArchitectTool, editionProperties, userInputHelper, translationFactory, loggingHelper);
            var interactionInvoker = new InteractionInvoker();
            var versionHelper = new PDFCreatorVersionHelper();

            // Defaults are made first so that command-line values overwrite them.
            var userInput = userInputHelper.GenerateDefaultUserInput();
            new CommandLineHelper(licenseKeySyntaxChecker, installDirectoryHelper).Evaluate(userInput, args);

            // Dialog views are registered only when windows may appear; a very silent run
            // registers none.
            if (!userInput.VerySilent)
                RegisterDialogs(interactionInvoker);

            var launchCondition = new CheckUpdateOrExitLaunchCondition(translationFactory, versionHelper, setupStatusProvider,
                innoSetupHelper, interactionInvoker, new AppSearchWrapper());
            // Receives false in very silent mode. Any result other than Success ends the run with
            // that reason as the exit code.
            var exitReason = launchCondition.CheckCondition(!userInput.VerySilent);
            if (exitReason != ExitReason.Success)
                return (int)exitReason;

            if (userInput.VerySilent)
            {
                var verySilentInstaller = new VerySilentInstaller(licenseKeySyntaxChecker, new EmptyLicenseCheckerBuilder(),
                    installDirectoryHelper, new ServiceLogonCheckHelper(), setupRunner);
                // Blocks this thread until the async install finishes; GetResult rethrows the
                // original exception rather than an AggregateException.
                return (int)verySilentInstaller.Run(userInput).GetAwaiter().GetResult();
            }

            // Returns only after the WPF application has shut down, so the status read next holds
            // the final outcome of the GUI run.
            CreateMainWindowLauncher().LaunchMainWindow(userInput);
            return (int)setupStatusProvider.Status.ExitReason;

            // Builds the GUI object graph, only on the non-silent path. All view models share one
            // translation updater, interaction request and URL command, so a language change
            // reaches every registered view model and every step raises interactions through the
            // same request.
            IMainWindowLauncher CreateMainWindowLauncher()
            {
                var translationUpdater = new TranslationUpdater(translationFactory);
                var interactionRequest = new InteractionRequest();
                var urlOpenCommand = new UrlOpenCommand(processStarter);
                var licenseCheckerBuilder = new EmptyLicenseCheckerBuilder();
                var licenseStatusHelper = new LicenseStatusHelper();
                var bannerManager = new BannerManagerDefault();
                var environment = new EnvironmentWrap();
                var downloader = new Downloader(logger);
                var updateManager = new UpdateManager(editionProperties, downloader, versionHelper, interactionInvoker,
                    new UpdateDownloadViewModel(translationUpdater, new FileWrap(), downloader, new PathWrap(), new HashHelper()), processStarter, translationFactory);

                // The list order is the order handed to the main window view model. Each step
                // pairs a WorkflowStep value with its view and view model, except the error step,
                // which takes only a view model.
                var steps = new List<IWorkflowStep>
                {
                    new ViewWorkflowStep<StartView>(WorkflowStep.StartStep, new StartViewModel(editionProperties, translationUpdater,
                        new TranslationHelper(translationFactory), licenseCheckerBuilder, interactionRequest, interactionInvoker, pdfArchitectTool,
                        licenseStatusHelper, urlOpenCommand, updateManager, environment, setupStatusProvider, installDirectoryHelper)),
                    new ViewWorkflowStep<OfflineActivationView>(WorkflowStep.OfflineActivationStep, new OfflineActivationViewModel(translationUpdater,
                        licenseCheckerBuilder, licenseStatusHelper, interactionRequest, setupStatusProvider, environment)),
                    new ViewWorkflowStep<ServiceConfigView>(WorkflowStep.ServiceConfigStep, new ServiceConfigViewModel(translationUpdater,
                        new DirectoryObjectPicker(), interactionRequest, new ServiceLogonCheckHelper())),
                    new ViewWorkflowStep<ArchitectSecondChanceView>(WorkflowStep.ArchitectSecondChanceStep,
                        new ArchitectSecondChanceViewModel(translationUpdater, pdfArchitectTool)),
                    new ViewWorkflowStep<CheckMsiView>(WorkflowStep.CheckMsiStep, new CheckMsiViewModel(translationUpdater, new MutexHelper())),
                    new ViewWorkflowStep<ProgressView>(WorkflowStep.ProgressStep, new ProgressAdOfferViewModel(bannerManager, translationUpdater,
                        setupRunner, setupStatusProvider, processStarter, new WindowHandleProvider())),
                    new ErrorStep(new ErrorViewModel(translationUpdater, setupStatusProvider, setupRunner, editionProperties, urlOpenCommand)),
                    new ViewWorkflowStep<FinalView>(WorkflowStep.FinalStep, new FreeFinalViewModel(translationUpdater, urlOpenCommand, versionHelper,
                        editionProperties, bannerManager, setupStatusProvider, processStarter))
                };

                return new MainWindowLauncher(new MainWindowViewModel(translationUpdater, versionHelper, steps, interactionRequest,
                    setupStatusProvider, interactionInvoker));
            }
        }

        /// <summary>
        /// Maps each interaction type to a factory for its window, so the invoker can create a
        /// window when an interaction of that type is invoked.
        /// </summary>
        private static void RegisterDialogs(InteractionInvoker interactionInvoker)
        {
            interactionInvoker.RegisterView<MessageInteraction>(interaction => new MessageWindow(interaction));
            interactionInvoker.RegisterView<ProxySettingsViewModel>(interaction => new ProxySettingsWindow(interaction));
            interactionInvoker.RegisterView<UpdateDownloadViewModel>(interaction => new UpdateDownloadWindow(interaction));
        }
    }
}
