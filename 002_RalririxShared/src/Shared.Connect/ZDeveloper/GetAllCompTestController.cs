using Shared.Connect.Controller.Core;
using Shared.Connect.ZDeveloper.PayLoad;

namespace Shared.Connect.ZDeveloper
{
    /// <summary>
    /// Các công ty đối tác và domain của họ trên gateway (máy chủ thử)
    /// </summary>
    public class GetAllCompTestController : HttpJsonAction<GetAllCompTestRequest, GetAllCompResponse>
    {
    }
}
