namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Giao diện dành riêng cho 1 chuyến đi, là directly để gửi tin nhắn
    /// </summary>
    public interface IMessageOfTrip
    {
        /// <summary>
        /// Mã Booking của chuyến đi
        /// </summary>
        string BookId { get; set; }
    }
}
