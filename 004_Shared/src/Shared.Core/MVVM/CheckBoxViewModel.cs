/*
 * Adds a bindable IsChecked flag, false at start, to LabelViewModel, passing action and
 * timeDelayForSecondTap unchanged to its constructor.
 */
using System;

namespace Shared.Core.MVVM
{
    public class CheckBoxViewModel : LabelViewModel
    {
        private bool _isChecked = false;

        public CheckBoxViewModel(Action action = null, long timeDelayForSecondTap = 500) : base(action, timeDelayForSecondTap)
        {
        }

        public bool IsChecked { get => _isChecked; set => SetProperty(ref _isChecked, value); }
    }
}
