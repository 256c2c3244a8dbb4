/*
 * Hosts the setup wizard: once loaded, it runs the whole workflow and closes when the workflow
 * ends or the view model asks. A user close is vetoed while MayClose is false, and _mayClose lets
 * the window's own closes through.
 */
using System.Windows;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.Windows
{
    public partial class MainWindow : Window
    {
        private bool _mayClose;

        public MainWindow(MainWindowViewModel viewModel, UserInput userInput)
        {
            InitializeComponent();
            DataContext = viewModel;
            viewModel.CloseRequested += CloseWindow;
            Loaded += async (sender, args) =>
            {
                await viewModel.RunWorkflow(userInput);
                CloseWindow();
            };
            Closing += (sender, args) => args.Cancel = !_mayClose && !viewModel.MayClose();
        }

        private void CloseWindow()
        {
            _mayClose = true;
            Close();
        }
    }
}
