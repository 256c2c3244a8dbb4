/*
 * Shows the setup's main window inside a new WPF application.
 */
using System.Windows;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Windows;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public class MainWindowLauncher : IMainWindowLauncher
    {
        private readonly MainWindowViewModel _mainWindowViewModel;

        public MainWindowLauncher(MainWindowViewModel mainWindowViewModel) => _mainWindowViewModel = mainWindowViewModel;

        /// <summary>
        /// Run blocks until the application shuts down. WPF allows one Application per AppDomain,
        /// so a second call throws.
        /// </summary>
        public void LaunchMainWindow(UserInput userInput) => new Application().Run(new MainWindow(_mainWindowViewModel, userInput));
    }
}
