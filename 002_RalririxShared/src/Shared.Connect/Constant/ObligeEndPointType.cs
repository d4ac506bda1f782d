namespace Shared.Connect.Constant
{
    /// <summary>
    /// No explicit values: None is 0 and is what an unset field holds.
    /// </summary>
    public enum ObligeEndPointType
    {
        /// <summary>
        /// Bắt buộc nhập điểm đến review giá và mã giảm giá + đặt xe
        /// </summary>
        None,

        /// <summary>
        /// bắt buộc nhập điểm đến
        /// </summary>
        RequireDstAddress
    }
}
