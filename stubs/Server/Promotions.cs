// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.Linq;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http;

namespace BelroZo.Server
{
    /// <summary>Promotion codes (the customer's usable codes, the dashboard check) and promotion news; Check and
    /// Discount give a code's status and the money it takes off a price.</summary>
    public static class Promotions
    {
        public static void Register(Api api, ServerState s)
        {
            api.On(Api.Route<GetSaleOffCodeV5Controller>(), (GetSaleOffCodeV5Request r) =>
            {
                var c = s.Check(r.PhoneNumber, r.Password);
                var codes = Usable(s, c, r.CompanyId);
                if (r.SaleOffCodeRequest == SaleOffCodeRequestEnum.PromotionHighLight)
                {
                    codes = codes.Where(p => p.Highlight).ToArray();
                }

                return new GetSaleOffCodeV5Response
                {
                    PromotionList = r.SaleOffCodeRequest == SaleOffCodeRequestEnum.Ads ? new System.Collections.Generic.List<PromotionCodeV5>()
                        : codes.Select(p => new PromotionCodeV5
                        {
                            Name = p.Name, PromotionModel = new PromotionCodeModel { Code = p.Code, PromoteType = p.Type, Banner = s.Expand(p.Image) },
                            Money = p.Value, TimeEnd = p.TimeEnd, IsUsed = false, TimeLimited = p.TimeLimited,
                            PromoteForCompanyIds = string.Join(",", p.CompanyIds), TimeUsed = Used(c, p), Image = s.Expand(p.Image),
                            Highlight = p.Highlight, LinkWebView = s.Expand(p.LinkWebView), IsDisplay = true, MaxMoney = p.MaxMoney,
                            BrandList = p.CompanyIds.Select(id => s.CompanyOf(id)?.Name).Where(n => n != null).ToList()
                        }).ToList(),
                    Advertises = r.SaleOffCodeRequest == SaleOffCodeRequestEnum.All || r.SaleOffCodeRequest == SaleOffCodeRequestEnum.Ads
                        ? s.Seed.Advertises.Where(a => r.CompanyId == 0 || a.FK_CompanyId == 0 || a.FK_CompanyId == r.CompanyId)
                            .Select(a => new AdvertiseModelV2
                            {
                                PK_AdvertiseId = a.PK_AdvertiseId, FK_CompanyId = a.FK_CompanyId, Title = a.Title, LinkWeb = s.Expand(a.LinkWeb),
                                Image = s.Expand(a.Image), Type = a.Type
                            }).ToList()
                        : new System.Collections.Generic.List<AdvertiseModelV2>()
                };
            });
            api.On(Api.Route<GetSaleOffCodeV4Controller>(), (PromotionRequest r) =>
            {
                var c = s.Check(r.PhoneNumber, r.Password);
                return new PromotionResponseV4
                {
                    PromotionList = Usable(s, c, 0).Select(p => new PromotionCodeV4
                    {
                        Name = p.Name, PromoteModel = JsonConvert.SerializeObject(new PromotionCodeModel { Code = p.Code, PromoteType = p.Type, Banner = s.Expand(p.Image) }),
                        Money = p.Value, TimeEnd = p.TimeEnd, TimeLimited = p.TimeLimited, PromoteForCompanyIds = string.Join(",", p.CompanyIds),
                        TimeUsed = Used(c, p), Image = s.Expand(p.Image), Highlight = p.Highlight, LinkWebView = s.Expand(p.LinkWebView),
                        IsDisplay = true, MaxMoney = p.MaxMoney
                    }).ToList(),
                    Advertises = s.Seed.Advertises.Select(a => new AdvertiseModel { Title = a.Title, Image = s.Expand(a.Image), LinkWeb = s.Expand(a.LinkWeb) }).ToList()
                };
            });
            api.On(Api.Route<CheckPromotionDashboardController>(), (PromotionDashboardRequest r) =>
            {
                var c = s.Check(r.UserName, r.Password);
                var status = Check(s, c, r.SaleCode, r.CompanyId, out _);
                return new PromotionDashboardResponse { Status = status, Message = Message(status) };
            });
            api.On(Api.Route<GetPromotionNewsController>(), (PromotionNewsRequest r) =>
            {
                s.Check(r.Phone, r.Password);
                return new PromotionNewsResponse
                {
                    PromotionNewLst = s.Seed.PromotionNews.OrderByDescending(n => n.CreatedTime).Select(n => new PromotionNews
                    {
                        PromotionNewId = n.Id, TitleVi = n.TitleVi, TitleEn = n.TitleEn, Thumb = n.Thumb,
                        LinkVi = s.Expand(n.LinkVi), LinkEn = s.Expand(n.LinkEn), CreatedTime = n.CreatedTime
                    }).ToList()
                };
            });
        }

