/*
 * A title and a text with no model (object).
 */
using System;

namespace Shared.Core.MVVM
{
    public class LabelLabelViewModel<TTitle, TText> : LabelLabelViewModel<TTitle, TText, object>
    {
        public LabelLabelViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }
    }
}
