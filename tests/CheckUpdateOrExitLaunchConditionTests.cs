/*
 * Checks how the launch condition classifies an existing install by reading the uninstall registry
 * tree, which TestEnvironment clears before each test. The condition reports in two places: its
 * return value and the shared SetupStatusProvider. Each test seeds the registry, calls Check once,
 * then inspects _status and any interactions that RecordingInvoker captured.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class CheckUpdateOrExitLaunchConditionTests : TestEnvironment
    {
        private readonly SetupStatusProvider _status = new SetupStatusProvider();
        private readonly RecordingInvoker _invoker = new RecordingInvoker();

        /// <summary>
        /// Builds a fresh condition on every call but hands it the same _status and _invoker
        /// fields, so assertions can read what the check wrote there afterwards.
        /// </summary>
        private ExitReason Check() => new CheckUpdateOrExitLaunchCondition(new TranslationFactory(), new PDFCreatorVersionHelper(), _status,
            new InnoSetupHelper(NLogLogger.CreateLogger()), _invoker, new AppSearchWrapper()).CheckCondition(true);

        /// <summary>
        /// Writes one uninstall entry with a display version and an upgrade code. The tests expect
        /// "5.0.0" to stop setup and "4.9.9" to count as an update, so the stored version is
        /// compared against the version being installed.
        /// </summary>
        private static void RecordInstalledVersion(string version)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey + @"\{PRODUCT}"))
            {
                key.SetValue("DisplayVersion", version);
                key.SetValue("UpgradeCode", "{00190582-D6FB-4770-B514-F83758FCD7A2}");
            }
        }

        [Fact]
        public void InnoSetupInstall_IsAnUpdate()
        {
            // Only the presence of this key matters, so it is created empty and disposed at once.
            Registry.LocalMachine.CreateSubKey(UninstallKey + @"\PDFCreator_is1").Dispose();

            Assert.Equal(ExitReason.Success, Check());
            Assert.True(_status.Status.IsUpdate);
        }

        [Fact]
        public void NothingInstalled_IsAFreshInstall()
        {
            Assert.Equal(ExitReason.Success, Check());
            Assert.False(_status.Status.IsUpdate);
        }

        [Fact]
        public void OlderVersion_IsAnUpdate()
        {
            RecordInstalledVersion("4.9.9");

            Assert.Equal(ExitReason.Success, Check());
            Assert.True(_status.Status.IsUpdate);
        }

        [Fact]
        public void SameVersion_StopsSetupWithAMessage()
        {
            RecordInstalledVersion("5.0.0");

            Assert.Equal(ExitReason.SameOrHigherVersionInstalled, Check());
            Assert.Equal(ExitReason.SameOrHigherVersionInstalled, _status.Status.ExitReason);
            Assert.False(_status.Status.IsUpdate);
            // Exactly one interaction may be raised, and it must be a message with the error icon.
            Assert.Equal(MessageIcon.Error, Assert.IsType<MessageInteraction>(Assert.Single(_invoker.Invoked)).Icon);
        }

        private class RecordingInvoker : IInteractionInvoker
        {
            public List<IInteraction> Invoked { get; } = new List<IInteraction>();
            public void Invoke<T>(T interaction) where T : IInteraction => Invoked.Add(interaction);
        }
    }
}
