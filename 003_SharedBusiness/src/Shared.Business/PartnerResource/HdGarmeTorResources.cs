using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerResource
{
    public static class HdGarmeTorResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option = null)
        {
            // A null or omitted argument becomes a default instance, so the delegate assignment
            // below cannot dereference null.
            SessionStore.Option = option ?? new PartnerResourceOption();
            SessionStore.Option.InitStringByLanguage = InitStringByLanguage;

            ResValue.Add("AboutCopyright", "Taxi Rạng Đông");
            ResValue.Add("LogFolder", "HD_GarmeTor");
            ResValue.Add("Primary", Color.FromHex("#3b5a9a"));
            ResValue.Add("Second", Color.FromHex("#ec802d"));
            // Latitude, then longitude.
            ResValue.Add("DefaultLocation", new Position(20.929979, 106.322782));
            ResValue.Add("DefaultAddress", "11 Example Street, Example City");
            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("IsReactNativeVersion", true);
        }

        private static void InitStringByLanguage()
        {
            // GetStrings takes two three-entry arrays in the same order. It returns the single
            // array that is stored under AboutContentAll.
            string[] strings = StringExtended.GetStrings(
                                new string[] { "Taxi Rạng Đông là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hải Dương.",
                                               "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm.",
                                               "Taxi Rạng Đông luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách."},
                                new string[] { "Taxi Rạng Đông is one of the leading enterprises in the field of transporting passengers by taxi in Hải Dương.",
                                               "With a large number of vehicles and a professional and experienced driver team.",
                                               "GarmeTor Taxi always wants to be a reliable companion and always ready to serve you."}
                            );
            ResValue.Add("AboutContentAll", strings);
        }
    }
}
