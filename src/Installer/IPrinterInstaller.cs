/*
 * Installs printers asynchronously, reporting success as a bool, either for a list of missing
 * printers or for one printer through a helper executable.
 */
using SystemInterface.Diagnostics;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public interface IPrinterInstaller
    {
        Task<bool> InstallOrUpdatePrinterIfRequired(string installDir, IEnumerable<string> missingPrinters);

        Task<bool> AddPrinter(string printerHelperExe, string printerName);
    }
}
