// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.SerializeByte;

namespace BelroZo.Server
{
    /// <summary>News and messages: pop-up news with the scheduled ride and the service hours, the customer's news
    /// (read marks kept per customer), help articles, app feedback, the device token and the test push.</summary>
    public static class News
    {
        /// <summary>A scheduled ride gets its driver this long (seconds) before it starts.</summary>
        private const long AssignBefore = 1800;

        public static void Register(Api api, ServerState s)
        {
            api.On(Api.Route<PopupNewsV3Controller>(), (PopupNewsV3Request r) =>
            {
                var c = string.IsNullOrEmpty(r.Phone) ? null : s.Check(r.Phone, r.Password);
                return new PopupNewsV3Response
                {
                    NewsV3s = Popups(s, r.LastSyncTime, c).Select(n => new NewsV3
                    {
                        Id = n.Id, Type = n.Type, Title = n.Title, Content = n.Content, ExternalLink = s.Expand(n.ExternalLink),
                        LinkWeb = s.Expand(n.LinkWeb), AllowedDisplayCount = n.AllowedDisplayCount, BeginTime = n.BeginTime,
                        EndTime = n.EndTime, CreatedTime = n.CreatedTime, ImageData = n.ImageData
                    }).ToList(),
                    BookSchedule = c == null ? null : Schedule(s, c),
                    WorkTimeData = Booking.WorkTime(s)
                };
            });
            api.On(Api.Route<PopupNewsV2Controller>(), (PopupNewsV2Request r) =>
            {
                var c = string.IsNullOrEmpty(r.Phone) ? null : s.Check(r.Phone, r.Pass);
                var schedule = c == null ? null : Schedule(s, c);
                return new PopupNewsV2Response
                {
                    ChildPrices = Popups(s, r.LastSyncTime).Select(n => V1(s, n)).ToList(),
                    GetScheduleStatus = schedule?.GetScheduleStatus ?? GetScheduleStatus.NotExits,
                    BookId = schedule?.BookId, VehiclePlate = schedule?.VehiclePlate, PrivateCode = schedule?.PrivateCode,
                    DriverName = schedule?.DriverName, DriverMobile = schedule?.DriverMobile, FromAddress = schedule?.FromAddress,
                    ToAddress = schedule?.ToAddress, ToAddress2 = schedule?.ToAddress2, CompanyId = schedule?.CompanyId ?? 0,
                    SaleCode = schedule?.SaleCode, ScheduleStartTime = schedule?.ScheduleStartTime ?? 0,
                    VehicleTypeId = schedule?.VehicleTypeId ?? 0, MinPrice = schedule?.MinPrice ?? 0, MaxPrice = schedule?.MaxPrice ?? 0,
                    MinPriceInit = schedule?.MinPriceInit ?? 0, MaxPriceInit = schedule?.MaxPriceInit ?? 0, Note = schedule?.Note
                };
            });
            api.On(Api.Route<PopupNewsController>(), (PopupNewsRequest r) =>
            {
                if (!string.IsNullOrEmpty(r.Phone))
                {
                    s.Check(r.Phone, r.Pass);
                }

                return new PopupNewsResponse { ChildPrices = Popups(s, r.LastSyncTime).Select(n => V1(s, n)).ToList() };
            });

            api.On(Api.Route<CustomerNewsController>(), (ArticleRequest r) => new ArticleResponse
            {
                Articles = Articles(s, s.Find(r.PhoneNumber), r.LastSyncTime)
                    .Select(a => new ArticleRes { TitleVi = a.TitleVi, TitleEn = a.TitleEn, ExternalLink = a.ExternalLink }).ToList()
            });
            api.On(Api.Route<CustomerNewsV2Controller>(), (ArticleRequestV2 r) =>
            {
                var list = Articles(s, s.Find(r.PhoneNumber), r.LastSyncTime);
                return new ArticleResponseV2 { LastSyncTime = Latest(list, r.LastSyncTime), Articles = list };
            });
            api.On(Api.Route<CustomerNewsV3Controller>(), (CustomerNewsV3Request r) =>
            {
                var c = s.Check(r.PhoneNumber ?? r.UserName, r.Password);
                var list = Articles(s, c, r.LastSyncTime);
                return new CustomerNewsV3Response { LastSyncTime = Latest(list, r.LastSyncTime), Articles = Places.Page(list, r.PageNumber, r.PageSize).ToList() };
            });
            api.On(Api.Route<GetCustomerHelperController>(), (GetCustomerHelperRequest r) => new GetCustomerHelperResponse
            {
                Helpers = s.Seed.Helpers.Select(h => new HelperNewResponse
                {
                    TitleVi = h.TitleVi, TitleEn = h.TitleEn, IconVi = h.IconVi, IconEn = h.IconEn, LinkVi = s.Expand(h.LinkVi), LinkEn = s.Expand(h.LinkEn)
                }).ToList()
            });
            api.On(Api.Route<AppFeedbackController>(), (AppFeedbackRequest r) =>
            {
                var c = s.Check(r.PhoneNumber, r.Password);
                if (string.IsNullOrWhiteSpace(r.Content))
                {
                    return new AppFeedbackResponse { Status = false };
                }

                c.Feedbacks.Add($"{r.Title}: {r.Content}");
                Log.Write($"feedback from {c.Phone}: {r.Title}: {r.Content}");
                return new AppFeedbackResponse { Status = true };
            });
            api.On(Api.Route<UpdateDeviceTokenController>(), (UpLoadTokenRequest r) =>
            {
                var c = s.Find(r.PhoneNumber);
                if (c == null || string.IsNullOrEmpty(r.TokenKey))
                {
                    return new UpLoadTokenReponse { Status = false };
                }

                c.DeviceToken = r.TokenKey;
                c.OsType = r.OsType;
                Log.Write($"push token of {c.Phone}: {r.TokenKey}");
                return new UpLoadTokenReponse { Status = true };
            });
            api.On("TestPushNotification", (TestPushNotificationRequest r) =>
            {
                if (string.IsNullOrEmpty(r.DeviceToken))
                {
                    throw new Refused("No device token");
                }

                // a notification (NotificationType.Notification): tapped, the app opens its link
                var data = JsonConvert.SerializeObject(new { title = "Test notification", linkNotify = s.Http });
                var push = JsonConvert.SerializeObject(new Dictionary<string, string>
                {
                    ["title"] = "Test notification", ["body"] = "A test push from the server", ["type"] = "1", ["datas"] = data
                });
                s.Pushes.Add((r.DeviceToken, push));
                Log.Write($"test push for device {r.DeviceToken} (deliver with: push {push})");
                return new TestPushNotificationResponse { Msg = "Sent to " + r.DeviceToken };
            });
        }

