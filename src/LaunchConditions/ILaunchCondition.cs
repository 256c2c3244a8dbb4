/*
 * Checks one launch condition and returns an ExitReason, depending on whether the run is
 * interactive.
 */
namespace taldario.PDFCreator.Setup.GUI.LaunchConditions
{
    public interface ILaunchCondition
    {
        ExitReason CheckCondition(bool isInteractive);
    }
}
