/*
 * Plain data for a highlighted place: name, address, description, coordinates, discount, image
 * link and extra JSON. Group name, group id and the two sort keys let places be grouped and
 * ordered.
 */
namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Địa điểm nổi bật (HighLightAddressDao maps it from HighlightAddressRealm)
    /// </summary>
    public class HighLightAddress
    {
        public int Id { get; set; }
        /// <summary>
        /// A second identifier, kept apart from Id.
        /// </summary>
        public int ServerId { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Description { get; set; }
        public float Lat { get; set; }
        public float Lng { get; set; }
        public int SaleOff { get; set; }
        public string ImageLink { get; set; }
        public string ExtendJson { get; set; }
        public string GroupName { get; set; }
        public int GroupId { get; set; }
        public int GroupSort { get; set; }
        public int Sort { get; set; }
    }
}
