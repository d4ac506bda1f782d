/*
 * Holds the bindable state of one address row. Each setter goes through SetProperty, so the bound
 * view updates. The row counts as empty when its Text is blank.
 */
using System;
using Newtonsoft.Json;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// An address line: left icon (and its icon over it), the marker letter, the text and a right button.
    /// </summary>
    public class AddressLayoutViewModel : LabelViewModel
    {
        private string _marker;
        private string _leftIcon;
        private string _leftIconOver;
        private string _rightIcon;
        private bool _isVisibleRight;

        /// <summary>
        /// The action and the tap interval (500 ms by default) are handed to LabelViewModel.
        /// </summary>
        public AddressLayoutViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        public string Marker
        {
            get => _marker;
            set => SetProperty(ref _marker, value);
        }

        public string LeftIcon
        {
            get => _leftIcon;
            set => SetProperty(ref _leftIcon, value);
        }

        public string LeftIconOver
        {
            get => _leftIconOver;
            set => SetProperty(ref _leftIconOver, value);
        }

        public string RightIcon
        {
            get => _rightIcon;
            set => SetProperty(ref _rightIcon, value);
        }

        public bool IsVisibleRight
        {
            get => _isVisibleRight;
            set => SetProperty(ref _isVisibleRight, value);
        }

        /// <summary>
        /// Left out of JSON, so serializing the row (as Logger does) writes only its data.
        /// </summary>
        [JsonIgnore]
        public DelegateCommand RightCommand { get; set; }

        public bool IsEmpty()
        {
            // Text that is only whitespace also counts as empty.
            return string.IsNullOrWhiteSpace(Text);
        }
    }
}
