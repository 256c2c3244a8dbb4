/*
 * Names the two banner slots as string constants: progress and final.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public static class BannerSlots
    {
        public const string ProgressSlot = "setup_progress";
        public const string FinalSlot = "setup_final";
    }
}
