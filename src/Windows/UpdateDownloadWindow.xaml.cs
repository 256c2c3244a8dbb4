/*
 * Starts the download as soon as the window loads and closes the window when the view model raises
 * Finished.
 */
using System.Windows;
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.Windows
{
    public partial class UpdateDownloadWindow : Window
    {
        public UpdateDownloadWindow(UpdateDownloadViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.Finished += Close;
            Loaded += async (sender, args) => await viewModel.Download();
        }
    }
}
