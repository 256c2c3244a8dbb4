/*
 * Fixed answers to edition questions for the Professional edition: every boolean property returns
 * true, and the update info comes from this edition's own URL and ini section name.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public class ProfessionalEditionProperties : IEditionProperties
    {
        public string EditionName => "Professional";
        public int InstallCheckProductID => 2;
        public string PrioritySupportKey => "professional";
        public bool OfferPdfArchitect => true;
        public bool OfferHotFolder => true;
        public bool OfferImages2Pdf => true;
        public bool ShowProxyConfig => true;
        public string UpdateInfoUrl => "https://go.vendor.example/pdfcreator/setup/update-info/professional";
        /// <summary>
        /// Must match the section header in the downloaded update info; UpdateManager compares it
        /// ignoring case.
        /// </summary>
        public string UpdateInfoUrlSectionname => "PDFCreatorProfessional";
        public bool InstallPrinter => true;
        public bool AllowSilentInDomain => true;
    }
}
