/*
 * Icons a message can show: warning, error, question, or info.
 */
namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    public enum MessageIcon
    {
        Warning,
        Error,
        Question,
        Info
    }
}
