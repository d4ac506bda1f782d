namespace Shared.Connect.Constant
{
    /// <summary>
    /// Cách tìm xe khi đặt lịch
    /// </summary>
    public enum SearchType
    {
        SearchOne
    }
}
