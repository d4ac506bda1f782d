/*
 * Adds input state on top of a label whose Text is a string. Typing and the clear button both go
 * through OnTextChange. That method updates Text, shows or hides the clear button, and then calls
 * TextChangeExecute.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// An entry: placeholder, keyboard, focus and length, the clear button, and TextChangeExecute on each typed change.
    /// </summary>
    public class EntryViewModel<TModel> : LabelViewModel<string, TModel>
    {
        private string _placeholder;
        /// <summary>
        /// The platform's default keyboard until it is set.
        /// </summary>
        private Keyboard _keyboard = Keyboard.Default;
        private bool _isFocused;
        /// <summary>
        /// int.MaxValue leaves the length in effect unlimited.
        /// </summary>
        private int _maxLength = int.MaxValue;
        private bool _isVisibilityClear;

        public EntryViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
            // No interval is given, so every keystroke runs without the double-tap gate.
            TextChangeCommand = new DelegateCommand<string>(OnTextChange);
            ClearCommand = new DelegateCommand(OnClear);
        }

        public string Placeholder
        {
            get => _placeholder;
            set => SetProperty(ref _placeholder, value);
        }

        public Keyboard Keyboard
        {
            get => _keyboard;
            set => SetProperty(ref _keyboard, value);
        }

        public bool IsFocused
        {
            get => _isFocused;
            set => SetProperty(ref _isFocused, value);
        }

        public int MaxLength
        {
            get => _maxLength;
            set => SetProperty(ref _maxLength, value);
        }

        /// <summary>
        /// The clear button shows while there is text.
        /// </summary>
        public bool IsVisibilityClear
        {
            get => _isVisibilityClear;
            set => SetProperty(ref _isVisibilityClear, value);
        }

        [JsonIgnore]
        public Action<string> TextChangeExecute { get; set; }

        [JsonIgnore]
        public DelegateCommand<string> TextChangeCommand { get; }

        [JsonIgnore]
        public DelegateCommand ClearCommand { get; }

        private void OnTextChange(string text)
        {
            // Text is set before the callback runs, so handlers that read Text see the new value.
            // SearchWaitListViewViewModel's Filter reads Search.Text this way.
            Text = text;
            // For example "a" shows the clear button and "" hides it.
            IsVisibilityClear = !string.IsNullOrEmpty(text);
            TextChangeExecute?.Invoke(text);
        }

        private void OnClear()
        {
            // Clearing uses the typing path, so the clear button hides and TextChangeExecute runs
            // with an empty string.
            OnTextChange(string.Empty);
        }
    }
}
