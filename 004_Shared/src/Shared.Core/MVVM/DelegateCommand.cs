using System;
using System.Windows.Input;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// Command that runs an action; a second execution within intervalMS of the last one is ignored (double tap).
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _execute;
        private readonly long _intervalMS;
        private long? _lastExecuted;

        public DelegateCommand(Action execute, long intervalMS = 0)
        {
            _execute = execute;
            _intervalMS = intervalMS;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _execute != null;
        }

        public void Execute(object parameter)
        {
            if (!CanExecute(parameter) || !TapGate.Pass(ref _lastExecuted, _intervalMS))
            {
                return;
            }

            _execute();
        }
    }

    internal static class TapGate
    {
        /// <summary>
        /// True when no execution happened in the last intervalMS milliseconds; records this one.
        /// </summary>
        public static bool Pass(ref long? lastExecuted, long intervalMS)
        {
            var now = Environment.TickCount64;
            if (intervalMS > 0 && lastExecuted.HasValue && now - lastExecuted.Value < intervalMS)
            {
                return false;
            }

            lastExecuted = now;
            return true;
        }
    }
}
