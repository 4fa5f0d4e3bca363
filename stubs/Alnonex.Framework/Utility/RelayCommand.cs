// Stand-in for the Alnonex platform's commands (Alnonex.Framework.Utility). Uses WPF's CommandManager.
using System;
using System.Windows.Input;

namespace Alnonex.Framework.Utility
{
    /// <summary>
    /// A command that runs an action on its parameter, enabled while canExecute (if given)
    /// returns true for it.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            _execute(Cast(parameter));
        }

        private static T Cast(object parameter)
        {
            return parameter is T value ? value : default(T);
        }
    }

    /// <summary>
    /// A command that runs an action, enabled while canExecute (if given) returns true.
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action execute, Func<bool> canExecute = null)
            : base(_ => execute(), canExecute == null ? (Func<object, bool>)null : _ => canExecute())
        {
        }
    }
}
