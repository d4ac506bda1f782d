/*
 * Holds a label's text, colour and enabled flag. Each one raises a change through SetProperty. The
 * model type comes from ViewViewModel.
 */
using System;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// A label: its text, colour and enabled state, with the model behind it.
    /// </summary>
    public class LabelViewModel<TText, TModel> : ViewViewModel<TModel>
    {
        private TText _text;
        private Color _textColor = Color.Default;
        /// <summary>
        /// Enabled until set otherwise.
        /// </summary>
        private bool _isEnable = true;

        public LabelViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        public TText Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        public bool IsEnable
        {
            get => _isEnable;
            set => SetProperty(ref _isEnable, value);
        }
    }
}
