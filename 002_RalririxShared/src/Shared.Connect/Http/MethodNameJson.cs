/*
 * String constants for versioned JSON method names. Because nameof is used, each value equals its
 * own member name; for example, RegisterV4 holds "RegisterV4".
 */
namespace Shared.Connect.Http
{
    public static class MethodNameJson
    {
        public const string OnlineHistoryV3 = nameof(OnlineHistoryV3);

        public const string TrackingLocation = nameof(TrackingLocation);

        public const string RegisterV3 = nameof(RegisterV3);
        
        public const string RegisterV4 = nameof(RegisterV4);
        
        public const string RegisterV5 = nameof(RegisterV5);

        public const string CustLoginV3 = nameof(CustLoginV3);
    }
}
