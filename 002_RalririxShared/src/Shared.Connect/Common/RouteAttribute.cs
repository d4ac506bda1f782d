/*
 * Class attribute whose template GetRouteName uses as the request path.
 */
namespace Shared.Connect.Common
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RouteAttribute : System.Attribute
    {
        public string Template { get; private set; }

        public RouteAttribute(string template) {
            Template = template;
        }
    }
}
