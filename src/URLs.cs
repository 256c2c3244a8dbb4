/*
 * Holds the web addresses used by the setup as string constants. Because they are const, each
 * value is compiled into every assembly that references it, so changing an address means
 * rebuilding those assemblies as well as this one. The class is static and has no other members,
 * so it serves only as a container for these values.
 */
namespace taldario.PDFCreator.Setup.GUI
{
    public static class URLs
    {
        public const string Forums = "https://go.vendor.example/forums";
        public const string KnowledgeBaseUrl = "https://go.vendor.example/knowledgebase";

        public const string LicenseAgreementUrl = "https://go.vendor.example/license-agreement";

        public const string OfflineActivationUrl = "https://go.vendor.example/pdfcreator/offline-activation";

        public const string TaldarioWebsiteUrl = "https://www.vendor.example";

        public const string BusinessHintUrl = "https://go.vendor.example/pdfcreator/setup/premium-hint";

        public const string PrioritySupport = "https://go.vendor.example/priority-support";

        public const string PrivacyPolicyUrl = "https://go.vendor.example/privacy-policy";

        public const string ShopUrl = "https://go.vendor.example/pdfcreator/setup/shop";

        public const string BannersListUrl = "https://go.vendor.example/pdfcreator/banners/v1";

        public const string PDFCreatorOnline = "https://go.vendor.example/pdfcreator/setup/pdfcreator-online";

        public const string TerminalServerInfoUrl = "https://go.vendor.example/pdfcreator/setup/terminal-server-info";
    }
}
