/*
 * Binds CarNearRequest to CarNearResponse through HttpAction and reports "RealTimeCarInfo4" as its
 * method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class RealTimeCarInfo4Controller : HttpAction<CarNearRequest, CarNearResponse>
    {
        public override string GetMethodName()
        {
            return "RealTimeCarInfo4";
        }
    }
}
