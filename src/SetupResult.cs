/*
 * Setup outcomes; without explicit values Unknown is 0, so it is the default.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public enum SetupResult
    {
        Unknown,
        Failed,
        SuccessWithProblems,
        Success
    }
}
