// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Http;
using Shared.Connect.Http.ApiHistory;

namespace BelroZo.Server
{
    /// <summary>The customer's trips (history V2 and V3), the rating menus, and ratings of finished trips.</summary>
    public static class History
    {
        /// <summary>A finished trip can be rated for this long (seconds).</summary>
        private const long RateWindow = 7 * 24 * 3600;

        public static void Register(Api api, ServerState s)
        {
            api.On(Api.Route<OnlineHistoryV2Controller>(), (HistoryRequest r) =>
            {
                // since the last trip the app holds, plus those it asks again, less those it dropped
                var c = s.Check(r.PhoneNumber, r.Password);
                var trips = Of(s, c).Where(t => (t.BookTime > r.RecentBookTime || (r.UpdateIDs?.Contains(t.BookCode) ?? false))
                                                && !(r.DeleteIDs?.Contains(t.BookCode) ?? false));
                return new HistoryResponse { Histories = trips.Select(t => V2(s, t)).ToList() };
            });
            api.On(Api.Route<OnlineHistoryV3Controller>(), (HistoryRequestV3 r) =>
            {
                // between the dates asked (seconds; 0: open), in the states asked (flags; All: any)
                var c = s.Check(r.PhoneNumber, r.Password);
                var trips = Of(s, c).Where(t => t.BookTime >= r.RecentBookTime && (r.ToDate <= 0 || t.BookTime <= r.ToDate))
                    .Where(t => r.FilterState == HistoryFilterStateEnum.All || (r.FilterState & Filter(t.Status)) != 0)
                    .Where(t => !(r.DeleteIDs?.Contains(t.BookCode) ?? false));
                return new HistoryResponseV3 { Histories = trips.Select(t => V3(s, t)).ToList() };
            });

            // the reasons offered for each number of stars (the app asks when its copy is missing or older)
            api.On(Api.Route<GetFeedbackMenuController>(), (GetFeedbackMenuRequest r) => new GetFeedbackMenuResponse
            {
                Feedbacks = s.Seed.RatingMenu.SelectMany(star => (star.NoteList ?? new List<RateNoteModel>()).Select(n => new FeedbackMenuItem
                {
                    FeedbackTypeId = n.FeedbackTypeId, NameVi = n.NameVi, NameEn = n.NameEn, Rating = (byte)star.Rating,
                    LikeDislike = (byte)(star.Rating >= 4 ? 1 : 0)
                })).ToList()
            });
            api.On(Api.Route<GetFeedbackMenuV2Controller>(), (GetFeedbackMenuRequest r) => new GetFeedbackMenuV2Response { Feedbacks = s.Seed.RatingMenu });

            api.On(Api.Route<DriverFeedbackController>(), (BookingFeedbackRequest r) =>
            {
                var trip = Rate(s, r.Phone, r.Password, r.BookCode, r.RateNumber, r.Notes, new[] { r.FeedbackTypeId, r.RatingNoteID });
                return new BookingFeedbackResponse { BookingFeedback = trip?.FeedbackTypes };
            });
            api.On(Api.Route<DriverFeedbackV3Controller>(), (BookingFeedbackV3Request r) =>
            {
                var trip = Rate(s, r.Phone, r.Password, r.BookCode, r.RateNumber, r.Notes, r.FeedbackTypeIdList?.ToArray() ?? new int[0]);
                return new BookingFeedbackV3Response { BookingFeedback = trip?.FeedbackTypes };
            });
            api.On(Api.Route<DriverFeedbackLaterController>(), (BookingFeedbackRequestLater r) =>
            {
                var c = s.Check(r.Phone, r.Password);
                var trip = s.Trips.FirstOrDefault(t => t.BookCode == r.BookCode && t.Phone == c.Phone);
                var status = trip == null || trip.Status != HistoryStatus.Success ? FeedbackLaterStatus.BookNotExists
                    : trip.Rated ? FeedbackLaterStatus.Duplicate
                    : ServerState.Now - trip.BookTime > RateWindow ? FeedbackLaterStatus.Late
                    : FeedbackLaterStatus.Success;
                if (status == FeedbackLaterStatus.Success)
                {
                    Rate(s, r.Phone, r.Password, r.BookCode, r.RateNumber, r.Notes, new[] { r.FeedbackTypeId, r.RatingNoteId });
                }

                return new BookingFeedbackResponseLater { Status = (int)status };
            });
        }