        /// <summary>Pop-up news running now, newer than the app's last sync; a signed-in customer gets each one as many
        /// times as it allows (AllowedDisplayCount; 0: any); a welcome only if they signed up after it began.</summary>
        private static IEnumerable<PopupNews> Popups(ServerState s, long lastSyncTime, Customer c = null)
        {
            var now = ServerState.Now;
            var list = s.Seed.PopupNews.Where(n => n.CreatedTime > lastSyncTime && n.BeginTime <= now && n.EndTime >= now
                                                   && (!n.ForNewCustomers || c?.CreatedTime >= n.BeginTime)
                                                   && (c == null || n.AllowedDisplayCount == 0 || Shown(c, n) < n.AllowedDisplayCount)).ToList();
            list.ForEach(n => c?.PopupsShown.Add(n));
            return list;
        }

        private static int Shown(Customer c, NewsV3 n)
        {
            return c.PopupsShown.Count(x => x == n);
        }

        private static Shared.Connect.Http.News V1(ServerState s, NewsV3 n)
        {
            return new Shared.Connect.Http.News
            {
                Id = n.Id, Type = (byte)n.Type, Title = n.Title, Content = n.Content, ExternalLink = s.Expand(n.ExternalLink ?? n.LinkWeb),
                AllowedDisplayCount = n.AllowedDisplayCount, BeginTime = n.BeginTime, EndTime = n.EndTime, CreatedTime = n.CreatedTime,
                ImageData = n.ImageData
            };
        }

