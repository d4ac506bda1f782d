namespace Shared.Connect.Constant
{
    /// <summary>
    /// There is no None member; PrioritizedNear is 0, so an unset value means nearest first.
    /// </summary>
    public enum SearchOptions
    {
        /// <summary>
        /// Ưu tiên điểm gần nhất
        /// </summary>
        PrioritizedNear,
        /// <summary>
        /// Chỉ lấy điểm yêu thích
        /// </summary>
        OnlyFavorite
    }
}
