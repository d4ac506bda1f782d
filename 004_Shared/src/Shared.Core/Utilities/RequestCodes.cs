/*
 * Integer request codes kept as constants, so the code that starts a request and the code that
 * handles its result compare the same value.
 */
namespace Shared.Core.Utilities
{
    /// <summary>
    /// Every value here is distinct; a new code must not reuse one.
    /// </summary>
    public class RequestCodeSetting
    {
        public const int RequestAppSetting = 2;
        public const int RequestNetworkSetting = 3;
        public const int RequestAppSettings = 4;
        public const int RequestWriteSettings = 5;
        public const int RequestOverDisplaySettings = 6;
        public const int RequestGpsSettings = 7;
        public const int RequestActionBatterySaverSettings = 8;
        public const int SettingsAllowMockLocation = 9;
        public const int RequestDoNotDisturb = 10;
        public const int SmsConsentRequest = 1002;
        public const int VoiceRecognizer = 1003;
        public const int RequestLocationAlert = 20;
        public const int RequestCheckSettings = 15;
        public const int RequestPostNotifications = 175;
    }
}
