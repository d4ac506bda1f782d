/*
 * Plain record of integer fields, one for each data kind such as Company, VehicleType, Price,
 * Route and Setting, plus an Id; it holds no logic, so comparing or updating the values is left to
 * callers.
 */
namespace Shared.Business.Storage.Bo
{
    public class VersionData
    {
        public int Id { get; set; }
        public int Company { get; set; }
        public int VehicleType { get; set; }
        public int FeedbackType { get; set; }
        public int Price { get; set; }
        public int Landmark { get; set; }
        public int Route { get; set; }
        public int RouteVehicle { get; set; }
        public int Setting { get; set; }
        public int RateNote { get; set; }
        public int OldRateNote { get; set; }
        public int HighLight { get; set; }
    }
}