        /// <summary>Articles since the app's last sync, newest first, marked read once the customer has had them.</summary>
        private static List<ArticleResV2> Articles(ServerState s, Customer c, long lastSyncTime)
        {
            var list = s.Seed.Articles.Where(a => a.CreatedTime > lastSyncTime).OrderByDescending(a => a.CreatedTime).Select(a => new ArticleResV2
            {
                NewsId = a.NewsId, Thumb = a.Thumb, TitleVi = a.TitleVi, TitleEn = a.TitleEn, ContentVi = a.ContentVi, ContentEn = a.ContentEn,
                CreatedTime = a.CreatedTime, ExternalLink = s.Expand(a.ExternalLink), ExternalLinkEN = s.Expand(a.ExternalLinkEN),
                SecondTitleVi = a.SecondTitleVi, SecondTitleEn = a.SecondTitleEn, IsMessageRead = c?.ReadArticles.Contains(a.NewsId) ?? false
            }).ToList();
            list.ForEach(a => c?.ReadArticles.Add(a.NewsId));
            return list;
        }

        private static long Latest(List<ArticleResV2> list, long lastSyncTime)
        {
            return list.Select(a => a.CreatedTime).DefaultIfEmpty(lastSyncTime).Max();
        }

        /// <summary>The customer's scheduled ride; its driver is the nearest free one of the company and vehicle type
        /// once the start is near.</summary>
        private static BookScheduleSync Schedule(ServerState s, Customer c)
        {
            var trip = s.Trips.FirstOrDefault(t => t.IsSchedule && t.Phone == c.Phone && t.Status == HistoryStatus.PROCESSING);
            if (trip == null)
            {
                return new BookScheduleSync { GetScheduleStatus = GetScheduleStatus.NotExits };
            }

            if (trip.DriverCode == null && trip.BookTime - ServerState.Now <= AssignBefore)
            {
                trip.DriverCode = s.Seed.Drivers.Where(d => d.CompanyId == trip.CompanyId && d.CarType == trip.CarTypeId)
                    .OrderBy(d => Geo.Distance(d.Lat, d.Lng, trip.From.Lat, trip.From.Lng)).FirstOrDefault()?.Code;
            }

            var d = s.Driver(trip.DriverCode);
            var p = s.Seed.Promotions.FirstOrDefault(x => x.Code == trip.PromoCode);
            return new BookScheduleSync
            {
                BookId = trip.BookCode, VehiclePlate = d?.Plate, PrivateCode = d?.PrivateCode, DriverName = d?.Name, DriverMobile = d?.Phone,
                FromAddress = trip.From, ToAddress = trip.To ?? new Shared.Connect.Model.Address(), ToAddress2 = trip.To2 ?? new Shared.Connect.Model.Address(), GetScheduleStatus = GetScheduleStatus.Exits,
                CompanyId = trip.CompanyId, SaleCode = trip.PromoCode, ValueSaleCode = trip.Discount,
                PercentSaleCode = p?.Type == Shared.Connect.Constant.PromoteType.ByPercent ? p.Value : 0, TypeSaleCode = (int)(p?.Type ?? 0),
                ScheduleStartTime = trip.BookTime, VehicleTypeId = trip.CarTypeId, MinPrice = trip.MinPrice - trip.Discount,
                MaxPrice = trip.MaxPrice - trip.Discount, MinPriceInit = trip.MinPrice, MaxPriceInit = trip.MaxPrice, Note = trip.Note
            };
        }
    }

    /// <summary>The test push's request and answer: their classes are in Shared.Business (ZDeveloper), which the server
    /// does not reference, so the same fields at the same indexes are declared here.</summary>
    public class TestPushNotificationRequest
    {
        [PropertyIndex(Index = 0)]
        public int OSType { get; set; }

        [PropertyIndex(Index = 1)]
        public string DeviceToken { get; set; }
    }

    public class TestPushNotificationResponse
    {
        [PropertyIndex(Index = 1)]
        public string Msg { get; set; }
    }
}
