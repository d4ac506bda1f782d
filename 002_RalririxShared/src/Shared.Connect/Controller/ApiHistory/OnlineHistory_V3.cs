/*
 * Defines the JSON shapes for the history V3 call. The request carries phone and password
 * credentials, two long values named RecentBookTime and ToDate, lists of update and delete IDs,
 * and a filter state. The response returns a list of HistoryParserOrder items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.ApiHistory
{
	public class HistoryRequestV3
	{
		[JsonProperty( "PhoneNumber" )]
		public string PhoneNumber { get; set; }
		[JsonProperty( "Password" )]
		public string Password { get; set; }
		[JsonProperty( "RecentBookTime" )]
		public long RecentBookTime { get; set; }
		[JsonProperty( "ToDate" )]
		public long ToDate { get; set; }

		[JsonProperty( "UpdateIDs" )]
		public List<string> UpdateIDs { get; set; }
		[JsonProperty( "DeleteIDs" )]
		public List<string> DeleteIDs { get; set; }
		[JsonProperty("FilterState")]
		public HistoryFilterStateEnum FilterState { get; set; }
	}

	public class HistoryResponseV3
	{
		[JsonProperty( "Histories" )]
		public List<HistoryParserOrder> Histories { get; set; }
	}
}
