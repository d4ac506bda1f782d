using Newtonsoft.Json;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Options of a company, kept as JSON in CompanyRealm.CompanyJson
    /// </summary>
    public class CompanyOption
    {
        [JsonProperty("GroupName")]
        public string GroupName { get; set; }
    }
}
