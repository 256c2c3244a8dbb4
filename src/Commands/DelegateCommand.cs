/*
 * Provides a command that always runs a stored action, and a subclass that opens its string
 * parameter through the process starter's unelevated start.
 */
using System;
using System.Windows.Input;
using taldario.PDFCreator.Setup.Helper;

namespace taldario.PDFCreator.Setup.GUI.Commands
{
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;

        public DelegateCommand(Action<object> execute) => _execute = execute;

        /// <summary>
        /// Handlers are discarded, since CanExecute never changes its answer.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute(parameter);
    }

    public class UrlOpenCommand : DelegateCommand
    {
        /// <summary>
        /// The parameter is cast to string, so executing with a non-string parameter throws
        /// InvalidCastException.
        /// </summary>
        public UrlOpenCommand(IProcessStarter processStarter) : base(url => processStarter.StartUnelevated((string)url))
        {
        }
    }
}
