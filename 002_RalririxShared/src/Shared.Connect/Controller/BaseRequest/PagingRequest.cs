/*
 * Extends AppRequest with page number and page size, which default to page 1 of 10 items.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Controller.BaseRequest
{
    public class PagingRequest: AppRequest
	{
        [JsonProperty("PageNumber")]
		public int PageNumber { get; set; }=1;
        [JsonProperty("PageSize")]
		public int PageSize { get; set; } =10;
	}
}
