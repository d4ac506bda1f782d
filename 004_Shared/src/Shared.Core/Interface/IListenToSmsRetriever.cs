using System;

namespace Shared.Core.Interface
{
    /// <summary>
    /// Platform service that reads the sign-in SMS once the user consents: (received, message).
    /// </summary>
    public interface IListenToSmsRetriever
    {
        void RegisterSmsUserConsentApi(Action<bool, string> callback);

        void UnregisterSmsUserConsentApi();
    }
}
