// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.Wallet;
using Shared.Connect.Http;

namespace BelroZo.Server
{
    /// <summary>The wallet (member card) every active customer has: balance, card detail, payment history, top-up;
    /// bonus points, their history and their exchange for wallet money (Seed.PointValue a point); membership perks by rank.</summary>
    public static class Wallet
    {
        /// <summary>A top-up is between these amounts (VND).</summary>
        private const int MinCharge = 10000, MaxCharge = 10000000;

        /// <summary>Bonus points are exchanged for wallet money from this many at a time.</summary>
        private const int MinExchange = 10;

        public static void Register(Api api, ServerState s)
        {
            api.On(Api.Route<CustGetCardBalanceController>(), (CustGetCardBalanceRequest r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                return new CustGetCardBalanceResponse { Status = CardPaymentStatus.Enable, CurrentMoney = c.Balance };
            });
            api.On(Api.Route<CustGetCardDetailV3Controller>(), (CustGetCardDetailV3Request r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                return new CustGetCardDetailV3Response
                {
                    Status = (int)CardPaymentStatus.Enable, Message = "",
                    CardDetail = new MemberCardModel
                    {
                        Serial = Serial(c), SummaryInfo = Summary(c), ExpireDate = c.CreatedTime + 5 * 365 * 24 * 3600,
                        CurrentMoney = (int)c.Balance, BonusMoney = (int)c.PromotionBalance
                    },
                    CardHistories = Places.Page(Newest(c), r.Page, r.PageSize).Select(p => new HistoryPaymentCardV3
                    {
                        Status = p.Type, CreatedDate = p.Time, Money = p.Money, NewMoney = p.Balance, Note = p.Note,
                        DriverName = p.DriverName, VehiclePlate = p.Plate
                    }).ToList()
                };
            });
            api.On(Api.Route<GetCardDetailV2Controller>(), (MemberCardV2Request r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                if (!string.IsNullOrEmpty(r.Serial) && r.Serial != Serial(c))
                {
                    return new MemberCardV2Response { Status = CardPaymentStatus.NotExits, Message = "No such card" };
                }

                return new MemberCardV2Response
                {
                    Status = CardPaymentStatus.Enable,
                    CardDetail = new MemberCardV2Model
                    {
                        CardId = (int)(c.CreatedTime % 1000000), QRCode = Serial(c), Mobile = c.Phone,
                        SummaryInfo = Summary(c), BonusPoint = c.Points, MemberRankEnum = ServerState.Rank(c)
                    },
                    CardHistories = Newest(c).Select(p => new HistoryPaymentCardV2
                    {
                        Money = p.Money, Note = p.Note, Time = p.Time, DriverName = p.DriverName, VehiclePlate = p.Plate,
                        Status = p.Type, TotalMoney = p.Balance, Paid = true
                    }).ToList()
                };
            });
            api.On(Api.Route<CardBalanceAndListController>(), (CardBalanceAndListRequest r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                return new CardBalanceAndListResponse
                {
                    MainAccountBalance = c.Balance, PromotionAccountBalance = c.PromotionBalance, Models = new List<PaymentCardModel>()
                };
            });
            api.On(Api.Route<GetHistoryPaymentV2Controller>(), (GetHistoryPaymentV2Request r) =>
            {
                var c = s.Check(r.Mobile ?? r.UserName, r.Password);
                return new GetHistoryPaymentV2Response
                {
                    Models = Places.Page(Newest(c), r.PageNumber, r.PageSize).Select(p => new HistoryPayment
                    {
                        Money = p.Money, Note = p.Note, Time = p.Time, TransactionType = p.Type, TotalMoney = p.Balance, CurrencyCode = "VND"
                    }).ToList()
                };
            });
            api.On(Api.Route<CustCardChargeController>(), (CustCardChargeRequest r) =>
            {
                // the bank is not simulated: the bill is paid at once and the money is in the wallet
                var c = s.Check(r.Mobile, r.Password);
                if (r.Amount < MinCharge || r.Amount > MaxCharge)
                {
                    return new CustCardChargeResponse { Success = false, Msg = $"The amount must be from {MinCharge} to {MaxCharge}" };
                }

                var bill = "BILL" + (s.Customers.Values.Sum(x => x.Payments.Count) + 1).ToString("000000");
                c.Balance += r.Amount;
                c.Payments.Add(new Payment { Money = r.Amount, Balance = (int)c.Balance, Time = ServerState.Now, Type = TransactionType.Topup, Note = bill });
                Log.Write($"{c.Phone} topped up {r.Amount} ({bill})");
                return new CustCardChargeResponse { Success = true, Msg = "Paid", BillNumber = bill, ImageLink = $"{s.Http}/qr/{bill}.png" };
            });

            api.On(Api.Route<BonusPointsController>(), (BonusPointsRequest r) =>
            {
                var c = s.Find(r.Username) ?? throw new Refused("Unknown customer");
                return new BonusPointsResponse
                {
                    CurrentPoints = c.Points,
                    BonusPointDetails = Places.Page(c.PointHistory.AsEnumerable().Reverse(), r.Page, r.PageSize).Select(p => new BonusPointModel
                    {
                        SentTime = p.Time, RewardType = p.Type, BonusPoint = p.Point, NewPoint = p.Balance, FromAddress = p.FromAddress,
                        ToAddress = p.ToAddress, Description = p.Note
                    }).ToList()
                };
            });
            api.On(Api.Route<ExchangePointHistoryController>(), (ExchangePointHistoryRequest r) =>
            {
                var c = s.Check(r.Mobile ?? r.UserName, r.Password);
                return new ExchangePointHistoryResponse
                {
                    CurrentPoint = c.Points,
                    PointExchangeHistories = Places.Page(c.PointHistory.Where(p => p.Type == RewardType.ExchangePointToMoney).Reverse(), r.PageNumber, r.PageSize)
                        .Select(p => new PointExchangeHistory { Id = p.Id, Point = -p.Point, DateTime = p.Time, Note = p.Note }).ToList()
                };
            });
            api.On(Api.Route<ExchangeGetPointInfoController>(), (ExchangeGetPointInfoRequest r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                return new ExchangeGetPointInfoResponse
                {
                    CurrentPoint = c.Points, PointValue = s.Seed.PointValue, MinPoint = MinExchange,
                    Content = $"1 point = <b>{s.Seed.PointValue} VND</b>, from {MinExchange} points an exchange. You have <b>{c.Points}</b> points."
                };
            });
            api.On(Api.Route<ExchangePointToMoneyController>(), (ExchangePointToMoneyRequest r) =>
            {
                var c = s.Check(r.Mobile, r.Password);
                if (r.Point < MinExchange || r.Point > c.Points)
                {
                    var msg = r.Point < MinExchange ? $"At least {MinExchange} points an exchange" : $"You have only {c.Points} points";
                    return new ExchangePointToMoneyResponse { Success = false, Msg = msg, CurrentPoint = c.Points, CurrentMoney = c.Balance };
                }

                var money = r.Point * s.Seed.PointValue;
                c.Points -= r.Point;
                c.Balance += money;
                var note = $"Exchanged {r.Point} points";
                c.PointHistory.Add(new PointEntry
                {
                    Id = c.PointHistory.Count + 1, Point = r.Point, Balance = c.Points, Time = ServerState.Now, Type = RewardType.ExchangePointToMoney, Note = note
                });
                c.Payments.Add(new Payment { Money = money, Balance = (int)c.Balance, Time = ServerState.Now, Type = TransactionType.Exchange, Note = note });
                Log.Write($"{c.Phone} {note} for {money}");
                return new ExchangePointToMoneyResponse { Success = true, Msg = note, Money = money, CurrentPoint = c.Points, CurrentMoney = c.Balance };
            });
            api.On(Api.Route<GetMembershipPerkController>(), (GetMembershipPerkRequest r) =>
            {
                var c = s.Check(r.PhoneNumber ?? r.UserName, r.Password);
                return new GetMembershipPerkResponse
                {
                    Models = s.Seed.Perks.Where(p => p.Rank <= ServerState.Rank(c))
                        .Select(p => new MembershipPerkItemModel { Icon = p.Icon, Text = p.Text, Url = s.Expand(p.Url) }).ToList()
                };
            });
        }

        private static IEnumerable<Payment> Newest(Customer c)
        {
            return c.Payments.AsEnumerable().Reverse();
        }

        private static string Serial(Customer c)
        {
            return "BZ" + c.Phone;
        }

        private static string Summary(Customer c)
        {
            return $"{ServerState.Rank(c)} member, {c.Points} points";
        }
    }
}
