/*
 * Sets up a partner profile in two phases. Init runs at once: it stores the given option in
 * SessionStore and attaches InitLanguage as its language callback. It then adds branding values
 * through ResValue (colors, default map position and address, logos, splash image, feature flags)
 * and writes a theme style and feedback hotline into ConfigParamStore. Init only references
 * InitLanguage and does not call it, so the bilingual about text and booking messages are added
 * only when the stored callback is invoked later. SessionStore and ConfigParamStore are static, so
 * whichever partner Init runs last owns their values.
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
    public static class HpJalbetorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // Stored exactly as passed, with no fallback for a null option as some other profiles
            // have.
            SessionStore.Option = option;
            SessionStore.Option.InitStringByLanguage = InitLanguage;
            ResValue.Add("AboutCopyright", "JALBETOR");
            ResValue.Add("LogFolder", "HP_JALBETOR");

            ResValue.Add("Primary", Color.FromHex("#0071BC"));
            ResValue.Add("Second", Color.FromHex("#E11926"));
            ResValue.Add("DefaultLocation", new Position(20.845267, 106.707761));
            ResValue.Add("DefaultAddress", "Big C, Đằng Lâm, Hải Phòng");
            ResValue.Add("IsReactNativeVersion", true);
            ResValue.Add("IsVehicleTintColor", false);

            ResValue.Add("DashboardLogo", new ImageViewModel()
            {
                WidthRequest = 120,
                HeightRequest = 30,
                TintColor = Color.Transparent,
                Source = (ImageSource)Resources.Images.DashBoardLogo
            });

            ResValue.Add("SignInLogo", new ImageViewModel()
            {
                WidthRequest = 120,
                HeightRequest = 120,
                TintColor = Color.Transparent,
                Source = (ImageSource)Core.Resources.Images.IcAboutLogo
            });

            ResValue.Add("SignUpLogo", new ImageViewModel()
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.Transparent,
                Source = (ImageSource)Core.Resources.Images.IcAboutLogo
            });

            ResValue.Add("LoadScreenImage", new ImageViewModel()
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = (ImageSource)Resources.Images.SplashScreen,
                BgColor = Color.FromHex("#7fd9ff"),
            });

            // Replaces the whole theme object with a new one that sets only the chosen ThemeConfig
            // style.
            ConfigParamStore.AppThemeConfig = new AppThemeConfig() { Style = ThemeConfig.JalbeTor2023 };
            ConfigParamStore.FeedbackHotline = "19000003";
           
        }

        /// <summary>
        /// Runs through the language callback, not from Init. Each entry pairs a Vietnamese (Vn)
        /// and an English (En) text in an AnyLanguage value. GetAnyLanguageString folds that pair
        /// into the single value stored under its key.
        /// </summary>
        private static void InitLanguage()
        {
            // Both language arrays hold four paragraphs in matching order, so index i in one is
            // the translation of index i in the other.
            var aboutContentAll = new AnyLanguage<string[]>
            {
                Vn = new[] {
                    "JalbeTor là một ứng dụng đặt xe thông minh dùng chung cho các hãng taxi nên đáp ứng được mọi nhu cầu đặt xe của khách hàng.",
                    "JalbeTor ra đời xuất phát từ đòi hỏi của thực tế nhằm kết nối cộng đồng với những tiện ích tối đa cho khách hàng, cho lái xe, cho người quản lý và cho cả các doanh nghiệp vận tải.",
                    "Đến với JalbeTor bạn sẽ trở thành người tiêu dùng thông thái, bạn sẽ chọn được hãng xe, loại xe theo ý muốn, biết trước lộ trình, tiết kiệm tối đa cho một dịch vụ hoàn hảo và chăm sóc khách hàng toàn diện.",
                    "JalbeTor: TRAO KẾT NỐI, TRỌN NIỀM TIN."
                },
                En = new[] {
                    "JalbeTor is a smart car booking application for taxi companies, so it can meet all customer demand.",
                    "JalbeTor comes from the demands of reality to connect the community with the maximum utility for customers, drivers, managers and for transport businesses.",
                    "Coming to JalbeTor, you will become a smart consumer, you will choose the car company, the type of car you want, know the route, save for a perfect service and comprehensive customer care.",
                    "JalbeTor: CONNECTION AND BELIEF."
                }
            };

            ResValue.Add("AboutContentAll", aboutContentAll.GetAnyLanguageString());
            ResValue.Add("ReLoginFailOperatorCancelNotCarInfo", new AnyLanguage<string>()
            {
                Vn = "Xin lỗi quý khách, hiện tại JalbeTor không còn xe nào phục vụ quý khách, Quý khách vui lòng đặt lại sau. Cám ơn quý khách",
                En = "Sorry, JalbeTor currently has no vehicles to serve you, please reset later. Thank you!"
            }.GetAnyLanguageString());

            // In an object initializer the property names decide assignment, not the order they
            // are written in, so listing En before Vn changes nothing.
            ResValue.Add("SelectVehicleTitle", new AnyLanguage<string>()
            {
                En = "Cost for reference",
                Vn = "Giá cước tham khảo"
            }.GetAnyLanguageString());

            ResValue.Add("BookTotalAmountMoney", new AnyLanguage<string>()
            {
                En = "Estimated amount",
                Vn = "Số tiền dự kiến"
            }.GetAnyLanguageString());
        }
    }

}
