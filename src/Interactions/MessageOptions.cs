/*
 * Button sets a message can offer; the first member is 0 and the default.
 */
namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public enum MessageOptions
    {
        MoreInfoCancel,
        OK,
        OKCancel,
        RetryCancel,
        YesNoCancel,
        YesNo,
        YesCancel
    }
}
