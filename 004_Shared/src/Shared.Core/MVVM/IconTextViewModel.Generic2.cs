/*
 * Holds a font icon beside a label. The icon's glyph, font family, tint and border colour are
 * bindable, and the text comes from LabelViewModel.
 */
using System;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// A font icon next to a text, with the icon's font, tint and the border colour.
    /// </summary>
    public class IconTextViewModel<TText, TModel> : LabelViewModel<TText, TModel>
    {
        private string _iconText;
        private string _iconFontFamily;
        /// <summary>
        /// Color.Default leaves the view's own colour in place until a colour is set.
        /// </summary>
        private Color _tinColor = Color.Default;
        private Color _borderColor = Color.Default;

        public IconTextViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        public string IconText
        {
            get => _iconText;
            set => SetProperty(ref _iconText, value);
        }

        public string IconFontFamily
        {
            get => _iconFontFamily;
            set => SetProperty(ref _iconFontFamily, value);
        }

        public Color TinColor
        {
            get => _tinColor;
            set => SetProperty(ref _tinColor, value);
        }

        public Color BorderColor
        {
            get => _borderColor;
            set => SetProperty(ref _borderColor, value);
        }
    }
}
