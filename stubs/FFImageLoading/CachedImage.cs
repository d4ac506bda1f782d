// Stand-in for FFImageLoading (not served here): only the members this project calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>
    /// An image view without drawing or downloading: once a Source is set it counts as shown, so SuccessCommand
    /// (with CachedImageEvents.SuccessEventArgs) and then FinishCommand run on the main thread.
    /// </summary>
    public class CachedImage : View
    {
        /// <summary>
        /// Setting any Source other than null counts as a finished load here, with no download or
        /// decoding, so ErrorCommand and ErrorPlaceholder never come into play, unlike
        /// FFImageLoading, which loads the image and can fail.
        /// </summary>
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage), null,
            propertyChanged: (b, o, n) =>
            {
                if (n != null) Device.BeginInvokeOnMainThread(((CachedImage)b).Loaded);
            });

        public static readonly BindableProperty AspectProperty = BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CachedImage), Aspect.AspectFit);

        public static readonly BindableProperty BitmapOptimizationsProperty = BindableProperty.Create(nameof(BitmapOptimizations), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty CacheTypeProperty = BindableProperty.Create(nameof(CacheType), typeof(CacheType), typeof(CachedImage), CacheType.All);

        public static readonly BindableProperty DownsampleToViewSizeProperty = BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public static readonly BindableProperty ErrorPlaceholderProperty = BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        public static readonly BindableProperty ErrorCommandProperty = BindableProperty.Create(nameof(ErrorCommand), typeof(ICommand), typeof(CachedImage), null);

        public static readonly BindableProperty SuccessCommandProperty = BindableProperty.Create(nameof(SuccessCommand), typeof(ICommand), typeof(CachedImage), null);

        public static readonly BindableProperty FinishCommandProperty = BindableProperty.Create(nameof(FinishCommand), typeof(ICommand), typeof(CachedImage), null);

        public ImageSource Source
        {
            get => (ImageSource)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public Aspect Aspect
        {
            get => (Aspect)GetValue(AspectProperty);
            set => SetValue(AspectProperty, value);
        }

        public bool BitmapOptimizations
        {
            get => (bool)GetValue(BitmapOptimizationsProperty);
            set => SetValue(BitmapOptimizationsProperty, value);
        }

        public CacheType CacheType
        {
            get => (CacheType)GetValue(CacheTypeProperty);
            set => SetValue(CacheTypeProperty, value);
        }

        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        public ImageSource ErrorPlaceholder
        {
            get => (ImageSource)GetValue(ErrorPlaceholderProperty);
            set => SetValue(ErrorPlaceholderProperty, value);
        }

        public ICommand ErrorCommand
        {
            get => (ICommand)GetValue(ErrorCommandProperty);
            set => SetValue(ErrorCommandProperty, value);
        }

        public ICommand SuccessCommand
        {
            get => (ICommand)GetValue(SuccessCommandProperty);
            set => SetValue(SuccessCommandProperty, value);
        }

        public ICommand FinishCommand
        {
            get => (ICommand)GetValue(FinishCommandProperty);
            set => SetValue(FinishCommandProperty, value);
        }

        public ImageSource LoadingPlaceholder { get; set; }

        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();

        private void Loaded()
        {
            var source = Source;
            if (source == null) return;
            // The ImageInformation passed is empty here, whereas FFImageLoading fills it with
            // details of the loaded image such as its size.
            Run(SuccessCommand, new CachedImageEvents.SuccessEventArgs(new ImageInformation()));
            Run(FinishCommand, null);
        }

        private static void Run(ICommand command, object parameter)
        {
            if (command != null && command.CanExecute(parameter)) command.Execute(parameter);
        }
    }

    public static class CachedImageEvents
    {
        public class SuccessEventArgs : EventArgs
        {
            internal SuccessEventArgs(ImageInformation imageInformation)
            {
                ImageInformation = imageInformation;
            }

            public ImageInformation ImageInformation { get; }
        }

        public class DownloadStartedEventArgs : EventArgs
        {
        }

        public class DownloadProgressEventArgs : EventArgs
        {
        }
    }
}

namespace FFImageLoading.Cache
{
    public enum CacheType
    {
        None,
        All
    }
}

namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }

    public class ImageInformation
    {
    }
}

namespace FFImageLoading.Transformations
{
    using FFImageLoading.Work;

    public enum CornerTransformType
    {
        All
    }

    /// <summary>
    /// CircleTransformation changes nothing here, whereas FFImageLoading crops the image to a
    /// circle.
    /// </summary>
    public class CircleTransformation : ITransformation
    {
    }

    public class CornersTransformation : ITransformation
    {
        // nothing is drawn, so the corners are not cut
        public CornersTransformation(double cornersSize, CornerTransformType cornersTransformType)
        {
        }
    }
}

namespace FFImageLoading.Args
{
    // imported by the project with nothing used from it: the namespace only has to exist
    internal static class NamespaceMarker
    {
    }
}
