/*
 * Binds the CustomerSyncDomain request and response types to an HTTP JSON action, naming its
 * method CustomerSyncDomain.
 */
using Shared.Connect.Controller.Core;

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
