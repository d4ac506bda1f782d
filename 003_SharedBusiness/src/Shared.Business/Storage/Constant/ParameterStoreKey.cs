namespace Shared.Business.Storage.Constant
{
    /// <summary>
    /// Keys of the values pages hand to each other through ParameterStore
    /// </summary>
    public enum ParameterStoreKey
    {
        None = 0,
        FragmentBookingView,
        OldOrder,
        NoCarPopupCallPhone,
        ReLoadPriceAndSaleOff,
        BackRouteAdvertisePopup,
        UpdateSenderFee
    }
}
