/*
 * An entry with no model type (object).
 */
using System;

namespace Shared.Core.MVVM
{
    public class EntryViewModel : EntryViewModel<object>
    {
        public EntryViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }
    }
}
