/*
 * Runs an Action<T> with the parameter cast to T. It runs only when the optional predicate allows
 * it and the TapGate interval since the last run has passed.
 */
using System;
using System.Windows.Input;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// Command with a typed parameter, an optional can-execute predicate and a double-tap interval.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;
        private readonly long _intervalMS;
        /// <summary>
        /// Null until the first run, so the first execution always passes the gate.
        /// </summary>
        private long? _lastExecuted;

        public DelegateCommand(Action<T> execute, long intervalMS = 0) : this(execute, null, intervalMS)
        {
        }

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute, long intervalMS = 0)
        {
            _execute = execute;
            _canExecute = canExecute;
            _intervalMS = intervalMS;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // The predicate gets the same cast parameter that the action would get.
            return _execute != null && (_canExecute == null || _canExecute(Cast(parameter)));
        }

        public void Execute(object parameter)
        {
            // The predicate is checked first, so a refused execution is not recorded as the last
            // run.
            if (!CanExecute(parameter) || !TapGate.Pass(ref _lastExecuted, _intervalMS))
            {
                return;
            }

            _execute(Cast(parameter));
        }

        private static T Cast(object parameter)
        {
            // A parameter of another type becomes default; e.g. a string passed to
            // DelegateCommand<int> gives 0.
            return parameter is T t ? t : default;
        }
    }
}
