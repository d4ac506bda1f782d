/*
 * Icon and text with a chosen text type and no model.
 */
using System;

namespace Shared.Core.MVVM
{
    public class IconTextViewModel<T> : IconTextViewModel<T, object>
    {
        public IconTextViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }
    }
}
