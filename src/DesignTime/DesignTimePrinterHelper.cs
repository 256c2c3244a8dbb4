/*
 * Printer helper that returns a new empty printer list on every call.
 */
using taldario.PDFCreator.Setup.Shared.Helper;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimePrinterHelper : IPrinterHelper
    {
        public List<string> GetPdfCreatorPrinters()
        {
            return new List<string>();
        }
    }
}
