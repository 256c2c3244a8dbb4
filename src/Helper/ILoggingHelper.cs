/*
 * Exposes the log file name and a method that initialises logging.
 */
namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface ILoggingHelper
    {
        string LogFilename { get; }

        void InitLogging();
    }
}
