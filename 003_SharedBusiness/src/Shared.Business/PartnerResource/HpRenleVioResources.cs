/*
 * Registers a partner profile entirely inside Init, with no language callback. The option is
 * stored in SessionStore as passed. Branding values, the bilingual about text, splash and
 * dashboard image settings and a feedback hotline are written to the shared stores. The about text
 * is built here rather than in a deferred callback, so GetAnyLanguageString runs once at Init
 * time, and its result is what gets stored under that key.
 */
using System;
using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class HpRenleVioResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            ResValue.Add("AboutCopyright", "©2020 Taxi RenleVio");
            ResValue.Add("LogFolder", "HP_RenleVio");
            // String is System.String, the same type as string. The Vn and En arrays each hold
            // five paragraphs in matching order.
            ResValue.Add("AboutContentAll", new AnyLanguage<String[]>
            {
                Vn = new[] {
                    "Taxi tải RenleVio chuyên vận chuyển hàng hóa, hàng đông lạnh, chuyển nhà, chuyển văn phòng trọn gói.",
                    "Đa dạng về chủng loại và trọng lượng xe bao gồm xe tải khô và xe tải đông lạnh từ 5 tạ đến 12 tấn.",
                    "Giá cước rẻ, dịch vụ chuyên nghiệp, tư vấn tận tình, lái xe niềm nở, đảm bảo an toàn hàng hóa.",
                    "Theo dõi xe đến đón, lộ trình và dự kiến giá cước chuyến đi. Đặt lịch trước cho chuyến đi của bạn",
                    "Lưu lại lịch sử  để được tích điểm, hưởng khuyến mại và các chương trình tri ân khách hàng"
                },
                En = new[] {
                    "RenleVio Taxi specializes in transporting goods, frozen goods, moving house, moving office package.",
                    "Variety of vehicle types and weights including dry trucks and refrigerated trucks from 5 to 12 tons.",
                    "Cheap rates, professional services, dedicated advice, welcoming drivers, ensuring goods safety.",
                    "Track arrivals, routes and estimated trip fares. Book your trip in advance",
                    "Save history to earn points, enjoy promotions and customer gratitude programs"
                }
            }.GetAnyLanguageString());

            ResValue.Add("Primary", Color.FromHex("#d71920"));
            ResValue.Add("Second", Color.FromHex("#00a650"));
            ResValue.Add("LoadScreen", Color.White);
            ResValue.Add("DefaultLocation", new Position(20.82815488788391, 106.68193541116304));
            ResValue.Add("DefaultAddress", "1 Đường Mẫu, Lê Chân, Hải Phòng");
            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("LoadScreenImage", new ImageViewModel()
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = (ImageSource)Core.Resources.Images.IcAboutLogo,
                BgColor = Color.White,
            });
            // The view model carries only IsVisible = false, so the dashboard logo entry exists
            // but is marked hidden, with no size or source set.
            ResValue.Add("DashboardLogo", new ImageViewModel()
            {
                IsVisible = false
            });
            // Writes a static store, overwriting any hotline set by an earlier partner Init.
            ConfigParamStore.FeedbackHotline = "02250000002";
        }
        

    }
}
