/*
 * Defines the change-destination call on the byte protocol. CustChangeAddressController sends a
 * CustChangeAddressRequest under MethodName.CustChangeAddress and reads back a bool status with a
 * message. The request fields carry PropertyIndex numbers 0 to 9 in declaration order.
 */
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// Đổi điểm đến của chuyến đang đi
    /// </summary>
    public class CustChangeAddressController : HttpAction<CustChangeAddressRequest, CustChangeAddressResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.CustChangeAddress;
        }
    }

    /// <summary>
    /// Chuyến, các điểm mới, quãng đường, giá và khuyến mại áp dụng
    /// </summary>
    public class CustChangeAddressRequest
    {
        [PropertyIndex(Index = 0)]
        public string BookId { get; set; }

        [PropertyIndex(Index = 1)]
        public Address FromAddress { get; set; }

        [PropertyIndex(Index = 2)]
        public Address ToAddress { get; set; }

        /// <summary>
        /// OtherAddress is a third Address sent beside the origin and the destination.
        /// </summary>
        [PropertyIndex(Index = 3)]
        public Address OtherAddress { get; set; }

        [PropertyIndex(Index = 4)]
        public int Distance { get; set; }

        [PropertyIndex(Index = 5)]
        public string Note { get; set; }

        /// <summary>
        /// SaleOffCode travels as text, while its value, the money discounted and the trip price
        /// are ints.
        /// </summary>
        [PropertyIndex(Index = 6)]
        public string SaleOffCode { get; set; }

        [PropertyIndex(Index = 7)]
        public int ValueSaleOffCode { get; set; }

        [PropertyIndex(Index = 8)]
        public int MoneySale { get; set; }

        [PropertyIndex(Index = 9)]
        public int TripPrice { get; set; }
    }

    /// <summary>
    /// Kết quả đổi điểm đến
    /// </summary>
    public class CustChangeAddressResponse
    {
        /// <summary>
        /// Status and Message come back at indexes 0 and 1.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public bool Status { get; set; }

        [PropertyIndex(Index = 1)]
        public string Message { get; set; }
    }
}
