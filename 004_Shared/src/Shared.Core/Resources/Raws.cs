namespace Shared.Core.Resources
{
    /// <summary>
    /// Names of two mp3 files, returned as literals without any resource-dictionary lookup.
    /// </summary>
    public sealed class Raws : ResValue
    {
        public static string RalririxDispatched => "ralririx_dispatched.mp3";
        public static string RalririxRingtone => "ralririx_ringtone.mp3";
    }
}
