/*
 * Tests the optional wizard steps. Each step decides through IsStepRequired whether it runs, then
 * waits in ExecuteWorkflowStep until a command lets it finish. Refusals come from
 * EmptyLicenseCheckerBuilder and FakeLogonCheck, and MessageRecorder catches the error messages
 * those refusals cause.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class OtherStepsTests : TestEnvironment
    {
        private readonly TranslationUpdater _translationUpdater = new TranslationUpdater(new TranslationFactory());
        private readonly MessageRecorder _messages = new MessageRecorder();

        [Fact]
        public void OfflineActivation_IsRequiredAfterARefusal_AndItsAnswerIsRefusedWithAMessage()
        {
            var offline = new OfflineActivationViewModel(_translationUpdater, new EmptyLicenseCheckerBuilder(), new LicenseStatusHelper(),
                _messages.Request, new SetupStatusProvider(), new EnvironmentWrap());
            var input = new UserInput { LicenseKey = "KEY", UsesOfflineActivation = true };

            Assert.True(offline.IsStepRequired(input));
            var step = offline.ExecuteWorkflowStep(input);
            offline.ActivationAnswer = "answer";
            offline.ActivateCommand.Execute(null);

            // An activation request text is produced even though the checker refuses the answer.
            Assert.NotEmpty(offline.ActivationRequest);
            Assert.Equal(MessageIcon.Error, Assert.IsType<MessageInteraction>(Assert.Single(_messages.Raised)).Icon);
            // The refused answer leaves the step open.
            Assert.False(step.IsCompleted);
        }

        [Fact]
        public async Task ServiceConfig_BlocksAFailedLogon_AndPassesAPickedUser()
        {
            var logon = new FakeLogonCheck();
            var service = new ServiceConfigViewModel(_translationUpdater, new DirectoryObjectPicker(), _messages.Request, logon);
            var input = new UserInput { ServiceUsername = "svc", ServicePassword = "secret" };

            Assert.True(service.IsStepRequired(input));
            var step = service.ExecuteWorkflowStep(input);
            // The fake starts out refusing logon, so Next raises one message and keeps the step
            // open.
            service.NextCommand.Execute(null);
            Assert.Single(_messages.Raised);
            Assert.False(step.IsCompleted);

            // Picking a user replaces the typed name with a qualified name ending in the current
            // account name, as the final assertion shows.
            service.PickUserCommand.Execute(null);
            logon.CanLogonResult = true;
            service.NextCommand.Execute(null);
            await step;

            Assert.EndsWith("\\" + System.Environment.UserName, input.ServiceUsername);
            // A service username is what makes this step required, so an empty input skips it.
            Assert.False(service.IsStepRequired(new UserInput()));
        }

        [Fact]
        public async Task ArchitectSecondChance_IsOfferedWhenNeitherChosenNorInstalled_AndAcceptingInstallsIt()
        {
            var tool = new PdfArchitectTool(new RuntimeFileLocationProvider(), new FileWrap(), new ProcessStarter());
            var secondChance = new ArchitectSecondChanceViewModel(_translationUpdater, tool);
            var input = new UserInput { InstallDirectory = InstallDir };
            System.IO.Directory.CreateDirectory(InstallDir);

            // An input that already chose the architect tool skips the offer.
            Assert.False(secondChance.IsStepRequired(new UserInput { PdfArchitectIsSelected = true }));
            Assert.True(secondChance.IsStepRequired(input));
            var step = secondChance.ExecuteWorkflowStep(input);
            secondChance.YesCommand.Execute(null);
            await step;
            Assert.True(input.PdfArchitectIsSelected);

            // The install runs in the background, so the loop polls the uninstall entry every 100
            // ms for up to 100 tries, about ten seconds in all.
            tool.CopyAndInstallInBackground(input);
            object campaign = null;
            for (var i = 0; i < 100 && campaign == null; i++, Thread.Sleep(100))
                using (var key = Registry.LocalMachine.OpenSubKey(UninstallKey + @"\PDF Architect"))
                    campaign = key?.GetValue("Campaign");

            // The uninstall entry carries the second-chance campaign value passed to the
            // installer.
            Assert.Equal("setup_secondchance", campaign);
            // Once the tool is installed, the offer is no longer required even for an input that
            // did not choose it.
            Assert.False(secondChance.IsStepRequired(new UserInput()));
        }
    }
}
