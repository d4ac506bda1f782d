using Shared.Business.Config;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    #region TnBrineMexResources
    public static class TnBrineMexResources
    {
        public static void Init(ResourceDictionary resources)
        {
            ResValue.Add(nameof(StringKey.AboutCopyright), "Taxi Thái An Bình");

            ResValue.Add(nameof(StringKey.LogFolder), "TN_BrineMex");

            // GetAnyLanguageString receives the Vietnamese and English arrays together, and its
            // result is stored once, when Init runs. This class never touches SessionStore.Option,
            // so no language callback rebuilds this text later.
            ResValue.Add(nameof(StringKey.AboutContentAll), Strings.GetAnyLanguageString(new AnyLanguage<string[]>
            {
                Vn = new[]
                {
                    "Với mong muốn mang đến cho Quý khách hàng trải nghiệm tuyệt vời nhất ngay từ việc đặt xe, đáp ứng nhu cầu đi lại của khách hàng ở Thái Nguyên và các vùng phụ cận.",
                    "Công ty Cổ phần Đầu tư và Phát triển PelnoVik - Hãng TAXI THÁI AN BÌNH hân hạnh giới thiệu TAXI THÁI AN BÌNH APP giúp Quý khách hàng đặt xe nhanh chóng, tiện lợi chỉ bằng nút bấm 'ĐẶT XE' trên điện thoại di động.",
                    "Các tính năng chính:", "+ Giám sát trực tuyến phương tiện vận tải, biết được vị trí, vận tốc, trạng thái tắ/mở máy, đóng/mở cửa.",
                    "+ Xem lại lộ trình của xe với đầy đủ thông tin trạng thái hoạt động.",
                    "+ Xem các báo cáo cần thiết để quản lý phương tiện như: báo cáo tổng hợp, báo cáo dừng đỗ, báo cáo cuốc xe....",
                    "+ Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất.", "+ Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.",
                },
                En = new[]
                {
                    "With the desire to bring customers the best experience right from booking a car, to meet the travel needs of customers in RalnoZa and surrounding areas.",
                    "PelnoVik Investment and Development Joint Stock Company - TAXI BRINEMEX is pleased to introduce TAXI BRINEMEX APP to help customers book a car quickly and conveniently with just the button 'BOOKING' on the phone mobile.",
                    "Main function:", "+ Online monitoring of means of transport, knowing position, speed, switching on / opening status, opening / closing the door.",
                    "+ Review the vehicle\'s route with full operation status information.",
                    "+ View reports needed to manage vehicles such as general reports, parking stop reports, ride-hailing reports ...",
                    "+ Easily interact with the switchboard for the best support.",
                    "+ Save history for feedback or find lost items.",
                }
            }));

            // Same pattern as the about text: a Vn/En pair resolved once inside Init. The two
            // arrays keep matching order and length, three lines each.
            ResValue.Add(nameof(StringKey.BookDoneInfoSuccessful), Strings.GetAnyLanguageString(new AnyLanguage<string[]>
            {
                Vn = new[]
                {
                    "Cảm ơn Quý khách đã tin tưởng và sử dụng dịch vụ của TAXI THÁI AN BÌNH. Rất mong sẽ được phục vụ Quý khách trong những chuyến đi sau.",
                    "Tổng đài gọi xe: 0201 2 34 56 78", "TAXI THÁI AN BÌNH - AN BÌNH THEO HÀNH TRÌNH CỦA BẠN"
                },
                En = new[]
                {
                    "Thank you for using the service of TAXI BRINEMEX. We hope to serve you in the following trips.",
                    "Call center: 0 201 2 34 56 78", "TAXI BRINEMEX - SECURITY FOLLOWING YOUR JOURNEY"
                }
            }));

            ResValue.Add(nameof(StringKey.Primary), Color.FromHex("#008AC5"));

            ResValue.Add(nameof(StringKey.Second), Color.FromHex("#ec041b"));

            // Position takes latitude first, then longitude.
            ResValue.Add(nameof(StringKey.DefaultLocation), new Position(21.589882, 105.830655));

            ResValue.Add(nameof(StringKey.DefaultAddress),
                "Đường Hoàng Văn Thụ, Phan Đình Phùng, Thành phố Thái Nguyên, Thái Nguyên, Việt Nam");

            ResValue.Add(nameof(StringKey.IsReactNativeVersion), true);

            // Added as false here, while none of the other partner setups in these files add this
            // key at all.
            ResValue.Add(nameof(StringKey.IsAutoPopThankPopup), false);

            // This is a static assignment on ConfigParamStore, so the value from whichever partner
            // Init runs last is the one that remains.
            ConfigParamStore.FeedbackHotline = "02012 345 678";
        }
    }
    #endregion
}
