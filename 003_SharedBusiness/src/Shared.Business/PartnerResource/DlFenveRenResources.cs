/*
 * Configures one partner in a single pass. It stores the caller's option in the session and builds
 * the bilingual about text immediately. It then registers colours, map defaults, the
 * IsReactNativeVersion flag, the dashboard theme and the feedback hotline. Unlike the initialisers
 * that build their text later through a delegate, this one chooses the about array once, when Init
 * executes.
 */
using Xamarin.Forms;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class DlFenveRenResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // The option is stored as passed. Init never dereferences it, so Init itself accepts a
            // null option.
            SessionStore.Option = option;
            ResValue.Add("AboutCopyright", "Quyết Tiến Taxi");
            ResValue.Add("LogFolder", "DL_FenveRen");
            // Each array has six entries in matching order. The first and fourth entries are each
            // two string literals joined with +, so each forms one element. For example, the first
            // element holds both the introduction sentence and the convenience sentence. The
            // second element is the short heading that comes before the feature lines.
            string[] strings = new AnyLanguage<string[]>()
            {
                Vn = new string[] { "Quyết Tiến Taxi là ứng dụng chính thức của công ty TNHH Du Lịch Taxi Quyết Tiến . " +
                                    "Quyết Tiến Taxi đem lại sự thuận tiện cho việc đặt xe.", "Tính năng:",
                                    "Hỗ trợ KH đặt xe qua ứng dụng",
                                    "Cung cấp đầy đủ thông tin của xe và tài xế cùng với thông tin ước lượng thời gian xe sẽ đến đón. " +
                                    "Khách hàng có thể gọi trực tiếp đến số điện thoại liên lạc của lái xe",
                                    "Cho phép khách hàng biết trước số tiền dự kiến của hành trình ngay trên ứng dụng",
                                    "Cho phép khách hàng xem lại lịch sử đặt xe và các thông tin liên quan."
                                    },
                En =
                new string[] {
                               "Quyết Tiến Taxi is the official application of Quyết Tiến Taxi Travel Co., Ltd. " +
                               "Quyết Tiến Taxi brings convenience for car booking.", "Feature:",
                               "Support customers booking cars through the application",
                               "Provide sufficient information of the vehicle and driver along with information about the estimated time the vehicle will arrive. " +
                               "Customers can call the driver's contact phone number directly",
                               "Allow customers to know the expected amount of the journey right on the application",
                               "Allow customers to review reservation history and related information"
                              }
            }.GetAnyLanguageString();
            ResValue.Add("AboutContentAll", strings);
            ResValue.Add("Primary", Color.FromHex("#669fcc"));
            ResValue.Add("Second", Color.FromHex("#ffcc3e"));
            ResValue.Add("DefaultLocation", new Position(12.690228, 108.057768));
            ResValue.Add("DefaultAddress", "6 Example Street, Example City");
            ResValue.Add("IsReactNativeVersion", true);
            ConfigParamStore.AppThemeConfig = new AppThemeConfig { Style = ThemeConfig.Dashboard };

            Config.ConfigParamStore.FeedbackHotline = "0200000006";
        }
    }
}
