/*
 * A label with a chosen text type and no model.
 */
using System;

namespace Shared.Core.MVVM
{
    public class LabelViewModel<T> : LabelViewModel<T, object>
    {
        public LabelViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        /// <summary>
        /// Chains to this(), so the default action and interval are set before Text.
        /// </summary>
        public LabelViewModel(T text) : this()
        {
            Text = text;
        }
    }
}
