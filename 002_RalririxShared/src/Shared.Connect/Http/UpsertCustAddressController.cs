/*
 * Binds UpsertCustAddressCRequest to UpsertCustAddressCReponse through HttpAction and reports
 * "UpsertCustAddress" as its method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class UpsertCustAddressController : HttpAction<UpsertCustAddressCRequest, UpsertCustAddressCReponse>
    {
        public override string GetMethodName()
        {
            return "UpsertCustAddress";
        }
    }
}
