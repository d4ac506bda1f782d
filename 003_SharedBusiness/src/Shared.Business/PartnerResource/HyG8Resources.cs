using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class HyG8Resources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("LogFolder", "HY_G8");

            ResValue.Add("Primary", Color.FromHex("#3e3c82"));
            ResValue.Add("Second", Color.FromHex("#e8362e"));
            ResValue.Add("LoadScreen", Color.White);
            ResValue.Add("DefaultLocation", new Position(20.853045, 106.016997));
            ResValue.Add("DefaultAddress", "Dân Tiến, Khoái Châu, Hưng Yên, Vietnam");
            // Only IsVisible is set, so the dashboard logo entry is present but marked hidden.
            ResValue.Add("DashboardLogo", new ImageViewModel()
            {
                IsVisible = false
            });
            ResValue.Add("IsReactNativeVersion", true);
            ConfigParamStore.FeedbackHotline = "02250000002";
        }

        private static void InitStringByLanguage()
        {
            // Unlike most profiles, AboutCopyright is added here rather than in Init, which ties
            // it to the callback's timing.
            ResValue.Add("AboutCopyright", "Thiết kế bởi Taxi JALBEVIO");
            var aboutContentAll = new AnyLanguage<string[]>
            {
                Vn = new[] {
                    "Xin lỗi quý khách, các hãng [AppName] không còn xe nào phục vụ quý khách. Quý khách vui lòng đặt lại các hãng khác trong Taxi JALBEVIO.",
                    "Taxi JALBEVIO là Ứng dụng chính thức của công ty JALBEVIO, giúp cho người dùng có thêm kênh lựa chọn đặt xe thông qua smartphone. Đặt xe nhanh chóng. Cung cấp đầy đủ thông tin xe và lái xe.",
                    "Cho phép khách hàng theo dõi số tiền cước của chuyến đi ngay trên ứng dụng. Xem lịch sử đặt xe và các thông tin liên quan."
                },
                    En = new[] {
                    "JALBEVIO Taxi is the official application of JALBEVIO company, making it possible for users to have more options for booking a car via smartphone. Quick car booking. Provides complete vehicle information and driving.",
                    "Allow customers to track the amount of the trip right on the application. View the booking history and related information."
                    }
            };

            ResValue.Add("AboutContentAll", aboutContentAll.GetAnyLanguageString());
        }
    }
}
