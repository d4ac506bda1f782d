using System;

namespace Shared.Business.Popups
{
    /// <summary>
    /// The platform's speech recognizer (got from DependencyService): starts listening and reports its progress
    /// and the recognized text through Callback.
    /// </summary>
    public interface ISpeechToText
    {
        Action<CallbackStatus, string> Callback { get; set; }

        void StartSpeechToText();
    }
}
