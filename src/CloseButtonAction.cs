/*
 * Lists the close-button behaviours; since numbering starts at 1, the default value 0 matches no
 * member.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public enum CloseButtonAction
    {
        CloseWithWarning = 1,
        Hidden = 2,
        CloseWithoutWarning = 3
    }
}
