/*
 * Defines the call that cancels a scheduled booking. The controller overrides GetMethodName to
 * return CancelScheduleBooking. The request carries phone, password, book code and company id at
 * indices 0 to 3, and the response returns one bool Status.
 */
using Shared.Connect.Http.Core;
using RestSharp;
using Shared.Connect.SerializeByte;


namespace Shared.Connect.Http.ApiSchedule
{
    public class CancelScheduleBookingController : HttpAction<CancelScheduleRequestModel, CancelScheduleReponseModel>
    {
        public override string GetMethodName() => "CancelScheduleBooking";
    }
    public class CancelScheduleRequestModel
    {
        [PropertyIndex(Index = 0)]
        public string Phone { get; set; }
        [PropertyIndex(Index = 1)]
        public string Password { get; set; }
        [PropertyIndex(Index = 2)]
        public string BookCode { get; set; }
        [PropertyIndex(Index = 3)]
        public int CompanyId { get; set; }
    }

    public class CancelScheduleReponseModel
    {
        [PropertyIndex(Index = 0)]
        public bool Status { get; set; }
    }
}
