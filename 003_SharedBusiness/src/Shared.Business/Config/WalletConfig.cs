/*
 * Wallet recharge options from WALLET, whose built-in default is this class serialized, giving a
 * 50000 minimum.
 */
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Config
{
    public class WalletConfig : IConstant
    {
        [JsonProperty("linkRecharge")] public string LinkRecharge { get; set; }

        [JsonProperty("min")] public int MinRecharge { get; set; } = 50000;

        [JsonProperty("isUsingCommonWebpage")] public bool IsUsingCommonWebpage { get; set; } = false;
    }
}
