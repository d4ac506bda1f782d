/*
 * Exposes the platform IVolumeManager, resolved through DependencyService on the first access to
 * Current and reused afterwards.
 */
using System;

namespace Shared.Core.Dependency
{
    public static class VolumeManager
    {
        public static IVolumeManager Current
        {
            get => Singleton.Value;
        }

        static readonly Lazy<IVolumeManager> Singleton = new Lazy<IVolumeManager>(() => Xamarin.Forms.DependencyService.Get<IVolumeManager>(), System.Threading.LazyThreadSafetyMode.PublicationOnly);
    }
}
