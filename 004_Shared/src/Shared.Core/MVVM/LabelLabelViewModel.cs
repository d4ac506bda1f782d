/*
 * A title and a text label, both strings.
 */
using System;

namespace Shared.Core.MVVM
{
    public class LabelLabelViewModel : LabelLabelViewModel<string, string>
    {
        public LabelLabelViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }
    }
}
