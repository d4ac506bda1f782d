/*
 * Flags read from the MENU_MEMBERCARD_BONUSPOINT JSON. A missing or unparsable setting yields a
 * new instance with all three false.
 */
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    public class MemberCardAndBonusPointConfig : IConstant
    {
        [JsonProperty("useMemberCard")] public bool UseMemberCard { get; set; }

        [JsonProperty("useBonusPoint")] public bool UseBonusPoint { get; set; }

        [JsonProperty("isRechargeByWeb")] public bool IsRechargeByWeb { get; set; }
    }
}
