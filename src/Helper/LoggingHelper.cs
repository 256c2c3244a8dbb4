/*
 * Replaces the whole NLog configuration with one file target that receives Info and above from
 * every logger. SetupRunner later reads the same file name to merge logs.
 */
using NLog;
using NLog.Config;
using NLog.Targets;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class LoggingHelper : ILoggingHelper
    {
        public string LogFilename => "PDFCreator-Setup.log";

        public void InitLogging()
        {
            var config = new LoggingConfiguration();
            var fileTarget = new FileTarget { Name = "log", FileName = LogFilename };

            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Info, fileTarget));
            LogManager.Configuration = config;
        }
    }
}
