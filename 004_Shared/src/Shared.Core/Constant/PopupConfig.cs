/*
 * Holds shared mutable static values used for popup dialogs.
 */
namespace Shared.Core.Constant
{
    public static class PopupConfig
    {
        public static long TimeShowDialog = 0;
        public static int PopupLoginFail = 1;

    }
}
