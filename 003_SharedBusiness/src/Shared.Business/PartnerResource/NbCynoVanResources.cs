using Shared.Business.Config;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Color = Xamarin.Forms.Color;

namespace Shared.Business.PartnerResource
{
    public static class NbCynoVanResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // The option parameter is optional. When it is null, a fresh PartnerResourceOption
            // with its defaults (SystemType ByTaxi, booleans false) is stored, so the next line
            // can attach the string action without a null reference. Storage resolves to
            // Shared.Business.Storage through the enclosing namespace.
            Storage.SessionStore.Option = option ?? new PartnerResourceOption();
            Storage.SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Xuân Thành");
            ResValue.Add("LogFolder", "NB_CynoVan");
            ResValue.Add("Primary", Color.FromHex("#1E90FF"));
            ResValue.Add("Second", Color.FromHex("#d71920"));
            ResValue.Add("FlagBorder", Color.White);
            ResValue.Add("DefaultLocation", new Position(20.261771, 105.969633));
            ResValue.Add("DefaultAddress", "Đường Trần Hưng Đạo, Đông Thành, Ninh Bình");
            // The logo is 60x60 with a Transparent tint, unlike the 80x80 white-tinted logos used
            // by some other partners.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 60,
                HeightRequest = 60,
                TintColor = Color.Transparent,
                Source = Images.DashBoardLogo
            });
            ResValue.Add("IsMarkerTintColor", true);
            ConfigParamStore.FeedbackHotline = "02290000000";
        }

        private static void InitStringByLanguage()
        {
            // Resources resolves to the Shared.Business.Resources namespace through the enclosing
            // Shared.Business namespace. GetStrings receives seven Vietnamese lines followed by
            // seven English lines.
            var AboutContentAll = Resources.StringExtended.GetStrings(new[]{
                "Xe Taxi Xuân Thành chính hãng",
                "Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp",
                "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                "Đặt lịch trước với Xuân Thành Taxi cho chuyến đi của bạn",
                "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc",
                "Lái xe phục vụ bằng cả niềm tin."
            }, new[]{
                "Genuine CynoVan Taxi",
                "High quality car - cheap price - professional service",
                "Track the vehicle to pick up, route and estimated trip fare",
                "Easily interact with the switchboard for the best support",
                "Book an appointment with CynoVan Taxi for your trip",
                "Save history for feedback or find lost items",
                "Drive with confidence."
            });


            ResValue.Add("AboutContentAll", AboutContentAll);
        }
    }
}
