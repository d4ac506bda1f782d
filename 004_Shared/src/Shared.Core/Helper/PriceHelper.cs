namespace Shared.Core.Helper
{
    /// <summary>
    /// Price helpers of the core (named by an alias of the delivery confirm page; no member is used).
    /// </summary>
    public static class PriceHelper
    {
    }
}
