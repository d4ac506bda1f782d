/*
 * Binds PopupNewsV2Request to PopupNewsV2Response through HttpAction and reports "PopupNewsV2" as
 * its method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class PopupNewsV2Controller : HttpAction<PopupNewsV2Request, PopupNewsV2Response>
    {
        public override string GetMethodName()
        {
            return "PopupNewsV2";
        }
    }
}
