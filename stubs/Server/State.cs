// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Account.Model;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.Model;

namespace BelroZo.Server
{
    /// <summary>Master data the server ships (seed.json), in the project's own sync DTOs where one exists.</summary>
    public class Seed
    {
        /// <summary>Version of each master table (Company, VehicleType, Price, FeedbackType, Landmark, Route,
        /// RouteVehicle, Config, RateNote, HighLight): the app gets a table whole when it holds an older one.</summary>
        public Dictionary<string, int> Versions = new Dictionary<string, int>();
        public List<CompanySync> Companies = new List<CompanySync>();
        public List<VehicleTypeSync> VehicleTypes = new List<VehicleTypeSync>();
        /// <summary>PriceJson holds the fare: {"OpenPrice", "OpenKm", "PerKm", "MinPrice"} (money in VND, km).</summary>
        public List<PriceSync> Prices = new List<PriceSync>();
        public List<FeedbackTypeSync> FeedbackTypes = new List<FeedbackTypeSync>();
        public List<LandmarkSync> Landmarks = new List<LandmarkSync>();
        public List<RouteSync> Routes = new List<RouteSync>();
        public List<RouteVehicleSync> RouteVehicles = new List<RouteVehicleSync>();
        /// <summary>Values may hold {http} (this server's URL), {host} and {tcpPort}.</summary>
        public List<SettingSync> Settings = new List<SettingSync>();
        public List<HighlightAddressSyncV2> HighLights = new List<HighlightAddressSyncV2>();
        public List<PartnerApp> Apps = new List<PartnerApp>();
        public List<Place> Places = new List<Place>();
        public List<Driver> Drivers = new List<Driver>();
        public List<Promotion> Promotions = new List<Promotion>();
        public List<AdvertiseModelV2> Advertises = new List<AdvertiseModelV2>();
        public List<UtilityItem> Utilities = new List<UtilityItem>();
        public List<Surcharge> Surcharges = new List<Surcharge>();
        public List<PopupNews> PopupNews = new List<PopupNews>();
        public List<ArticleResV2> Articles = new List<ArticleResV2>();
        public List<GetPromotionNewsItem> PromotionNews = new List<GetPromotionNewsItem>();
        public List<HelperItem> Helpers = new List<HelperItem>();
        public List<RatingStarModel> RatingMenu = new List<RatingStarModel>();
        public List<Perk> Perks = new List<Perk>();
        /// <summary>The fixed routes, trucks for hire and contract cars lists (GetFixedRoute, GetFixedTruck, GetFixedCar).</summary>
        public List<Shared.Connect.Http.FixedRouteParser> FixedRoutes = new List<Shared.Connect.Http.FixedRouteParser>();
        public List<Shared.Core.Interface.FixedTruckParser> FixedTrucks = new List<Shared.Core.Interface.FixedTruckParser>();
        public List<Shared.Core.Interface.FixedCarMsg> FixedCars = new List<Shared.Core.Interface.FixedCarMsg>();
        public OrderDataSyncResponseV2 Delivery = new OrderDataSyncResponseV2();
        /// <summary>Past trips; a negative BookTime is that many seconds before the server started.</summary>
        public List<Trip> Trips = new List<Trip>();
        /// <summary>Service hours "HH:mm" (off-time outside them); the same From and To means always open.</summary>
        public string WorkFrom = "00:00", WorkTo = "00:00";
        /// <summary>The server is under maintenance: the sync tells every app so (CustSyncState.Updating).</summary>
        public bool Maintenance;
        /// <summary>Money one bonus point is worth, and points earned per 1000 VND of a finished trip.</summary>
        public int PointValue = 100, PointsPer1000 = 1;

        public static Seed Load(string path)
        {
            return JsonConvert.DeserializeObject<Seed>(File.ReadAllText(path));
        }
    }

    /// <summary>A company app the gateway knows (CustomerSyncDomain, GetAllComp).</summary>
    public class PartnerApp
    {
        public int CompanyId;
        public string CompanyName, AndroidPackage, IOSPackage, PrimaryColor, SecondColor;
        public bool IsTest;
    }

    /// <summary>A known place: reverse geocoding answers the nearest one, search looks through them.</summary>
    public class Place
    {
        public int Id, Number;
        public string Name, Road, Commune, District, Province, Kind;
        public double Lat, Lng;

        public string Address => $"{Number} {Road}, {Commune}, {District}, {Province}";

        /// <summary>The text a search result hands back for its detail (Add2Geo); with GET_BY_SEARCHSTR the app names
        /// the picked place by it, so it is the place's name.</summary>
        public string SearchStr => Name;
    }

    public class Driver
    {
        public string Code, Name, Phone, Plate, PrivateCode, VehicleName, Color, ImageLink;
        public int CompanyId, CarType, Seat;
        public float Lat, Lng, Direction, Rating;
    }

