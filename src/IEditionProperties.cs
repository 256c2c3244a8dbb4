/*
 * Describes the edition-specific behaviour the setup reads. For example, ApplicationLogoControl
 * builds a resource key from EditionName and shows extra text only for the edition named "Custom".
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public interface IEditionProperties
    {
        string EditionName { get; }
        int InstallCheckProductID { get; }
        string PrioritySupportKey { get; }
        bool OfferPdfArchitect { get; }
        bool OfferHotFolder { get; }
        bool OfferImages2Pdf { get; }
        bool ShowProxyConfig { get; }
        string UpdateInfoUrl { get; }
        string UpdateInfoUrlSectionname { get; }
        bool InstallPrinter { get; }
        bool AllowSilentInDomain { get; }
    }
}
