/*
 * A provider holds one mutable SetupStatus whose update flag, exit reason and result workflow
 * steps read and write.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public class SetupStatus
    {
        public bool IsUpdate { get; set; }
        public ExitReason ExitReason { get; set; }
        public SetupResult SetupResult { get; set; }
    }

    public class SetupStatusProvider : ISetupStatusProvider
    {
        public SetupStatus Status { get; } = new SetupStatus();
    }
}
