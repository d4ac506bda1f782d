/*
 * Request body for the domain sync, with JSON names fixed by JsonProperty;
 * GateWayProcess.CreateRequest fills it from the app id or package name, the platform, the stored
 * company id and the test-server flag.
 */
namespace Shared.Business.GetWay
{
    using Newtonsoft.Json;
    using Shared.Business.Storage.Bo;
    using Shared.Business.Storage.Dao;
    using Shared.Connect.Constant;
    using Shared.Core.Extender;
    using Shared.Business.Storage.Preference;

    public class CustomerSyncDomainRequest 
    {
        [JsonProperty("PackageName")]
        public string PackageName { get; set; }

        [JsonProperty("OsType")]
        public OsType OsType { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("UseServerTest")]
        public bool UseServerTest { get; set; }
    }
}
