/*
 * Sets SessionStore.Option, using a default one if none is given, and gives it
 * InitStringByLanguage as its callback. ResValue then receives branding text, colours, a flag
 * border, default position and address, dashboard and load-screen images, and two flags. Init
 * itself never sets the about text, which is added only when the stored callback runs, and it
 * never sets the feedback hotline.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    #region VpSelviTroResources

    public static class VpSelvitroResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            SessionStore.Option = option ?? new PartnerResourceOption();
            // Overwrites any callback the passed option already carried.
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add(nameof(StringKey.AboutCopyright), "Selvitro");

            ResValue.Add(nameof(StringKey.LogFolder), "VP_SelviTro");

            ResValue.Add(nameof(StringKey.Primary), Color.FromHex("#343F98"));

            ResValue.Add(nameof(StringKey.Second), Color.FromHex("#F26224"));

            ResValue.Add(nameof(StringKey.FlagBorder), Color.White);

            // Latitude first, then longitude.
            ResValue.Add(nameof(StringKey.DefaultLocation), new Position(21.257583, 105.847115));

            ResValue.Add(nameof(StringKey.DefaultAddress),
               "Số 1 Đường Mẫu, Huyện Sóc Sơn, Tp.Hà Nội");

            ResValue.Add(nameof(StringKey.DashboardLogo), new ImageViewModel()
            {
                WidthRequest = 80,
                HeightRequest = 80,
                TintColor = Color.White,
                Source = Business.Resources.Images.DashBoardLogo,
            });

            ResValue.Add(nameof(StringKey.LoadScreenImage), new ImageViewModel()
            {
                Aspect = Aspect.AspectFill,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = Core.Resources.Images.IcAboutLogo,
                BgColor = Color.White
            });

            // Marker tint is turned on here, while IsVehicleTintColor is left unset for this
            // partner.
            ResValue.Add(nameof(StringKey.IsMarkerTintColor), true);

            ResValue.Add(nameof(StringKey.IsReactNativeVersion), true);
        }

        /// <summary>
        /// Builds the about text with StringExtended.GetStrings, passing the Vietnamese lines first
        /// and the English lines second, three paragraphs each in matching order. It stores the
        /// result under AboutContentAll each time the callback is invoked.
        /// </summary>
        private static void InitStringByLanguage()
        {
            var value = StringExtended.GetStrings(new[]
            {
                "Selvitro là ứng dụng đặt taxi trực tuyến của hãng Selvitro, chỉ cần một vài thao tác đơn giản để gọi một chiếc Taxi và có thể trực tiếp theo dõi quá trình chiếc taxi đến đón bạn trên màn hình ứng dụng. Phần mềm sử dụng trên hệ điều hành IOS và Android được phát triển bởi Selvitro.",
                "Selvitro là đơn vị vận tải hàng đầu trong lĩnh vực vận chuyển khách bằng Taxi tại Thủ đô Hà Nội với hơn 1000 xe và đội ngũ lái xe được đào tạo bài bản, chuyên nghiệp. Selvitro cam kết sẽ mang đến cho Quý khách hàng những dịch vụ hoàn hảo: tiện ích, nhanh chóng, an toàn với giá cước cạnh tranh.",
                "Selvitro hân hạnh được phục vụ Quý khách!."
            },
            new[]
            {
                "Selvitro is an online taxi application of Selvitro, just a few simple steps to call a taxi and can directly monitor the taxi to pick you up on the application screen. Software used on IOS and Android operating systems developed by Selvitro.",
                "Selvitro is the leading transporter in the field of transporting passengers by Taxi in Hanoi Capital with more than 1000 cars and professionally trained drivers. Selvitro commits to bring customers perfect services: convenient, fast and safe with competitive rates.",
                "Selvitro is pleased to serve you!"
            });
            ResValue.Add(nameof(StringKey.AboutContentAll), value);
        }
    }

    #endregion
}
