using System.Threading.Tasks;

namespace Shared.Core.Dependency
{
    public static class FirebaseNotificationService
    {
        /// <summary>
        /// The push token the platform received (CoreStore.TokenFirebase); empty when it has none.
        /// </summary>
        public static Task<string> GetToken()
        {
            return Task.FromResult(CoreStore.Current.TokenFirebase);
        }
    }
}
