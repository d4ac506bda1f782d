/*
 * Exposes the platform IFileSystem, resolved through DependencyService on the first access to
 * Current.
 */
using Shared.Core.Model;
using System;

namespace Shared.Core.Dependency
{
    public static class FileSystemService
    {

        /// <summary>
        /// IFileSystem Singleton
        /// </summary>
        public static IFileSystem Current
        {
            get
            {
                return Lazy.Value;
            }
        }
        /// <summary>
        /// With PublicationOnly, a lookup that throws is not cached and is retried on the next
        /// access.
        /// </summary>
        private static readonly Lazy<IFileSystem> Lazy = new Lazy<IFileSystem>(() => Xamarin.Forms.DependencyService.Get<IFileSystem>(),
            System.Threading.LazyThreadSafetyMode.PublicationOnly);
    }
}
