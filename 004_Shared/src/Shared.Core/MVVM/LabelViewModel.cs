/*
 * A label with string text and a string model.
 */
using System;

namespace Shared.Core.MVVM
{
    public class LabelViewModel : LabelViewModel<string, string>
    {
        public LabelViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        public LabelViewModel(string text) : this()
        {
            // Text is set after this() applies the default action and interval.
            Text = text;
        }
    }
}
