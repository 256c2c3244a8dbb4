/*
 * Process starter that starts nothing. Each StartWithSameElevation overload returns null instead
 * of an IProcess, so a caller that uses the result must handle null; the unelevated overloads
 * simply return.
 */
using taldario.PDFCreator.Setup.Helper;
using System.Diagnostics;
using SystemInterface.Diagnostics;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeProcessStarter : IProcessStarter
    {
        public IProcess StartWithSameElevation(string fileName)
        {
            // Null is returned rather than a process object.
            return null;
        }

        public IProcess StartWithSameElevation(string fileName, string arguments)
        {
            return null;
        }

        public IProcess StartWithSameElevation(ProcessStartInfo startInfo)
        {
            return null;
        }

        public void StartUnelevated(string fileName)
        {
        }

        public void StartUnelevated(string fileName, string arguments)
        {
        }
    }
}
