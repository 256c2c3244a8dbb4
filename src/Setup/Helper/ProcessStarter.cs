/*
 * Starts processes. All three same-elevation overloads end in the ProcessStartInfo overload, which
 * wraps the started process in a ProcessWrap. StartUnelevated goes through the shell and returns
 * nothing.
 */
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
    }

    public class ProcessStarter : IProcessStarter
    {
        public IProcess StartWithSameElevation(string fileName) => StartWithSameElevation(new ProcessStartInfo(fileName));

        public IProcess StartWithSameElevation(string fileName, string arguments)
        {
            return StartWithSameElevation(new ProcessStartInfo(fileName, arguments));
        }

        public IProcess StartWithSameElevation(ProcessStartInfo startInfo) => new ProcessWrap(Process.Start(startInfo));

        public void StartUnelevated(string fileName)
        {
            // Shell execute lets a URL or document open in its registered handler, which
            // UrlOpenCommand relies on.
            Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
        }
    }
}
