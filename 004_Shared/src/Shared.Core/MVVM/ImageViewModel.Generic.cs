/*
 * Holds the bindable properties of one image. The defaults leave sizing to the layout, fit the
 * whole image and keep it fully opaque until a caller changes them.
 */
using System;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>
    /// An image: its source (a file name or link converts to it), tint, size, aspect and placement.
    /// </summary>
    public class ImageViewModel<T> : ViewViewModel<T>
    {
        private ImageSource _source;
        private Color _tintColor = Color.Default;
        /// <summary>
        /// In Xamarin.Forms, -1 means no size request, so the layout measures the image itself.
        /// </summary>
        private double _heightRequest = -1;
        private double _widthRequest = -1;
        /// <summary>
        /// AspectFit scales the image to fit inside the view and keeps its ratio, so the whole
        /// image stays visible.
        /// </summary>
        private Aspect _aspect = Aspect.AspectFit;
        /// <summary>
        /// Fills the vertical space by default.
        /// </summary>
        private LayoutOptions _verticalOptions = LayoutOptions.Fill;
        /// <summary>
        /// 1 is fully opaque and 0 would hide the image.
        /// </summary>
        private double _opacity = 1;

        public ImageViewModel(Action action = null, long timeout = 500) : base(action, timeout)
        {
        }

        public ImageSource Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        public Color TintColor
        {
            get => _tintColor;
            set => SetProperty(ref _tintColor, value);
        }

        public double HeightRequest
        {
            get => _heightRequest;
            set => SetProperty(ref _heightRequest, value);
        }

        public double WidthRequest
        {
            get => _widthRequest;
            set => SetProperty(ref _widthRequest, value);
        }

        public Aspect Aspect
        {
            get => _aspect;
            set => SetProperty(ref _aspect, value);
        }

        public LayoutOptions VerticalOptions
        {
            get => _verticalOptions;
            set => SetProperty(ref _verticalOptions, value);
        }

        public double Opacity
        {
            get => _opacity;
            set => SetProperty(ref _opacity, value);
        }
    }
}
