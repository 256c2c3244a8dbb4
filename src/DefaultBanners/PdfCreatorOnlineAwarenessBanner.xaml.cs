/*
 * Code-behind for a banner whose button receives the banner definition's link as its command
 * parameter.
 */
using taldario.PDFCreator.Setup.Banners;
using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.DefaultBanners
{
    /// <summary>
    ///     Interaction logic for PdfCreatorOnlineAwarenessBanner.xaml
    /// </summary>
    public partial class PdfCreatorOnlineAwarenessBanner : UserControl
    {
        public PdfCreatorOnlineAwarenessBanner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null bannerDefinition throws here; the link is handed to whatever command the XAML
        /// binds to Button.
        /// </summary>
        public PdfCreatorOnlineAwarenessBanner(BannerDefinition bannerDefinition)
        {
            InitializeComponent();

            Button.CommandParameter = bannerDefinition.Link;
        }
    }
}
