using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class NaTaxi37Resources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // Here the action is attached to the option before the option becomes the session
            // option. Because PartnerResourceOption is a class, SessionStore.Option ends up
            // referring to the same object with the action set. A null option throws
            // NullReferenceException at this line.
            option.InitStringByLanguage = InitLanguage;
            SessionStore.Option = option;             

            ResValue.Add("AboutCopyright", "Taxi 37");
            ResValue.Add("LogFolder", "NA_Soltebex");
            ResValue.Add("Primary", Color.FromHex("#0098db"));
            ResValue.Add("Second", Color.FromHex("#ec3237"));
            ResValue.Add("DefaultLocation", new Position(18.710532, 105.677686));
            ResValue.Add("DefaultAddress", "3 Đường Số 3, Thành phố Vinh, Nghệ An");
            // The hotline is stored with its embedded spaces exactly as written.
            ConfigParamStore.FeedbackHotline = "02380 00 00 00";
            ResValue.Add("IsMarkerTintColor", true);
        }

        /// <summary>
        /// This method is public and named InitLanguage, unlike most partners' private
        /// InitStringByLanguage, but Init still only attaches it through the option and never calls
        /// it.
        /// </summary>
        public static void InitLanguage()
        {
            var AboutContentAll = new AnyLanguage<string[]>
            {
                Vn = new[]
                {
                    "Dịch vụ Tận Tình - Thân Thiện - Văn Minh, xe sạch sẽ thơm tho như xe gia đình,nhanh nhất",
                    "Theo dõi Xe đến đón, lộ trình và dự kiến giá cước chuyến đi",
                    "Dễ dàng tương tác với tổng đài để được hỗ trợ tốt nhất",
                    "Đặt lịch trước với Taxi 37 cho chuyến đi của bạn",
                    "Lưu lại lịch sử  để được tích điểm, hưởng khuyến mại,phản hồi hoặc tìm đồ thất lạc"
                },

                En = new[]{
                    "Service of Love - Friendly - Relevant, the car is clean and fragrant like a family car, fastest",
                    "Track the arrival of the vehicle, the route and expected trip fare",
                    "Easily interact with the switchboard for the best support",
                    "Schedule in advance with Taxi 37 for your trip",
                    "Save your history to earn points, enjoy promotions, respond or find lost items"
                }
            }.GetAnyLanguageString();


            ResValue.Add("AboutContentAll", AboutContentAll);
        }
    }
}
