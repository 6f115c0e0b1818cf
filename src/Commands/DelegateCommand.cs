/*
 * Adapts plain delegates to WPF's ICommand: Execute runs the stored action and CanExecute asks the
 * stored predicate. Both ignore the command parameter.
 */
using System;
using System.Windows.Input;

namespace MainApp.Commands
{
    internal class DelegateCommand : ICommand
    {
        private Action _executeCallback;
        private Func<bool> _canExecuteCallback;

        /// <summary>
        /// The single-argument form makes the command always executable by supplying a predicate
        /// that returns true.
        /// </summary>
        public DelegateCommand(Action executeCallback) : this(executeCallback, () => { return true; })
        {
        }

        public DelegateCommand(Action executeCallback, Func<bool> canExecuteCallback)
        {
            _executeCallback = executeCallback;
            _canExecuteCallback = canExecuteCallback;
        }

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Call this after the state the predicate reads has changed, so that controls bound to the
        /// command ask CanExecute again.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, new EventArgs());
        }

        public bool CanExecute(object parameter)
        {
            return _canExecuteCallback();
        }

        public void Execute(object parameter)
        {
            _executeCallback();
        }

        #endregion
    }
}
