/*
 * Turns Base64 image text into an ImageSource and hands it to a callback; it also exposes a lazily
 * resolved platform IRetrieveImage.
 */
using System;
using System.IO;

using Xamarin.Forms;

namespace Shared.Core.Dependency
{
    public static class RetrieveImageService
    {
        public static IRetrieveImage Current
        {
            get => Singleton.Value;
        }

        public static void RetrieveImageFromBase64(string base64, Action<ImageSource> callback,
            string defaultImage = "")
        {
            // Invalid Base64 text passes this check and throws FormatException from
            // Convert.FromBase64String before any callback runs.
            if (string.IsNullOrWhiteSpace(base64))
            {
                // The defaultImage string converts implicitly to an ImageSource; when callback is
                // null, nothing is delivered.
                callback?.Invoke(defaultImage);
                return;
            }

            // Decode Image from Base64
            byte[] imgByte = Convert.FromBase64String(base64);

            // Stream to Image
            ImageSource imageSourceConvert = ImageSource.FromStream(() => new MemoryStream(imgByte));

            // The stream factory opens a new MemoryStream over the same byte array each time it is
            // called.
            callback?.Invoke(imageSourceConvert ?? defaultImage);

        }

        private static readonly Lazy<IRetrieveImage> Singleton = new Lazy<IRetrieveImage>(() => DependencyService.Get<IRetrieveImage>(),
            System.Threading.LazyThreadSafetyMode.PublicationOnly);
    }
}