    public class Promotion
    {
        public string Code, Name, Image, LinkWebView;
        public PromoteType Type;
        /// <summary>Money off, or percent off (Type ByPercent) up to MaxMoney.</summary>
        public int Value, MaxMoney;
        /// <summary>Companies it is good for; empty means all.</summary>
        public List<int> CompanyIds = new List<int>();
        /// <summary>End (unix seconds; 0 = none) and uses allowed per customer (0 = any).</summary>
        public long TimeEnd;
        public int TimeLimited;
        public bool Highlight;
    }

    /// <summary>A surcharge on the fares of a company (0: any) for trips that start or end within Radius metres of a
    /// point: money, or a percent of the fare up to MaxMoney.</summary>
    public class Surcharge
    {
        public IncreaseGroupEnum Group;
        public IncreaseTypeEnum Type;
        public int Money, MaxMoney, CompanyId;
        public double Percent, Lat, Lng, Radius;
    }

    /// <summary>A pop-up news item; a welcome (ForNewCustomers) is for those who signed up while it runs.</summary>
    public class PopupNews : NewsV3
    {
        public bool ForNewCustomers;
    }

    /// <summary>Seed shape of a promotion news item (GetPromotionNews).</summary>
    public class GetPromotionNewsItem
    {
        public int Id;
        public string TitleVi, TitleEn, Thumb, LinkVi, LinkEn;
        public long CreatedTime;
    }

    /// <summary>Seed shape of a help article (GetCustomerHelper).</summary>
    public class HelperItem
    {
        public string TitleVi, TitleEn, IconVi, IconEn, LinkVi, LinkEn;
    }

    public class Customer
    {
        public string Phone, Name, Email, Address, Mrs, Reference, ReferCode, Uuid, Password, Avatar, DeviceToken;
        public double DateOfBirth;
        public GenderEnum Gender;
        public short Language;
        public int OsType;
        /// <summary>True once a code was validated: the account exists and Password is its session secret.</summary>
        public bool Active;
        public long CreatedTime;
        public string SmsCode;
        public long SmsExpire;
        public double Balance, PromotionBalance;
        /// <summary>The last check before booking asked to pay from the wallet and the balance covered it: the next ride is paid so.</summary>
        public bool PayByWallet;
        public int Points;
        public List<Payment> Payments = new List<Payment>();
        public List<PointEntry> PointHistory = new List<PointEntry>();
        public List<CustAddressItem> Addresses = new List<CustAddressItem>();
        public Dictionary<string, int> CodeUses = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        public HashSet<int> ReadArticles = new HashSet<int>();
        /// <summary>Pop-up news sent to the customer, once a showing.</summary>
        public List<NewsV3> PopupsShown = new List<NewsV3>();
        public List<string> Feedbacks = new List<string>();
    }

    /// <summary>A membership perk and the lowest rank it is for.</summary>
    public class Perk
    {
        public MemberRankEnum Rank;
        public string Icon, Text, Url;
    }

    /// <summary>A line of the wallet: money in (top-up, points) or out (a trip), and the balance after it.</summary>
    public class Payment
    {
        public int Money, Balance;
        public long Time;
        public TransactionType Type;
        public string Note, DriverName, Plate;
    }

    public class PointEntry
    {
        public int Id, Point, Balance;
        public long Time;
        public RewardType Type;
        public string Note, FromAddress, ToAddress;
    }

    /// <summary>A trip the server holds (seeded, booked over TCP, scheduled, or a delivery order).</summary>
    public class Trip
    {
        public string BookCode, Phone, PromoCode, Note, DriverCode, OrderCode;
        public int CompanyId, CarTypeId, Fee, Discount, Distance, TotalSecond;
        public Address From, To, To2;
        public long BookTime;
        public HistoryStatus Status;
        public bool Rated;
        public byte RateNumber;
        public string RateNotes;
        public List<int> FeedbackTypes = new List<int>();
        /// <summary>A scheduled ride not yet started; the fare taken from the customer's wallet at the end.</summary>
        public bool IsSchedule, PaidByWallet;
        /// <summary>The passenger when the customer books for another person.</summary>
        public Shared.Connect.Tcp.Writer.InitBookOtherUser OtherUser;
        /// <summary>The path the driver drove with the customer on board (encoded polyline).</summary>
        public string Track;
        /// <summary>The surcharges in Fee (the rest is the fare of the distance).</summary>
        public List<PriceIncreaseItem> Increases = new List<PriceIncreaseItem>();
        public int MinPrice, MaxPrice;
        /// <summary>The emergency alerts the customer sent during the trip (SOS), for the operator.</summary>
        public List<AlertEmergencyRequest> Alerts = new List<AlertEmergencyRequest>();
        /// <summary>Delivery orders: the order and its state.</summary>
        public HistoryOrderTrip Order;
        /// <summary>Delivery orders: who pays the fare (PaymentGroupTypeEnum, 2 the receiver).</summary>
        public int PaymentGroup;
        /// <summary>Orders of the cart: when a shipper took it and when the goods were handed over (unix seconds).</summary>
        public long ShipperSince, HandedOver;
    }

