/*
 * Possible answers to a message; Cancel is 0 and therefore the default.
 */
namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public enum MessageResponse
    {
        Cancel,
        MoreInfo,
        No,
        OK,
        Skip,
        Retry,
        Yes
    }
}
