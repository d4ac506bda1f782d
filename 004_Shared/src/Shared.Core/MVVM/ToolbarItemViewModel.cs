/*
 * A ViewViewModel for toolbar items that passes the tap action and timeout through unchanged.
 */
using System;

namespace Shared.Core.MVVM
{
    public class ToolbarItemViewModel : ViewViewModel
    {
        public ToolbarItemViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }
    }
}
