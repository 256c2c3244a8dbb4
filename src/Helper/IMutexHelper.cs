/*
 * Checks whether a named mutex exists, or waits asynchronously for it.
 */
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IMutexHelper
    {
        bool Exists(string mutexName);

        Task WaitForMutex(string mutexName);
    }
}
