using System;

namespace taldario.PDFCreator.Setup.GUI
{
    /// <summary>
    /// The MSI package, PrinterHelper.exe and the PDF Architect setup lie beside the setup exe.
    /// </summary>
    public class RuntimeFileLocationProvider : IRuntimeFileLocationProvider
    {
        public string ArchitectInstallerPath => PathSafe.Combine(AppDomain.CurrentDomain.BaseDirectory, "PDFArchitect-Setup.exe");
        public string PrinterHelperPath => PathSafe.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinterHelper.exe");
        public string MsiFilePath => PathSafe.Combine(AppDomain.CurrentDomain.BaseDirectory, "PDFCreator.msi");
    }
}
