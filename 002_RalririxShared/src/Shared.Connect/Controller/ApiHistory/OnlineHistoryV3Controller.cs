/*
 * Binds the history V3 request and response types to the endpoint path api/OnlineHistoryV3.
 */
using Shared.Connect.Controller.Core;

namespace Shared.Connect.Controller.ApiHistory
{
	public class OnlineHistoryV3Controller : HttpJsonAction<HistoryRequestV3, HistoryResponseV3>
	{
		protected override string GetMethodName() => "OnlineHistoryV3";
		
	}
}
