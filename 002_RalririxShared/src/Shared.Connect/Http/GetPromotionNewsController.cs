/*
 * Defines the indexed byte request and response for fetching promotion news. GetMethodName gives
 * the base HttpAction the MethodName.GetPromotionNews key. The request carries the customer's
 * credentials and current position, and the response holds a list of PromotionNews entries. The
 * PropertyIndex numbers, not declaration order, tag each field.
 */
using System.Collections.Generic;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Tin khuyến mại
    /// </summary>
    public class GetPromotionNewsController : HttpAction<PromotionNewsRequest, PromotionNewsResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.GetPromotionNews;
        }
    }

    /// <summary>
    /// Khách hàng và vị trí hiện tại
    /// </summary>
    public class PromotionNewsRequest
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        /// <summary>
        /// Latitude is index 2 and longitude is index 3, both floats. Swapping the two indexes
        /// would send a different point.
        /// </summary>
        [PropertyIndex(Index = 2)]
        public float CurrentLocationLat { get; set; }

        [PropertyIndex(Index = 3)]
        public float CurrentLocationLong { get; set; }
    }

    /// <summary>
    /// Danh sách tin khuyến mại
    /// </summary>
    public class PromotionNewsResponse
    {
        [PropertyIndex(Index = 0)]
        public List<PromotionNews> PromotionNewLst { get; set; }
    }

    /// <summary>
    /// Một tin khuyến mại
    /// </summary>
    public class PromotionNews
    {
        [PropertyIndex(Index = 0)]
        public int PromotionNewId { get; set; }

        [PropertyIndex(Index = 1)]
        public string TitleVi { get; set; }

        [PropertyIndex(Index = 2)]
        public string TitleEn { get; set; }

        [PropertyIndex(Index = 3)]
        public string Thumb { get; set; }

        [PropertyIndex(Index = 4)]
        public string LinkVi { get; set; }

        [PropertyIndex(Index = 5)]
        public string LinkEn { get; set; }

        [PropertyIndex(Index = 6)]
        public long CreatedTime { get; set; }
    }
}
