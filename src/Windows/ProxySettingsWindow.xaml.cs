/*
 * Edits proxy settings bound to the view model. Only the OK button sets Success before closing, so
 * any other close leaves Success as it was.
 */
using System.Windows;
using taldario.PDFCreator.Setup.GUI.Interactions;

namespace taldario.PDFCreator.Setup.GUI.Windows
{
    public partial class ProxySettingsWindow : Window
    {
        private readonly ProxySettingsViewModel _viewModel;

        public ProxySettingsWindow(ProxySettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = _viewModel = viewModel;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.Success = true;
            Close();
        }
    }
}
