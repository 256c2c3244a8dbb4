/*
 * Installs, updates or repairs the product's printers by running a PrinterHelper executable as a
 * separate hidden process and reading its exit code. InstallOrUpdatePrinterIfRequired is the entry
 * point. It copies the helper into the install folder, picks update or install from the printers
 * already present, falls back to repair, then re-adds printers that went missing during setup.
 * Each helper run goes through RunPrinterHelper, which blocks a thread-pool thread until the
 * process exits.
 */
using taldario.PDFCreator.Setup.Helper;
using taldario.PDFCreator.Setup.Shared.Helper;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System;
using System.Threading.Tasks;
using NLog;
using SystemInterface.IO;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class PrinterInstaller : IPrinterInstaller
    {
        private readonly IRuntimeFileLocationProvider _runtimeFileLocationProvider;
        private readonly IEditionProperties _editionProperties;
        private readonly IProcessStarter _processStarter;
        private readonly IPrinterHelper _printerHelper;
        private readonly IFile _file;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public PrinterInstaller(IRuntimeFileLocationProvider runtimeFileLocationProvider, IEditionProperties editionProperties,
            IProcessStarter processStarter, IPrinterHelper printerHelper, IFile file)
        {
            _runtimeFileLocationProvider = runtimeFileLocationProvider;
            _editionProperties = editionProperties;
            _processStarter = processStarter;
            _printerHelper = printerHelper;
            _file = file;
        }

        /// <summary>
        /// Wraps arguments containing spaces in double quotes, so paths like "C:\Program
        /// Files\X\PDFCreator.exe" reach the helper as one argument. Other arguments pass through
        /// unchanged.
        /// </summary>
        private string EscapeArgument(string arg)
        {
            if (arg.Contains(" "))
                return "\"" + arg + "\"";
            return arg;
        }

        /// <summary>
        /// Exit code 0 is success and anything else is failure. The wait happens inside Task.Run,
        /// so callers awaiting this do not block.
        /// </summary>
        private async Task<bool> RunPrinterHelper(string printerHelperExe, string[] args)
        {
            return await Task.Run(() =>
            {
                var startInfo = new ProcessStartInfo(printerHelperExe);
                startInfo.Arguments = string.Join(" ", args.Select(EscapeArgument));
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                _logger.Info("Running PrinterHelper with arguments: {0}", startInfo.Arguments);

                using (var process = _processStarter.StartWithSameElevation(startInfo))
                {
                    // WaitForExit has no timeout, so this task stays pending until the helper
                    // exits.
                    process.WaitForExit();

                    _logger.Info("PrinterHelper returned with exit code {0}", process.ExitCode);

                    return process.ExitCode == 0;
                }
            });
        }

        /// <summary>
        /// Uses the slash-style /AddPrinter switch, unlike the double-dash switches of the update,
        /// install and repair runs.
        /// </summary>
        public async Task<bool> AddPrinter(string printerHelperExe, string printerName)
        {
            _logger.Info("Adding printer {0}", printerName);
            return await RunPrinterHelper(printerHelperExe, new string[] { "/AddPrinter", printerName });
        }

        /// <summary>
        /// Passes no printer name, only the switch and the application path.
        /// </summary>
        private async Task<bool> RunUpdatePrinter(string printerHelperExe, string pdfCreatorExe)
        {
            _logger.Info("Updating printer");
            var arguments = new string[] {
                "--updateprinter",
                "--portapplication",
                pdfCreatorExe
            };
            return await RunPrinterHelper(printerHelperExe, arguments);
        }

        private async Task<bool> RunInstallPrinter(string printerHelperExe, string pdfCreatorExe, string printerName)
        {
            _logger.Info("Installing printer {0}", printerName);
            var arguments = new string[] {
                "--installprinter",
                printerName,
                "--portapplication",
                pdfCreatorExe
            };

            return await RunPrinterHelper(printerHelperExe, arguments);
        }

        private async Task<bool> RunRepairPrinter(string printerHelperExe, string pdfCreatorExe, string printerName)
        {
            _logger.Info("Repairing printer {0}", printerName);
            var arguments = new string[] {
                "--repairprinter",
                printerName,
                "--portapplication",
                pdfCreatorExe
            };

            return await RunPrinterHelper(printerHelperExe, arguments);
        }

        public async Task<bool> InstallOrUpdatePrinterIfRequired(string installDir, IEnumerable<string> missingPrinters)
        {
            var missingPrinterList = missingPrinters.ToList();

            // There is nothing to do when this edition does not install printers and none went
            // missing. A missing printer forces the helper run even in such editions.
            if (_editionProperties.InstallPrinter == false && !missingPrinterList.Any())
                return true;

            try
            {
                var sourcePrinterHelperPath = _runtimeFileLocationProvider.PrinterHelperPath;
                var printerHelperPath = PathSafe.Combine(installDir, "PrinterHelper.exe");

                try
                {
                    // Copy printer helper
                    _logger.Info("Copying PrinterHelper.exe to: {0}", printerHelperPath);
                    // The copy only happens when the edition installs printers; otherwise the
                    // helper already in installDir is used. A failed copy ends the method with
                    // false.
                    if (_editionProperties.InstallPrinter)
                        _file.Copy(sourcePrinterHelperPath, printerHelperPath, true);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Error while copying PrinterHelper.exe");
                    return false;
                }

                var pdfcreatorExe = PathSafe.Combine(installDir, "PDFCreator.exe");
                var printerName = @"PDFCreator";
                bool success;

                // Any existing printer means update; none means a fresh install of a single
                // printer with the fixed name above.
                if (_printerHelper.GetPdfCreatorPrinters().Any())
                {
                    _logger.Warn("Updating printers");
                    success = await RunUpdatePrinter(printerHelperPath, pdfcreatorExe);
                }
                else
                {
                    _logger.Warn("Installing printers");
                    success = await RunInstallPrinter(printerHelperPath, pdfcreatorExe, printerName);
                }

                // Repair is a fallback whose result is not checked; the method still goes on and
                // returns true.
                if (!success)
                {
                    _logger.Warn("Installing printers failed, trying to repair the printers");
                    await RunRepairPrinter(printerHelperPath, pdfcreatorExe, printerName);
                }

                // Each printer lost during setup is re-added one by one, and individual failures
                // are ignored.
                if (missingPrinterList.Any())
                {
                    _logger.Warn("Add missing printers");
                    foreach (var printer in missingPrinterList)
                    {
                        await RunPrinterHelper(printerHelperPath, new[] { "/AddPrinter", printer });
                    }
                }

                return true;
            }
            catch
            {
                // Any exception, such as the helper failing to start, turns into false.
                return false;
            }
        }
    }
}
