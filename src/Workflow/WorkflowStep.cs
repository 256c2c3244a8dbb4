/*
 * Identifies the workflow steps with explicit, gapped values, so numeric order follows the listed
 * order and Unknown is 0.
 */
namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public enum WorkflowStep
    {
        Unknown = 0,
        StartStep = 1,
        OfflineActivationStep = 2,
        ServiceConfigStep = 3,
        ArchitectSecondChanceStep = 5,
        CheckMsiStep = 10,
        ProgressStep = 50,
        ErrorStep = 75,
        FinalStep = 100
    }
}
