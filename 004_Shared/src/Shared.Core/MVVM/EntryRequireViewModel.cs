/*
 * An entry that may be required, with no model type (object).
 */
using System;

namespace Shared.Core.MVVM
{
    public class EntryRequireViewModel : EntryRequireViewModel<object>
    {
        public EntryRequireViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }
    }
}
