/*
 * Binds PopupNewsRequest to PopupNewsResponse through HttpAction and reports "PopupNews" as its
 * method name.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class PopupNewsController : HttpAction<PopupNewsRequest, PopupNewsResponse>
    {
        public override string GetMethodName()
        {
            return "PopupNews";
        }
    }
}
