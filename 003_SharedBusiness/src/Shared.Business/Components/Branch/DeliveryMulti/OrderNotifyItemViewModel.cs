/*
 * Holds the three texts of one order notice: a title, a message and a time string. They sit on top
 * of LabelViewModel, which gets the action and the timeout from the constructor unchanged. Each
 * setter goes through SetProperty so that bound views can follow changes.
 */
using System;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// One notice about an order (cancelled, no driver, ...)
    /// </summary>
    public class OrderNotifyItemViewModel : LabelViewModel
    {
        private string _title;
        private string _displayString;
        private string _dateTimeString;

        public OrderNotifyItemViewModel(Action action, long timeout = 500) : base(action, timeout)
        {
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string DisplayString
        {
            get => _displayString;
            set => SetProperty(ref _displayString, value);
        }

        public string DateTimeString
        {
            get => _dateTimeString;
            set => SetProperty(ref _dateTimeString, value);
        }
    }
}
