/*
 * Builds a partner profile in two steps that share the static stores. Init saves the option in
 * SessionStore and registers InitLanguage as its language callback. Through ResValue it adds
 * colors, the default map position and address, feature flags and a dashboard logo, and it sets a
 * ThemeConfig style in ConfigParamStore. Init does not call InitLanguage; the about paragraphs and
 * two bilingual messages are added only when the stored callback is invoked later.
 */
using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class HpVelvoLorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitLanguage;
            ResValue.Add("AboutCopyright", "Taxi Én Vàng");
            ResValue.Add("LogFolder", "HP_VelvoLor");

            ResValue.Add("Primary", Color.FromHex("#F9c629"));
            ResValue.Add("Second", Color.FromHex("#403000"));
            ResValue.Add("DefaultLocation", new Position(20.845267, 106.707761));
            ResValue.Add("DefaultAddress", "Big C, Đằng Lâm, Hải Phòng");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsMarkerTintColor", true);

            // The dashboard logo is a fixed 50 by 50 image with a transparent tint. Its source
            // comes from the business resources image set rather than the core one.
            ResValue.Add("DashboardLogo", new ImageViewModel()
            {
                WidthRequest = 50,
                HeightRequest = 50,
                TintColor = Color.Transparent,
                Source = (ImageSource)Resources.Images.IcCallCompanyLogo
            });

            // Only Style is set on the new object, and it replaces whatever theme object was
            // configured before.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig()
            {
                Style = ThemeConfig.JalbeTorNewUi
            };
        }

        /// <summary>
        /// Executed through the InitStringByLanguage delegate. Each AnyLanguage value pairs Vn and
        /// En text, and GetAnyLanguageString turns it into the value stored under the key.
        /// </summary>
        private static void InitLanguage()
        {
            // Four Vietnamese and four English paragraphs, aligned by index, so each English entry
            // translates the Vietnamese one at the same position.
            var aboutContentAll = new AnyLanguage<string[]>
            {
                Vn = new[] {
                    "Taxi Én Vàng là một ứng dụng đặt xe thông minh dùng chung cho các hãng taxi nên đáp ứng được mọi nhu cầu đặt xe của khách hàng.",
                    "Taxi Én Vàng ra đời xuất phát từ đòi hỏi của thực tế nhằm kết nối cộng đồng với những tiện ích tối đa cho khách hàng, cho lái xe, cho người quản lý và cho cả các doanh nghiệp vận tải.",
                    "Đến với Taxi Én Vàng bạn sẽ trở thành người tiêu dùng thông thái, bạn sẽ chọn được hãng xe, loại xe theo ý muốn, biết trước lộ trình, tiết kiệm tối đa cho một dịch vụ hoàn hảo và chăm sóc khách hàng toàn diện.",
                    "Taxi Én Vàng: TRAO KẾT NỐI, TRỌN NIỀM TIN."
                },
                En = new[] {
                    "Taxi Én Vàng is a smart car booking application for taxi companies, so it can meet all customer demand.",
                    "Taxi Én Vàng comes from the demands of reality to connect the community with the maximum utility for customers, drivers, managers and for transport businesses.",
                    "Coming to Taxi Én Vàng, you will become a smart consumer, you will choose the car company, the type of car you want, know the route, save for a perfect service and comprehensive customer care.",
                    "Taxi Én Vàng: CONNECTION AND BELIEF."
                }
            };
            ResValue.Add("AboutContentAll", aboutContentAll.GetAnyLanguageString());
            ResValue.Add("ReLoginFailOperatorCancelNotCarInfo", new AnyLanguage<string>()
            {
                Vn = "Xin lỗi quý khách, hiện tại Taxi Én Vàng không còn xe nào phục vụ quý khách, Quý khách vui lòng đặt lại sau. Cám ơn quý khách",
                En = "Sorry, Taxi Én Vàng currently has no vehicles to serve you, please reset later. Thank you!"
            }.GetAnyLanguageString());

            ResValue.Add("SelectVehicleTitle", new AnyLanguage<string>()
            {
                En = "Cost for reference",
                Vn = "Giá cước tham khảo"
            }.GetAnyLanguageString());
        }
    }
}
