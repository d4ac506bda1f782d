/*
 * Binds UpLoadTokenRequest to UpLoadTokenReponse through HttpAction and reports
 * "UpdateDeviceToken" as its method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class UpdateDeviceTokenController : HttpAction<UpLoadTokenRequest, UpLoadTokenReponse>
    {
        public override string GetMethodName()
        {
            return "UpdateDeviceToken";
        }
    }
}
