/*
 * Update manager that always reports no update, returning a completed task and ignoring the
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using taldario.PDFCreator.Setup.GUI.Manager;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal partial class DesignTimeUpdateManager : IUpdateManager
    {
        public Task<bool> CheckAndMaybeInstallUpdate(CancellationToken cancellationToken)
        {
            return Task.FromResult(false);
        }
    }
}
