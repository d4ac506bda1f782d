namespace Shared.Connect.Http.Sync.Model
{
    /// <summary>
    /// Danh sách mã giá có kể 8.2.2020
    /// </summary>
    public enum PriceCode
    {
        /// <summary>
        /// Giá bình thường
        /// </summary>
        PriceDefault = 0,
        
        /// <summary>
        /// Giá mở cửa
        /// </summary>
        PriceOpen = 1,
        
        /// <summary>
        /// Giá bậc 1
        /// </summary>
        PriceLevelOne = 2,
        
        /// <summary>
        /// Giá bậc 2
        /// </summary>
        PriceLevelTwo = 3,

        /// <summary>
        /// Giá quay đầu 
        /// </summary>
        PriceReturn = 4
    }
}
