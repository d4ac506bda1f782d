using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class LcEldaDorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            // The action is stored here, not called; whoever later runs
            // SessionStore.Option.InitStringByLanguage triggers the string registration. The
            // option is dereferenced right after assignment, so it has to be non-null.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;
            ResValue.Add("AboutCopyright", "@2021 Xe Lào Cai");
            ResValue.Add("LogFolder", "LC_EldaDor");
            ResValue.Add("Primary", Color.FromHex("#198a42"));
            ResValue.Add("Second", Color.FromHex("#e31f2e"));
            ResValue.Add("DefaultLocation", new Position(22.485794, 103.9750814));
            ResValue.Add("DefaultAddress", "1 Đường Số 1, Phường Mẫu, Lào Cai");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);
            ResValue.Add("IsMarkerTintColor", false);
            // The logo key is present but its entry has IsVisible false and no size or source set.
            ResValue.Add("DashboardLogo", new ImageViewModel(){IsVisible = false});
            // Among the partner classes here, only this one registers IsImageNavigationDrawer.
            ResValue.Add("IsImageNavigationDrawer", true);
            ConfigParamStore.FeedbackHotline = "0900000001";
        }

        private static void InitStringByLanguage()
        {
            // The value stored as AboutContentAll is the result of GetAnyLanguageString on the
            // Vn/En pair, not the raw arrays. Both arrays hold four lines.
            var AboutContentAll = new AnyLanguage<string[]>
            {
                Vn = new[]{
                "[AppName] là một ứng dụng đặt xe thông minh dùng chung cho các hãng taxi nên đáp ứng được mọi nhu cầu đặt xe của khách hàng.",
                "[AppName] ra đời xuất phát từ đòi hỏi của thực tế nhằm kết nối cộng đồng với những tiện ích tối đa cho khách hàng, cho lái xe, cho người quản lý và cho cả các doanh nghiệp vận tải.",
                "Đến với [AppName] bạn sẽ trở thành người tiêu dùng thông thái, bạn sẽ chọn được hãng xe, loại xe theo ý muốn, biết trước lộ trình, tiết kiệm tối đa cho một dịch vụ hoàn hảo và chăm sóc khách hàng toàn diện.",
                "[AppName]: TRAO KẾT NỐI, TRỌN NIỀM TIN."
                },

                En = new[]{
                "[AppName] is a shared smart car booking app for taxi companies that should meet all customer booking needs.",
                "[AppName] was born from the need of reality to connect the community with the maximum utilities for customers, drivers, managers and transport businesses.",
                "Coming to [AppName] you will become a wise consumer, you will choose the car company, the type of car you want, know the route in advance, maximize savings for a perfect service and comprehensive customer care.",
                "[AppName]: CONNECTIVITY, BELIEVE IN"
                }
            }.GetAnyLanguageString();


            ResValue.Add("AboutContentAll", AboutContentAll);
        }
    }
}
