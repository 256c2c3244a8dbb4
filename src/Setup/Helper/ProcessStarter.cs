using System.Diagnostics;
using SystemInterface.Diagnostics;
using SystemWrapper.Diagnostics;

namespace taldario.PDFCreator.Setup.Helper
{
    public interface IProcessStarter
    {
        IProcess StartWithSameElevation(string fileName);
        IProcess StartWithSameElevation(string fileName, string arguments);
        IProcess StartWithSameElevation(ProcessStartInfo startInfo);
        void StartUnelevated(string fileName);
        void StartUnelevated(string fileName, string arguments);
    }

    public class ProcessStarter : IProcessStarter
    {
        public IProcess StartWithSameElevation(string fileName)
        {
            return StartWithSameElevation(new ProcessStartInfo(fileName));
        }

        public IProcess StartWithSameElevation(string fileName, string arguments)
        {
            return StartWithSameElevation(new ProcessStartInfo(fileName, arguments));
        }

        public IProcess StartWithSameElevation(ProcessStartInfo startInfo)
        {
            return new ProcessWrap(Process.Start(startInfo));
        }

        public void StartUnelevated(string fileName)
        {
            StartUnelevated(fileName, "");
        }

        /// <summary>
        /// Starts through the shell and does not wait. URLs open in the default browser.
        /// </summary>
        public void StartUnelevated(string fileName, string arguments)
        {
            Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = true });
        }
    }
}
