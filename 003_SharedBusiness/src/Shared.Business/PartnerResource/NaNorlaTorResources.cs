using Shared.Business.Config;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class NaNorlaTorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "NorlaTor");
            ResValue.Add("LogFolder", "NA_NorlaTor");

            // Both colors are held in locals so the same values can feed two keys each. The
            // shopping-card button takes the second color, while the badge takes the primary
            // color.
            var primary = Color.FromHex("#32bcad");
            var second = Color.FromHex("#d71920");
            ResValue.Add("Primary", primary);
            ResValue.Add("Second", second);
            ResValue.Add("ShoppingCardButtonBg", second);
            ResValue.Add("ShoppingCardBadgeBg", primary);
            // Position takes latitude first, then longitude.
            ResValue.Add("DefaultLocation", new Position(18.69038270232606, 105.67904476069792));
            ResValue.Add("DefaultAddress", "1 Đường Số 1, Thành phố Vinh, Nghệ An");
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Images.DashBoardLogo
            });
            ResValue.Add("IsMarkerTintColor", true);
            // This partner sets IsReactNativeVersion to false, while several others set it to
            // true.
            ResValue.Add("IsReactNativeVersion", false);
            ConfigParamStore.FeedbackHotline = "0300000002";
        }



        private static void InitStringByLanguage()
        {

            // StringExtended.GetStrings receives the three-line Vietnamese array first and the
            // three-line English array second; its result becomes AboutContentAll.
            var AboutContentAll = StringExtended.GetStrings(new[]{
                "Tìm kiếm hàng: Tìm kiếm các mặt hàng như thực phẩm, đồ da dụng hoặc các nhu yếu phẩm thiết yếu trên các gian hàng có sẵn của NorlaTor",
                "Đặt hàng nhanh chóng: Giao hàng tận nơi nhanh chóng chưa đến 30 phút. Thanh toán linh hoạt qua thẻ tín dụng, vì điện tử hoặc tiền mặt",
                "Tích điểm, nhận quà: Khách hàng tích điểm thông qua các đơn đặt hàng thành công. Nhận các chương trình khuyến mãi, ưu đãi thường xuyên."
            }, new[]{
                "Search for goods: Search for items such as food, leather goods or essentials on available stores of NorlaTor",
                "Fast ordering: Fast delivery in less than 30 minutes. Flexible payment via credit card, for electronic or cash.",
                "Accumulate points, receive gifts: Customers accumulate points through successful orders. Receive regular promotions and incentives"
            });

            ResValue.Add("AboutContentAll", AboutContentAll);
            // Single strings go through Strings.GetDefaultString, with the Vietnamese text as the
            // first argument and the English text as the second.
            ResValue.Add("AboutSubHeader", Strings.GetDefaultString("NorlaTor là ứng dụng giúp khách hàng tìm kiếm và đặt hàng ngay tại nhà. Khám phá NorlaTor để biết nó có thể giúp bạn được những gì?",
                "NorlaTor is an application that helps customers search and order at home. Explore NorlaTor to see what it can do for you?"));

            // {0} is a format slot, so code that formats this string must supply one argument.
            // BookMeetCarConfirmOrder below carries identical text in both languages, so a wording
            // change here should be checked against that key too.
            ResValue.Add("BookMeetCarConfirm", Strings.GetDefaultString("Lái xe {0} đang ở xa vị trí của bạn. Nếu lái xe đã đến, bạn vui lòng kiểm tra xem có đúng xe không?",
                "Driver {0} is far from your location. If the driver has arrived, would you please check if the correct vehicle is available?"));
            ResValue.Add("BookMeetCarConfirmOrder", Strings.GetDefaultString("Lái xe {0} đang ở xa vị trí của bạn. Nếu lái xe đã đến, bạn vui lòng kiểm tra xem có đúng xe không?",
                "Driver {0} is far from your location. If the driver has arrived, would you please check if the correct vehicle is available?"));
            ResValue.Add("SloganName", Strings.GetDefaultString("", ""));
            // The note placeholder is registered in both languages through the same
            // GetDefaultString pairing.
            ResValue.Add("ConfirmOrderRecvDriverNoteHolder", Strings.GetDefaultString("Địa chỉ chi tiết người gửi hàng", "Shipper detail address"));
        }
    }
}
