/*
 * Sets up the Bông Sen Vàng partner. Init installs the session option and adds branding names, two
 * colours, a default map position and address and the marker-tint flag. It also sets the feedback
 * hotline and registers a callback that builds the About text. Unlike the other setups here, it
 * assigns no SystemType, so the option keeps whatever value it arrived with, or the default of a
 * new instance.
 */
using Xamarin.Forms;
using Shared.Core.Resources;
using Shared.Business.Storage;
using Shared.Core.MVVM;
using Shared.Business.Config;
using Shared.Core.Interface;
using Shared.Connect.Constant;
using Shared.Business.Resources;

namespace Shared.Business.PartnerResource
{
    public static class BgBrariFenResources
    {
        /// <summary>
        /// Khởi tạo các biến resource
        /// </summary>
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // The callback is only stored here, not run, so the About text is not added during
            // Init but when the stored delegate is invoked.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            // About
            ResValue.Add("AboutCopyright", "Bông Sen Vàng");
            ResValue.Add("LogFolder", "BG_BrariFen");

            // Color
            ResValue.Add("Primary", Color.FromHex("#37a15f"));
            ResValue.Add("Second", Color.FromHex("#f8ce3e"));
            ResValue.Add("FlagBorder", Color.White);

            // Map
            ResValue.Add("DefaultLocation", new Xamarin.Forms.GoogleMaps.Position(21.282499666145153, 106.19768672557484));
            ResValue.Add("DefaultAddress", "Sample Ward,Bắc Giang,Việt Nam");

            // Map pin
            ResValue.Add("IsMarkerTintColor", true);

            ConfigParamStore.FeedbackHotline = "02040000000";
        }

        static void InitStringByLanguage()
        {
            // Two index-aligned arrays, Vietnamese then English, each holding seven entries. The
            // third entry of each, for example, is the hotline sentence in that language. The
            // combined result goes under the single AboutContentAll key.
            var transValue = StringExtended.GetStrings(
                                                      new string[] { "Xe Taxi Bông Sen Vàng chính hãng Xe chất lượng cao - giá cước rẻ - phục vụ chuyên nghiệp", "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi", "Dễ dàng tương tác với tổng đài 02040000000 để được hỗ trợ tốt nhất.", "Đặt lịch trước với Bông Sen Vàng 02040000000 cho chuyến đi của bạn.", "Lưu lại lịch sử để phản hồi hoặc tìm đồ thất lạc.", "Lái xe bằng cả niềm tin.", "Hotline: 02040000000 - 0800.000.000" },
                                                      new string[] { "Bright Star Taxi High quality taxi - cheap fare - attentive, professional service.", "Track the vehicle to pick up, route and estimated trip fare", "Easily interact with the hotline 02040000000 for the best support.", "Book an appointment with Bright Star Taxi 02040000000 for your trip.", "Save history for feedback or find lost items.", "Drive with confidence.", "Hotline: 02040000000 - 0800.000.000" });

            ResValue.Add("AboutContentAll", transValue);
        }
    }

}
