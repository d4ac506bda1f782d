/*
 * Shows one string either as an image or as a font glyph. A grid stacks a hidden image and a
 * visible glyph, and OnPropertyChanged routes Source to whichever one IsImage selects, hiding the
 * other. Size, font and colour properties are copied onto the matching inner control as they
 * change: the image only gets ImageSize, while the glyph gets the font, size and colour.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>
    /// Shows Source either as an image (IsImage, ImageSize) or as a font glyph (FontFamily, FontSize, Color).
    /// </summary>
    public class Icon : ContentView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(Icon), null);
        public static readonly BindableProperty IsImageProperty = BindableProperty.Create(nameof(IsImage), typeof(bool), typeof(Icon), false);
        /// <summary>
        /// Since a default raises no change, the image's size requests stay untouched until
        /// ImageSize is set to something other than -1.
        /// </summary>
        public static readonly BindableProperty ImageSizeProperty = BindableProperty.Create(nameof(ImageSize), typeof(double), typeof(Icon), -1d);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(Icon), null);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Icon), -1d);
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(Icon), Color.Default);

        private readonly JImage _image;
        private readonly JIcon _glyph;

        public Icon()
        {
            // The image starts hidden and the glyph visible, matching IsImage's default of false,
            // because that default never raises a change that would set visibility.
            _image = new JImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = false
            };
            _glyph = new JIcon
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Content = new Grid { Children = { _image, _glyph } };
        }

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public bool IsImage
        {
            get => (bool)GetValue(IsImageProperty);
            set => SetValue(IsImageProperty, value);
        }

        public double ImageSize
        {
            get => (double)GetValue(ImageSizeProperty);
            set => SetValue(ImageSizeProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // _glyph is assigned after _image, so a non-null _glyph means both exist. The Content
            // set at the end of the constructor passes this guard but matches no branch.
            if (_glyph == null)
            {
                return;
            }

            // Source and IsImage share one branch, so the result is the same in either order of
            // setting. Example: Source "star" with IsImage true gives the image source "star", no
            // glyph text, the image shown and the glyph hidden; setting IsImage to false then
            // moves "star" to the glyph.
            if (propertyName == SourceProperty.PropertyName || propertyName == IsImageProperty.PropertyName)
            {
                _image.Source = IsImage ? Source : null;
                _glyph.Text = IsImage ? null : Source;
                _image.IsVisible = IsImage;
                _glyph.IsVisible = !IsImage;
            }
            else if (propertyName == ImageSizeProperty.PropertyName)
            {
                // One value sets both sides, so the image is requested square.
                _image.WidthRequest = ImageSize;
                _image.HeightRequest = ImageSize;
            }
            else if (propertyName == FontFamilyProperty.PropertyName)
            {
                _glyph.FontFamily = FontFamily;
            }
            else if (propertyName == FontSizeProperty.PropertyName)
            {
                _glyph.FontSize = FontSize;
            }
            else if (propertyName == ColorProperty.PropertyName)
            {
                // Color tints only the glyph; an image keeps its own colours.
                _glyph.TextColor = Color;
            }
        }
    }
}
