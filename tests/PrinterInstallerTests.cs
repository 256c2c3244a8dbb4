/*
 * Checks PrinterInstaller against printers registered under the spooler registry key. It covers
 * which printers on the pdfcmon port are found, whether their ports point back at the executable
 * in InstallDir, and whether names the installer is given are recreated.
 */
namespace taldario.PDFCreator.Setup.GUI.Tests
{
    public class PrinterInstallerTests : TestEnvironment
    {
        private string PdfCreatorExe => Path.Combine(InstallDir, "PDFCreator.exe");

        public PrinterInstallerTests()
        {
            // Each TestEnvironment instance picks a new InstallDir, so the folder is created per
            // test.
            Directory.CreateDirectory(InstallDir);
        }

        [Fact]
        public async Task ExistingPrinters_AreUpdatedAndNoNewPrinterIsInstalled()
        {
            AddPrinter("Office", "pdfcmon");
            // A printer on another port must stay untouched and gain no port application.
            AddPrinter("Laser", "LPT1:");

            // The lost-printer list is empty and one pdfcmon printer already exists, so it is
            // updated and no default printer is added.
            Assert.True(await CreatePrinterInstaller(new FileLocations()).InstallOrUpdatePrinterIfRequired(InstallDir, new string[0]));

            Assert.Equal(new[] { "Office" }, new PrinterHelper().GetPdfCreatorPrinters());
            Assert.Equal(PdfCreatorExe, PortApplication("Office"));
            Assert.Null(PortApplication("Laser"));
        }

        [Fact]
        public async Task FailedInstall_IsRepaired()
        {
            // The spooler refuses to install a printer whose name is taken, here by a printer on another port.
            AddPrinter("PDFCreator", "LPT1:");

            Assert.True(await CreatePrinterInstaller(new FileLocations()).InstallOrUpdatePrinterIfRequired(InstallDir, new string[0]));

            Assert.Equal(new[] { "PDFCreator" }, new PrinterHelper().GetPdfCreatorPrinters());
            Assert.Equal(PdfCreatorExe, PortApplication("PDFCreator"));
        }

        [Fact]
        public async Task MissingPrinters_AreAddedBack()
        {
            // The lost name is recreated and the default printer is added because none existed.
            // Sorting makes the comparison independent of enumeration order.
            Assert.True(await CreatePrinterInstaller(new FileLocations()).InstallOrUpdatePrinterIfRequired(InstallDir, new[] { "Lost Printer" }));

            Assert.Equal(new[] { "Lost Printer", "PDFCreator" }, new PrinterHelper().GetPdfCreatorPrinters().OrderBy(p => p));
        }
    }
}
