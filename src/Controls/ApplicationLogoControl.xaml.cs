/*
 * Code-behind for a logo control that picks its displayed content and optional caption from the
 * static edition settings. The edition settings must be assigned before the first control is
 * created, because the constructor reads them at once.
 */
using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.Controls
{
    /// <summary>
    ///     Interaction logic for ApplicationLogoControl.xaml
    /// </summary>
    public partial class ApplicationLogoControl : UserControl
    {
        /// <summary>
        /// Static and shared by every instance; the getter is private, so only this class reads it,
        /// and it starts as the professional edition.
        /// </summary>
        public static IEditionProperties EditionProperties { private get; set; } = new ProfessionalEditionProperties();

        public string CustomText
        {
            get
            {
                // Only an edition named exactly "Custom" shows text; every other edition gets an
                // empty string.
                if (EditionProperties.EditionName != "Custom")
                    return "";

                // An empty or null expiry date gives the plain custom text; otherwise the date is
                // appended after " - ".
                return string.IsNullOrEmpty(Properties.Resources.TrialExpireDate) ? Properties.Resources.CustomText : Properties.Resources.CustomText + " - " + Properties.Resources.TrialExpireDate;
            }
        }

        public ApplicationLogoControl()
        {
            // Spaces are stripped from the edition name, so "Terminal Server" would become the key
            // "PDFCreator.TerminalServer".
            var resourceKey = "PDFCreator." + EditionProperties.EditionName.Replace(" ", "");
            InitializeComponent();
            // FindResource throws if no resource has that key; it runs after InitializeComponent
            // so that the XAML-defined ContentControl exists.
            ContentControl.Content = FindResource(resourceKey);
        }
    }
}
