/*
 * Supplies the platform ISimpleAudioPlayer resolved lazily through DependencyService, and throws
 * NotImplementedException when no implementation was registered.
 */
using System;

using Shared.Core.Interface;
using Xamarin.Forms;

namespace Shared.Core.Dependency
{
    public static class SimpleAudioPlayerService
    {
      public static ISimpleAudioPlayer Current
      {
         get
         {
            var ret = Implementation.Value;
            // A null lookup result stays cached in the Lazy, so every later access throws as well.
            if (ret == null)
            {
               throw NotImplementedInReferenceAssembly();
            }
            return ret;
         }
      }

      static Exception NotImplementedInReferenceAssembly() =>
          new NotImplementedException("This functionality is not implemented in the .NET standard version of this assembly. Reference the NuGet package from your platform-specific (head) application project in order to reference the platform-specific implementation.");

      static readonly Lazy<ISimpleAudioPlayer> Implementation = new Lazy<ISimpleAudioPlayer>(() => DependencyService.Get<ISimpleAudioPlayer>(), System.Threading.LazyThreadSafetyMode.PublicationOnly);
    }
}