    /// <summary>Everything the server knows: the seed and what calls changed. Calls run one at a time (Api locks it).</summary>
    public class ServerState
    {
        public Seed Seed { get; }
        public string Http { get; set; }
        public string Host { get; set; } = "127.0.0.1";
        public int TcpPort { get; set; }
        public Dictionary<string, Customer> Customers { get; } = new Dictionary<string, Customer>();
        public List<Trip> Trips { get; }
        /// <summary>Rides booked over TCP, by book code (running, done or failed).</summary>
        public Dictionary<string, Ride> Rides { get; } = new Dictionary<string, Ride>(StringComparer.OrdinalIgnoreCase);
        public List<string> SyncErrors { get; } = new List<string>();
        /// <summary>Pushes the server would send (test push): the device stand-in picks them up.</summary>
        public List<(string Token, string Json)> Pushes { get; } = new List<(string, string)>();
        public Random Random { get; } = new Random();

        public ServerState(Seed seed)
        {
            Seed = seed;
            Trips = seed.Trips.ToList();
            foreach (var trip in Trips.Where(t => t.BookTime < 0))
            {
                trip.BookTime += Now;
            }

            // pop-up news times are seconds from the start (the app shows a news item only between its begin and end)
            foreach (var news in seed.PopupNews)
            {
                news.BeginTime += Now;
                news.EndTime += Now;
                news.CreatedTime += Now;
            }
        }

        public static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>Replaces {http}, {host} and {tcpPort} with this server's addresses.</summary>
        public string Expand(string text)
        {
            return text?.Replace("{http}", Http).Replace("{host}", Host).Replace("{tcpPort}", TcpPort.ToString());
        }

        public Customer Find(string phone)
        {
            return phone != null && Customers.TryGetValue(phone.Trim(), out var customer) ? customer : null;
        }

        /// <summary>The customer whose phone and session password these are; anything else is refused.</summary>
        public Customer Check(string phone, string password)
        {
            var customer = Find(phone);
            if (customer == null || !customer.Active || string.IsNullOrEmpty(password) || customer.Password != password)
            {
                throw new Refused("Wrong phone number or password");
            }

            return customer;
        }

        /// <summary>A new 4-digit code for the phone, valid 5 minutes; the SMS it would send goes to the log.</summary>
        public void SendSms(Customer customer)
        {
            customer.SmsCode = Random.Next(0, 10000).ToString("0000");
            customer.SmsExpire = Now + 300;
            Log.Write($"SMS to {customer.Phone}: your code is {customer.SmsCode}");
        }

        public CompanySync CompanyOf(int companyId)
        {
            return Seed.Companies.FirstOrDefault(c => c.CompanyKey == companyId);
        }

        public VehicleTypeSync VehicleType(int id)
        {
            return Seed.VehicleTypes.FirstOrDefault(v => v.VehicleTypeId == id);
        }

        public Driver Driver(string code)
        {
            return Seed.Drivers.FirstOrDefault(d => d.Code == code);
        }

        /// <summary>Ends a trip well: the code counts as used, the wallet pays when it was chosen, points are earned.</summary>
        public void Finish(Trip trip)
        {
            trip.Status = HistoryStatus.Success;
            trip.IsSchedule = false;
            var customer = Find(trip.Phone);
            if (customer == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(trip.PromoCode))
            {
                customer.CodeUses[trip.PromoCode] = customer.CodeUses.TryGetValue(trip.PromoCode, out var n) ? n + 1 : 1;
            }

            var driver = Driver(trip.DriverCode);
            if (trip.PaidByWallet)
            {
                customer.Balance -= trip.Fee - trip.Discount;
                customer.Payments.Add(new Payment
                {
                    Money = -(trip.Fee - trip.Discount), Balance = (int)customer.Balance, Time = Now, Type = TransactionType.Paid,
                    Note = "Trip " + trip.BookCode, DriverName = driver?.Name, Plate = driver?.Plate
                });
            }

            var points = trip.Fee / 1000 * Seed.PointsPer1000;
            if (points > 0)
            {
                customer.Points += points;
                customer.PointHistory.Add(new PointEntry
                {
                    Id = customer.PointHistory.Count + 1, Point = points, Balance = customer.Points, Time = Now,
                    Type = RewardType.BonusPoint, Note = "Trip " + trip.BookCode, FromAddress = trip.From?.FormattedAddress,
                    ToAddress = trip.To?.FormattedAddress
                });
            }
        }

        public static MemberRankEnum Rank(Customer customer)
        {
            return customer.Points >= 5000 ? MemberRankEnum.Gold : customer.Points >= 1000 ? MemberRankEnum.Silver : MemberRankEnum.Bronze;
        }
    }
}
