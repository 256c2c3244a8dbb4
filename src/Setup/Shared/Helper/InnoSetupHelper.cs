/*
 * Reports whether an Inno Setup installation of PDFCreator is registered, judging only by whether
 * its uninstall key exists under HKLM. The result is logged on each call.
 */
using Microsoft.Win32;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IInnoSetupHelper
    {
        bool IsPdfcreatorInnoSetupInstalled();
    }

    public class InnoSetupHelper : IInnoSetupHelper
    {
        private const string InnoSetupUninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PDFCreator_is1";
        private readonly ILogger _logger;

        public InnoSetupHelper(ILogger logger) => _logger = logger;

        public bool IsPdfcreatorInnoSetupInstalled()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(InnoSetupUninstallKey))
            {
                _logger.Log("Inno Setup installation found: " + (key != null));
                return key != null;
            }
        }
    }
}