        /// <summary>Rates the customer's finished trip, once, within the window; null when it can't be rated.</summary>
        private static Trip Rate(ServerState s, string phone, string password, string bookCode, byte stars, string notes, int[] feedbackTypes)
        {
            var c = s.Check(phone, password);
            var trip = s.Trips.FirstOrDefault(t => t.BookCode == bookCode && t.Phone == c.Phone);
            // a ride with the customer on board is rated as one that has ended ("Hoàn Thành" ends it on the app's side)
            if (trip == null || (trip.Status != HistoryStatus.Success && !(s.Rides.TryGetValue(bookCode, out var ride) && ride.Running
                && ride.SubStep == SubStep.CatchedUser)) || trip.Rated || ServerState.Now - trip.BookTime > RateWindow
                || stars < 1 || stars > 5)
            {
                return null;
            }

            trip.Rated = true;
            trip.RateNumber = stars;
            trip.RateNotes = notes;
            trip.FeedbackTypes = feedbackTypes.Where(id => id > 0).Distinct().ToList();
            Log.Write($"{c.Phone} rated trip {bookCode}: {stars} stars");
            return trip;
        }

        private static IEnumerable<Trip> Of(ServerState s, Customer c)
        {
            return s.Trips.Where(t => t.Phone == c.Phone).OrderByDescending(t => t.BookTime);
        }

        private static HistoryFilterStateEnum Filter(HistoryStatus status)
        {
            return status == HistoryStatus.Success ? HistoryFilterStateEnum.Complete
                : status == HistoryStatus.PROCESSING ? HistoryFilterStateEnum.OnGoing
                : HistoryFilterStateEnum.NoComplete;
        }

        private static bool CanRate(Trip t)
        {
            return t.Status == HistoryStatus.Success && !t.Rated && ServerState.Now - t.BookTime <= RateWindow;
        }

        /// <summary>The path the driver drove (a seeded trip: the straight line from pickup to destination).</summary>
        private static string TrackingLog(Trip t)
        {
            return t.Status != HistoryStatus.Success || t.From == null || t.To == null || t.To.IsOrigin() ? null
                : t.Track ?? Geo.Polyline((t.From.Lat, t.From.Lng), (t.To.Lat, t.To.Lng));
        }

        /// <summary>The trip's time as the app reads it: whole minutes, a started one counted.</summary>
        private static int Minutes(Trip t)
        {
            return (t.TotalSecond + 59) / 60;
        }

        private static HistoryParserOrder V3(ServerState s, Trip t)
        {
            var d = s.Driver(t.DriverCode);
            var type = s.VehicleType(t.CarTypeId);
            return new HistoryParserOrder
            {
                BookCode = t.BookCode, BookTime = t.BookTime, Status = t.Status, FromAddress = t.From, ToAddress = t.To,
                CompanyId = t.CompanyId, CompanyName = s.CompanyOf(t.CompanyId)?.Name, CarTypeId = t.CarTypeId,
                CarTypeVi = type?.NameVi, CarTypeEn = type?.NameEn, Plate = d?.Plate, CarNo = d?.PrivateCode, NameDrive = d?.Name,
                PhoneNumber = d?.Phone, ImageLink = d?.ImageLink, AvatarLink = d?.ImageLink, Rating = t.Rated ? t.RateNumber : d?.Rating ?? 0,
                TransportFee = t.Fee, Discount = t.Discount, PromoCode = t.PromoCode, UserNote = t.Note, TrackingLog = TrackingLog(t),
                TotalSecond = Minutes(t), Distance = t.Distance, VehicleName = d?.VehicleName, VehicleColor = d?.Color,
                VehicleImage = d?.ImageLink, SeatNumber = d?.Seat ?? type?.Seat ?? 0, IsEnableRate = CanRate(t),
                MainAccountFee = t.Fee - t.Discount, HistoryOrderTrip = t.Order
            };
        }

        private static HistoryParser V2(ServerState s, Trip t)
        {
            var d = s.Driver(t.DriverCode);
            var type = s.VehicleType(t.CarTypeId);
            return new HistoryParser
            {
                BookCode = t.BookCode, CompanyId = t.CompanyId, CompanyName = s.CompanyOf(t.CompanyId)?.Name, CarTypeId = t.CarTypeId,
                CarTypeVi = type?.NameVi, CarTypeEn = type?.NameEn, CreatedTime = t.BookTime, BookTime = t.BookTime,
                FromLatCoordinate = t.From?.Lat ?? 0, FromLongCoordinate = t.From?.Lng ?? 0, FromAddress = t.From?.FormattedAddress,
                FromName = t.From?.Name, ToLatCoordinate = t.To?.Lat ?? 0, ToLongCoordinate = t.To?.Lng ?? 0,
                ToAddress = t.To?.FormattedAddress, ToName = t.To?.Name, UserNote = t.Note, PromoCode = t.PromoCode,
                Status = (byte)t.Status, NameDrive = d?.Name, Plate = d?.Plate, CarNo = d?.PrivateCode, PhoneNumber = d?.Phone,
                ImageLink = d?.ImageLink, TransportFee = t.Fee, Discount = t.Discount, TrackingLog = TrackingLog(t),
                HavingGuestKm = t.Distance / 1000f, TotalSecond = Minutes(t)
            };
        }
    }
}
