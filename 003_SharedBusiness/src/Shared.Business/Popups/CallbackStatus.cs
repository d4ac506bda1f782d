namespace Shared.Business.Popups
{
    /// <summary>
    /// What the speech recognizer reports.
    /// </summary>
    public enum CallbackStatus
    {
        SpeechStart,
        SpeechTextUpdated,
        SpeechFinish,
        SpeechError
    }
}
