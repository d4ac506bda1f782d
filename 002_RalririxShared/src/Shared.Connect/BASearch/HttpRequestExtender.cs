/*
 * Turns a request body into a query string for GET calls. Each public property becomes name=value,
 * using its JsonProperty name when present; values are URL-encoded and null becomes empty.
 */
using System.Linq;
using System.Reflection;
using System.Web;
using Newtonsoft.Json;

namespace Shared.Connect.BASearch
{
    public static class HttpRequestExtender
    {
        /// <summary>
        /// Body của request dạng query string (tên theo JsonProperty), như AbstractSearchServiceAction gửi bằng GET
        /// </summary>
        public static string GetQueryString<TBody, THeader>(this HttpRequest<TBody, THeader> request)
            where TBody : class, new()
            where THeader : HttpHeader
        {
            if (request?.Body == null)
            {
                return string.Empty;
            }

            // Example: Code="A B" and Page=2 give Code=A+B&Page=2. Pairs follow the order in which
            // reflection returns the properties.
            return string.Join("&", request.Body.GetType().GetProperties().Select(p =>
                (p.GetCustomAttribute<JsonPropertyAttribute>()?.PropertyName ?? p.Name) + "=" +
                HttpUtility.UrlEncode(p.GetValue(request.Body)?.ToString() ?? string.Empty)));
        }
    }
}
