/*
 * Checks for an update and possibly installs it, reporting the outcome as a bool; the check can be
 * cancelled.
 */
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Manager
{
    public interface IUpdateManager
    {
        Task<bool> CheckAndMaybeInstallUpdate(CancellationToken cancellationToken);
    }
}
