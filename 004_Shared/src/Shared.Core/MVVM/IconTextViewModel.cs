/*
 * Icon and text with string text and no model.
 */
using System;

namespace Shared.Core.MVVM
{
    public class IconTextViewModel : IconTextViewModel<string, object>
    {
        public IconTextViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }
    }
}
