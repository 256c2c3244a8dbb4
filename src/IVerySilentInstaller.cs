/*
 * Runs an installation asynchronously and returns an ExitReason.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface IVerySilentInstaller
    {
        Task<ExitReason> Run(UserInput userInput);
    }
}
