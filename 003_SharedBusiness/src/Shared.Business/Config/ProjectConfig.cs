using Newtonsoft.Json;

namespace Shared.Business.Config
{
    /// <summary>
    /// Settings of the whole project (ConfigParam.GetProjectConfig)
    /// </summary>
    public class ProjectConfig : IConstant
    {
        [JsonProperty("countryCode")]
        public int CountryCode { get; set; } = 84;
    }
}
