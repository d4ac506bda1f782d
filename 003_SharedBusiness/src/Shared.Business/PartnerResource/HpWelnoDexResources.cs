using Xamarin.Forms;
using Shared.Business.Storage;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Config;

namespace Shared.Business.PartnerResource
{
    public static class HpWelnoDexResources
    {
        public static void Init(ResourceDictionary resources, PartnerResourceOption option)
        {
            // This member write dereferences option directly, so a null option throws
            // NullReferenceException before anything is stored.
            option.InitStringByLanguage = InitLanguage;
            SessionStore.Option = option;
            ResValue.Add("AboutCopyright", "@Taxi Đất Cảng");
            ResValue.Add("LogFolder", "HP_WelnoDex");
            ResValue.Add("Primary", Color.FromHex("#4585F1"));
            ResValue.Add("Second", Color.FromHex("#DA4A38"));
            ResValue.Add("DefaultLocation", new Position(20.819682, 106.697398));
            ResValue.Add("DefaultAddress", "Phạm Văn Đồng, Anh Dũng, Dương Kinh, Hải Phòng, Việt Nam");
            ConfigParamStore.FeedbackHotline = "02250 00 00 01";
            ResValue.Add("IsMarkerTintColor", true);
            ResValue.Add("IsReactNativeVersion", true);
        }

        public static void InitLanguage()
        {

            // Three paragraphs per language, aligned by index; GetAnyLanguageString folds them
            // into the single stored value.
            var aboutContentAll = new AnyLanguage<string[]>
            {
                Vn = new[] {
                    "Taxi Đất Cảng là một trong những doanh nghiệp đi đầu trong lĩnh vực vận chuyển khách bằng taxi tại Hải Phòng.",
                    "Với số lượng xe lớn và đội ngũ lái xe chuyên nghiệp, giàu kinh nghiệm.",
                    "Taxi Đất Cảng luôn mong muốn là bạn đồng hành tin cậy và luôn sẵn sàng phục vụ Quí khách."
                },
                En = new[] {
                    "Taxi WelnoDex is one of the leading enterprises in the field of transporting passengers by taxi in Hải Phòng.",
                    "With a large number of vehicles and a professional and experienced driver team.",
                    "Taxi Đất Cảng always wants to be a reliable companion and always ready to serve you."
                }
            };
            ResValue.Add("AboutContentAll", aboutContentAll.GetAnyLanguageString());
        }
    }
}
