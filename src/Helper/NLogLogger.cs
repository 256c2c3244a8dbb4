/*
 * Adapts the shared ILogger interface to NLog, writing every message at Info level. Instances come
 * only from CreateLogger because the constructor is private, and the logger is named after this
 * class.
 */
using taldario.PDFCreator.Setup.Shared.Helper;
using NLog;
using ILogger = taldario.PDFCreator.Setup.Shared.Helper.ILogger;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class NLogLogger : ILogger
    {
        private readonly Logger _logger;

        private NLogLogger(Logger logger)
        {
            _logger = logger;
        }

        public void Log(string message)
        {
            _logger.Info(message);
        }

        public static NLogLogger CreateLogger()
        {
            return new NLogLogger(LogManager.GetCurrentClassLogger());
        }
    }
}
