/*
 * Implements INotifyPropertyChanged for view models. SetProperty writes a backing field and raises
 * PropertyChanged only when the new value differs, then returns whether it changed; the overload
 * taking an Action runs that action only after such a change. RaisePropertyChanged routes through
 * the virtual OnPropertyChanged, so a subclass can intercept every notification there.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Shared.Core.MVVM
{
    public partial class BindableBase : INotifyPropertyChanged
    {
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.OnPropertyChanged(propertyName);
        }

        protected virtual bool SetProperty<T>(ref T storage, T value, Action action, [CallerMemberName] string propertyName = null)
        {
            var result = this.SetProperty(ref storage, value, propertyName);
            if (result && action != null)
            {
                action.Invoke();
            }

            return result;
        }

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            // object.Equals treats two nulls as equal and otherwise uses the stored value's own
            // Equals, so assigning an equal value raises nothing and returns false.
            if (object.Equals(storage, value))
            {
                return false;
            }
            storage = value;
            this.RaisePropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
