/*
 * Adds four bindable properties that have no change callbacks; OnPropertyChanged applies each one
 * to the base avatar instead. The URL/default pair picks ImageSource, Size sets both width and
 * height requests, XCornerRadius sets a uniform CornerRadius, and XTintColor sets BorderColor. The
 * constructor switches the avatar to image content so the chosen source is drawn.
 */
using System;
using Syncfusion.XForms.AvatarView;
using Xamarin.Forms;

namespace Shared.Business.Form
{
    /// <summary>
    /// A round avatar of Size: the image at ImageUrl, or the local ImageDefault when there is no valid URL.
    /// </summary>
    public class SfAvatarViewCircle : SfAvatarView
    {
        public static readonly BindableProperty ImageUrlProperty = BindableProperty.Create(nameof(ImageUrl), typeof(string), typeof(SfAvatarViewCircle), null);
        public static readonly BindableProperty ImageDefaultProperty = BindableProperty.Create(nameof(ImageDefault), typeof(string), typeof(SfAvatarViewCircle), null);
        /// <summary>
        /// The -1 default matches the unset value of WidthRequest and HeightRequest, and it is not
        /// pushed to them until Size is set.
        /// </summary>
        public static readonly BindableProperty SizeProperty = BindableProperty.Create(nameof(Size), typeof(double), typeof(SfAvatarViewCircle), -1d);
        public static readonly BindableProperty XCornerRadiusProperty = BindableProperty.Create(nameof(XCornerRadius), typeof(double), typeof(SfAvatarViewCircle), 0d);
        public static readonly BindableProperty XTintColorProperty = BindableProperty.Create(nameof(XTintColor), typeof(Color), typeof(SfAvatarViewCircle), Color.Default);

        public SfAvatarViewCircle()
        {
            ContentType = ContentType.Image;
        }

        public string ImageUrl
        {
            get => (string)GetValue(ImageUrlProperty);
            set => SetValue(ImageUrlProperty, value);
        }

        public string ImageDefault
        {
            get => (string)GetValue(ImageDefaultProperty);
            set => SetValue(ImageDefaultProperty, value);
        }

        public double Size
        {
            get => (double)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }

        public double XCornerRadius
        {
            get => (double)GetValue(XCornerRadiusProperty);
            set => SetValue(XCornerRadiusProperty, value);
        }

        public Color XTintColor
        {
            get => (Color)GetValue(XTintColorProperty);
            set => SetValue(XTintColorProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == ImageUrlProperty.PropertyName || propertyName == ImageDefaultProperty.PropertyName)
            {
                // A value that parses as an absolute URI is used as the source, and anything else,
                // including null, falls back to ImageDefault; for example "avatar.png" fails the
                // absolute check and ImageDefault is shown. Changing either property reruns this
                // choice, so the order in which the two are set does not matter.
                ImageSource = Uri.TryCreate(ImageUrl, UriKind.Absolute, out _) ? ImageUrl : ImageDefault;
            }
            else if (propertyName == SizeProperty.PropertyName)
            {
                WidthRequest = Size;
                HeightRequest = Size;
            }
            else if (propertyName == XCornerRadiusProperty.PropertyName)
            {
                CornerRadius = new Thickness(XCornerRadius);
            }
            else if (propertyName == XTintColorProperty.PropertyName)
            {
                BorderColor = XTintColor;
            }
        }
    }
}
