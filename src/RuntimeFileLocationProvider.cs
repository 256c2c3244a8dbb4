/*
 * Locates the files shipped beside the setup executable in the application base directory.
 * PathSafe trims a trailing separator from that directory, so no doubled separator appears.
 */
using System;

namespace taldario.PDFCreator.Setup.GUI
{
    public class RuntimeFileLocationProvider : IRuntimeFileLocationProvider
    {
        public string ArchitectInstallerPath => PathSafe.Combine(AppDomain.CurrentDomain.BaseDirectory, "PDFArchitect-Setup.exe");
        public string PrinterHelperPath => PathSafe.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrinterHelper.exe");
        public string MsiFilePath => PathSafe.Combine(AppDomain.CurrentDomain.BaseDirectory, "PDFCreator.msi");
    }
}
