/*
 * Attributes and reflection helpers that derive a request's route and HTTP method from its class.
 * GetRouteName prefers a non-blank RouteAttribute template and falls back to the class name up to
 * "Controller". GetHttpMethod checks for HttpPostAttribute, then HttpPutAttribute, and otherwise
 * returns GET.
 */
using System.Net.Http;
using System.Reflection;
using System.Linq;

namespace Shared.Connect.Common
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class HttpPostAttribute : System.Attribute
    {
        public HttpMethod HttpMethod { get; private set; }

        public HttpPostAttribute()
        {
            HttpMethod = HttpMethod.Post;
        }
    }
    
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class HttpPutAttribute : System.Attribute
    {
        public HttpMethod HttpMethod { get; }

        public HttpPutAttribute()
        {
            HttpMethod = HttpMethod.Put;
        }
    }
    
    public static class HttpUtils
    {
        private static readonly string[] ControllerApi = {"Controller" };
        public static string GetMethodName(System.Type type)
        {
            if (type == null)
            {
                return null;
            }
            
            var typeName = type.Name;
            if (string.IsNullOrWhiteSpace(typeName))
            {
                return null;
            }

            // Keeps the text before the first "Controller": SearchController gives "Search", a
            // name without it is returned whole, and a name starting with it gives an empty
            // string.
            return typeName.Split(ControllerApi, System.StringSplitOptions.None)[0];
        }

        /// <summary>
        /// Inspects the type argument itself.
        /// </summary>
        public static string GetRouteName<TAttribute>()
        {
            return GetRouteName(typeof(TAttribute));
        }

        public static string GetRouteName(System.Type type)
        {
            if (type.GetCustomAttributes(typeof(RouteAttribute)).FirstOrDefault() is RouteAttribute route)
            {
                if (!string.IsNullOrWhiteSpace(route.Template))
                {
                    return route.Template;
                }
            }
            
            return GetMethodName(type);
        }

        /// <summary>
        /// Post is checked before Put, so a class carrying both attributes maps to POST.
        /// </summary>
        public static HttpMethod GetHttpMethod(System.Type type)
        {
            if (type.GetCustomAttributes(typeof(HttpPostAttribute)).FirstOrDefault() is HttpPostAttribute postAttribute)
            {
                if (postAttribute.HttpMethod != null)
                {
                    return postAttribute.HttpMethod;
                }
            }

            if (type.GetCustomAttributes(typeof(HttpPutAttribute)).FirstOrDefault() is HttpPutAttribute putAttribute)
            {
                if (putAttribute.HttpMethod != null)
                {
                    return putAttribute.HttpMethod;
                }
            }

            return HttpMethod.Get;
        }
    }
}
