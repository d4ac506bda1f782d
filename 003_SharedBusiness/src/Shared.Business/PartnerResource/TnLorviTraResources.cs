/*
 * Sets up one partner's branding. Init stores the option and sets two layout switches on it,
 * IsRight2Left and IsBookingRectangle, before attaching InitStringByLanguage as a callback. It
 * registers colours including a BookingButton colour, default position and address, a flag, and a
 * dashboard logo model, then sets the hotline. The callback registers the About text and two
 * button labels, so those three keys exist only after it has run.
 */
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Resources;
using Shared.Core.MVVM;
using Shared.Business.Storage;
using Shared.Business.Config;
using Shared.Business.Resources;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.PartnerResource
{
    public static class TnLorviTraResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            SessionStore.Option = option;

            // These switches are set on the caller's option itself, so any other holder of that
            // object sees them too.
            SessionStore.Option.IsRight2Left = true;
            SessionStore.Option.IsBookingRectangle = true;
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Bình An");
            ResValue.Add("LogFolder", "TN_LorviTra");
            ResValue.Add("Primary", Color.FromHex("#0bb49c"));
            ResValue.Add("Second", Color.FromHex("#ec041b"));
            // BookingButton repeats the hex used for Second as a separate literal; changing one
            // does not change the other.
            ResValue.Add("BookingButton", Color.FromHex("#ec041b"));
            // Latitude first, then longitude.
            ResValue.Add("DefaultLocation", new Position(21.589882, 105.830655));
            ResValue.Add("DefaultAddress", "9 Phố Mẫu, Khu Chín, Thị xã Ví Dụ");

            ResValue.Add("IsReactNativeVersion", true);
            // The logo is 45 by 45 with a transparent tint, using the business-level DashBoardLogo
            // image.
            ResValue.Add("DashboardLogo", new ImageViewModel
            {
                WidthRequest = 45,
                HeightRequest = 45,
                TintColor = Color.Transparent,
                Source = Shared.Business.Resources.Images.DashBoardLogo
            });

            ConfigParamStore.FeedbackHotline = "0200000007";
        }


        private static void InitStringByLanguage()
        {
            // The language lists are separate: three Vietnamese lines and four English lines. The
            // [AppName] tokens are left in the text unchanged; nothing here replaces them.
            var contents = new []
                {
                    "[AppName] là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách hàng bằng taxi tại Thái Nguyên",
                    "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm",
                    "[AppName] luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quý khách."
                }.GetStrings(new[]
                {
                     "[AppName] is a smart car reservation application shared by taxi companies that should meet all customers' booking needs.",
                     "[AppName] was born from the demands of reality in order to connect the community with maximum utilities for customers, drivers, managers and transportation enterprises.",
                     "Coming to [AppName] you will become a wise consumer, you will choose the car company, the type of car you want, know the route in advance, maximum savings for a perfect service and comprehensive customer care. .",
                     "[AppName]: CONNECTING, CONFIDENTIAL."
                });
            // This runs inside the callback, so the key is missing until the option invokes it.
            ResValue.Add("AboutContentAll", contents);

            // Strings here is the Shared.Business.Resources class picked by the using alias.
            // GetDefaultString takes the Vietnamese text first and the English second.
            ResValue.Add("BookTaxiBtn", Strings.GetDefaultString("Đặt xe ngay", "Book now"));
            ResValue.Add("BookSelectedAddressToBtn", Strings.GetDefaultString("Chọn điểm đến (không bắt buộc)", "Set end point (not required)"));
        }
    }
}
