/*
 * Drives single wizard steps through their commands the way the UI would. ExecuteWorkflowStep
 * returns a task that stays pending until a command completes it. MessageRecorder catches messages
 * and RecordingProcessStarter catches launches. Results land in the shared SetupStatusProvider,
 * which later steps read to decide whether they are required.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class MainStepsTests : TestEnvironment
    {
        private readonly TranslationUpdater _translationUpdater = new TranslationUpdater(new TranslationFactory());
        private readonly MessageRecorder _messages = new MessageRecorder();
        private readonly SetupStatusProvider _status = new SetupStatusProvider();
        private readonly RecordingProcessStarter _processStarter = new RecordingProcessStarter();

        /// <summary>
        /// The empty license checker refuses every key, and that refusal drives the offline
        /// activation path in the good-input test.
        /// </summary>
        private StartViewModel CreateStart() => new StartViewModel(new ProfessionalEditionProperties(), _translationUpdater,
            new TranslationHelper(new TranslationFactory()), new EmptyLicenseCheckerBuilder(), _messages.Request, new InteractionInvoker(),
            new PdfArchitectTool(new RuntimeFileLocationProvider(), new FileWrap(), _processStarter), new LicenseStatusHelper(),
            new UrlOpenCommand(_processStarter), new FakeUpdateManager(), new EnvironmentWrap(), _status, new InstallDirectoryHelper(new DirectoryWrap()));

        [Fact]
        public void Start_InaccessibleDirectory_ShowsAMessageAndStays()
        {
            // A file placed at the install path makes the directory inaccessible.
            Directory.CreateDirectory(Path.GetDirectoryName(InstallDir));
            File.WriteAllText(InstallDir, "");
            var start = CreateStart();

            var step = start.ExecuteWorkflowStep(new UserInput { InstallDirectory = InstallDir });
            start.InstallCommand.Execute(null);

            Assert.Equal(MessageIcon.Error, Assert.IsType<MessageInteraction>(Assert.Single(_messages.Raised)).Icon);
            // The step stays pending, so the wizard does not move on.
            Assert.False(step.IsCompleted);
        }

        [Fact]
        public async Task Start_GoodInput_CompletesAndNeedsOfflineActivationAfterTheRefusal()
        {
            var start = CreateStart();
            // Starting from the parent of InstallDir with a padded key, the step appends the
            // program folder, which gives back InstallDir, and trims " KEY " to "KEY".
            var input = new UserInput { InstallDirectory = Path.GetDirectoryName(InstallDir), LicenseKey = " KEY " };

            var step = start.ExecuteWorkflowStep(input);
            start.InstallCommand.Execute(null);
            await step;

            Assert.Equal(InstallDir, input.InstallDirectory);
            Assert.Equal("KEY", input.LicenseKey);
            // The refused online activation switches the input to offline activation without
            // raising any message.
            Assert.True(input.UsesOfflineActivation);
            Assert.Empty(_messages.Raised);
            Assert.Equal("Install", start.InstallButtonText);
        }

        [Fact]
        public async Task Progress_RunsSetup_PassesOnProgressAndStoresTheResult()
        {
            // Default file locations make this a real install into InstallDir.
            var progress = new ProgressAdOfferViewModel(new BannerManagerDefault(), _translationUpdater, CreateSetupRunner(new FileLocations()),
                _status, _processStarter, new WindowHandleProvider());
            var values = new List<int>();
            // Collects every value reported through the Progress change notification, and the run
            // must reach 100.
            progress.PropertyChanged += (sender, args) => { if (args.PropertyName == "Progress") values.Add(progress.Progress); };

            await progress.ExecuteWorkflowStep(new UserInput { InstallDirectory = InstallDir });

            Assert.Contains(100, values);
            Assert.NotNull(progress.CurrentAction);
            Assert.Equal(SetupResult.Success, _status.Status.SetupResult);
            Assert.Equal(ExitReason.Success, _status.Status.ExitReason);
        }

        [Fact]
        public async Task CheckMsi_WaitsForTheOtherSetup_AndFreesItsMutex()
        {
            // Holding the global installer mutex makes the step required and keeps it waiting.
            // Releasing the mutex lets the step finish, and WaitOne(0) succeeding afterwards shows
            // the step no longer holds it.
            using (var msi = new Mutex(true, @"Global\_MSIExecute"))
            {
                var checkMsi = new CheckMsiViewModel(_translationUpdater, new MutexHelper());
                Assert.True(checkMsi.IsStepRequired(new UserInput()));
                var step = checkMsi.ExecuteWorkflowStep(new UserInput());
                msi.ReleaseMutex();
                await step;
                Assert.True(msi.WaitOne(0));
            }
        }

        private FreeFinalViewModel CreateFinal() => new FreeFinalViewModel(_translationUpdater, new UrlOpenCommand(_processStarter),
            new PDFCreatorVersionHelper(), new ProfessionalEditionProperties(), new BannerManagerDefault(), _status, _processStarter);

        [Fact]
        public void ErrorAndFinal_AreRequiredExactlyWhenTheResultSaysSo()
        {
            var error = new ErrorViewModel(_translationUpdater, _status, CreateSetupRunner(new FileLocations()), new ProfessionalEditionProperties(),
                new UrlOpenCommand(_processStarter));
            var final = CreateFinal();

            // Walks every enum value. The error step is wanted only for Failed, and the final step
            // only for Success and SuccessWithProblems.
            foreach (SetupResult result in Enum.GetValues(typeof(SetupResult)))
            {
                _status.Status.SetupResult = result;
                Assert.Equal(result == SetupResult.Failed, error.IsStepRequired(new UserInput()));
                Assert.Equal(result == SetupResult.Success || result == SetupResult.SuccessWithProblems, final.IsStepRequired(new UserInput()));
            }
        }

        [Fact]
        public async Task Final_StartsTheInstalledProgram()
        {
            var final = CreateFinal();

            var step = final.ExecuteWorkflowStep(new UserInput { InstallDirectory = InstallDir });
            final.FinishCommand.Execute(null);
            await step;

            // Finishing launches exactly one process: the executable inside the install directory.
            Assert.Equal(new[] { Path.Combine(InstallDir, "PDFCreator.exe") }, _processStarter.Started);
        }
    }
}
