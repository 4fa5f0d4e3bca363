// Stand-in for DevExpress MVVM's delegate commands (DevExpress.Mvvm, DevExpress.Mvvm.Native).
using System;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
    /// <summary>
    /// A command, always enabled, that runs an action on its parameter.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public DelegateCommand(Action<T> execute)
        {
            _execute = execute;
        }

        /// <summary>
        /// Handlers are dropped and never called in this stub, unlike DevExpress, whose
        /// RaiseCanExecuteChanged raises this event.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter is T value ? value : default(T));
        }
    }
}

namespace DevExpress.Mvvm.Native
{
    public static class DelegateCommandFactory
    {
        public static DelegateCommand<object> Create(Action execute)
        {
            return new DelegateCommand<object>(parameter => execute());
        }

        public static DelegateCommand<T> Create<T>(Action<T> execute)
        {
            return new DelegateCommand<T>(execute);
        }
    }
}