        /// <summary>Codes the customer can still use (not ended, uses left), for one company or any (0).</summary>
        private static Promotion[] Usable(ServerState s, Customer c, int companyId)
        {
            return s.Seed.Promotions.Where(p => Check(s, c, p.Code, companyId, out _) == PromotionStatus.Valid).ToArray();
        }

        private static int Used(Customer c, Promotion p)
        {
            return c != null && c.CodeUses.TryGetValue(p.Code, out var n) ? n : 0;
        }

        /// <summary>A code's status for this customer and company (0: any), and the promotion when it is Valid; no
        /// code is Valid with nothing off. A code needs a signed-in customer.</summary>
        public static PromotionStatus Check(ServerState s, Customer c, string code, int companyId, out Promotion promotion)
        {
            promotion = null;
            if (string.IsNullOrWhiteSpace(code))
            {
                return PromotionStatus.Valid;
            }

            if (c == null)
            {
                return PromotionStatus.RequireRegister;
            }

            promotion = s.Seed.Promotions.FirstOrDefault(p => string.Equals(p.Code, code.Trim(), StringComparison.OrdinalIgnoreCase));
            if (promotion == null)
            {
                return PromotionStatus.NotExists;
            }

            var status = promotion.TimeEnd > 0 && promotion.TimeEnd < ServerState.Now ? PromotionStatus.Overdate
                : companyId != 0 && promotion.CompanyIds.Count > 0 && !promotion.CompanyIds.Contains(companyId) ? PromotionStatus.GroupInValid
                : promotion.TimeLimited > 0 && Used(c, promotion) >= promotion.TimeLimited ? PromotionStatus.UserInValid
                : PromotionStatus.Valid;
            promotion = status == PromotionStatus.Valid ? promotion : null;
            return status;
        }

        /// <summary>Money a valid promotion takes off a price: its value, or its percent up to MaxMoney; never more than the price.</summary>
        public static int Discount(Promotion p, int price)
        {
            if (p == null)
            {
                return 0;
            }

            var money = p.Type == PromoteType.ByPercent ? price * p.Value / 100 : p.Value;
            if (p.Type == PromoteType.ByPercent && p.MaxMoney > 0)
            {
                money = Math.Min(money, p.MaxMoney);
            }

            return Math.Min(money, price);
        }

        public static string Message(PromotionStatus status)
        {
            switch (status)
            {
                case PromotionStatus.Valid:
                    return "";
                case PromotionStatus.NotExists:
                    return "This code does not exist";
                case PromotionStatus.Overdate:
                    return "This code has ended";
                case PromotionStatus.GroupInValid:
                    return "This code is not for this company";
                case PromotionStatus.UserInValid:
                    return "You have used this code as many times as it allows";
                case PromotionStatus.RequireRegister:
                    return "Sign in to use a code";
                case PromotionStatus.OffTime:
                    return "Outside service hours";
                case PromotionStatus.LowBalance:
                    return "Not enough money in the wallet";
                case PromotionStatus.InvalidCard:
                    return "No wallet for this account";
                default:
                    return status.ToString();
            }
        }
    }
}
