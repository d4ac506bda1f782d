/*
 * VersionModel records an app version's number, type, code, description, author, library version
 * and creation date, and also serves as the request body for the upsert action, whose reply holds
 * a single Result flag.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Controller.Version
{
    public class VersionModel
    {
        [JsonProperty(nameof(Version))] public int Version { get; set; }

        [JsonProperty(nameof(CurrentAppType))] public CurrentAppType CurrentAppType { get; set; }

        [JsonProperty(nameof(VersionCode))] public string VersionCode { get; set; }

        [JsonProperty(nameof(Description))] public string Description { get; set; }

        [JsonProperty(nameof(Author))] public string Author { get; set; }

        [JsonProperty(nameof(VersionLib))] public string VersionLib { get; set; }

        [JsonProperty(nameof(VersionLibCode))] public string VersionLibCode { get; set; }
        
        /// <summary>
        /// CreatedDate travels as a string, so no date parsing happens in this model.
        /// </summary>
        [JsonProperty(nameof(CreatedDate))] public string CreatedDate { get; set; }
    }
    public class VersionRalririxAppUpsertController: Core.HttpJsonAction<VersionModel,VersionRalririxResponse>
    {
        
    }

    public class VersionRalririxResponse
    {
        [JsonProperty(nameof(Result))] public bool Result { get; set; }
    }
}
