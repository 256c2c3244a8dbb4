/*
 * Code-behind for a progress banner that passes the banner definition's link into its button
 * command.
 */
using taldario.PDFCreator.Setup.Banners;
using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.DefaultBanners
{
    /// <summary>
    ///     Interaction logic for ProfessionalProgressViewBanner.xaml
    /// </summary>
    public partial class ProfessionalProgressViewBanner : UserControl
    {
        public ProfessionalProgressViewBanner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null bannerDefinition throws; the bound command receives Link as its parameter when
        /// clicked.
        /// </summary>
        public ProfessionalProgressViewBanner(BannerDefinition bannerDefinition)
        {
            InitializeComponent();

            Button.CommandParameter = bannerDefinition.Link;
        }
    }
}
