using Shared.Connect.Controller.Core;
using Shared.Core.Object;

namespace Shared.Business.GetWay
{
    public class CustomerSyncDomainController : HttpJsonAction<CustomerSyncDomainRequest, CustomerSyncDomainResponse>
    {
        protected override string GetMethodName()
        {
            return "CustomerSyncDomain";
        }
    }
}
