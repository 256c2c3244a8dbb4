/*
 * Reads the local machine's printer entries from the registry and returns the names of those whose
 * Port value equals the port constant. If the Printers key cannot be opened, the result is an
 * empty list.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IPrinterHelper
    {
        List<string> GetPdfCreatorPrinters();
    }

    public class PrinterHelper : IPrinterHelper
    {
        private const string PrintersKey = @"SYSTEM\CurrentControlSet\Control\Print\Printers";
        private const string PdfCreatorPort = "pdfcmon";

        public List<string> GetPdfCreatorPrinters()
        {
            using (var printers = Registry.LocalMachine.OpenSubKey(PrintersKey))
            {
                if (printers == null)
                    return new List<string>();

                var names = new List<string>();
                // Each printer subkey is opened and disposed in turn. A subkey that fails to open
                // is skipped by the null check. A matching printer whose Name is not a string adds
                // null to the list.
                foreach (var name in printers.GetSubKeyNames())
                    using (var printer = printers.OpenSubKey(name))
                        if (printer?.GetValue("Port") as string == PdfCreatorPort)
                            names.Add(printer.GetValue("Name") as string);
                return names;
            }
        }
    }
}
