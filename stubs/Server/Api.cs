// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Connect.Cipher;
using Shared.Connect.Controller.Core;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace BelroZo.Server
{
    /// <summary>A call the server refuses: a non-zero ErrorCode in the JSON envelope, an empty body on the binary stack.</summary>
    public class Refused : Exception
    {
        public ErrorCode Code { get; }

        public Refused(string message, ErrorCode code = ErrorCode.InvalidData) : base(message)
        {
            Code = code;
        }
    }

    /// <summary>
    /// The methods served at api/&lt;Method&gt;, each with its request type. The body says the stack:
    /// {"Param": "..."} is stack A (HttpAction: Param is the project's binary serializer text, the reply is that
    /// serializer's text of the result, no envelope); any other JSON object is stack B (HttpJsonAction: the request
    /// as JSON, the reply in the HttpResponse envelope).
    /// </summary>
    public class Api
    {
        private class Handler
        {
            public Type RequestType;
            public Func<object, object> Run;
        }

        private readonly Dictionary<string, Handler> _handlers = new Dictionary<string, Handler>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Func<JObject, object>> _searches = new Dictionary<string, Func<JObject, object>>(StringComparer.OrdinalIgnoreCase);
        private readonly object _gate;
        private long _requestId;

        public Api(object gate)
        {
            _gate = gate;
        }

        /// <summary>The route the project's controller calls (its GetMethodName), so both ends agree on names.</summary>
        public static string Route<TController>() where TController : new()
        {
            var method = typeof(TController).GetMethod("GetMethodName", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return (string)method.Invoke(new TController(), null);
        }

        public void On<TRequest>(string method, Func<TRequest, object> handler) where TRequest : class, new()
        {
            _handlers[method] = new Handler { RequestType = typeof(TRequest), Run = r => handler((TRequest)r) };
        }

        /// <summary>Stack C (AbstractSearchServiceAction, and the older search by HttpClient): served at its own path,
        /// the reply in the search envelope {errorcode, state, RequestId, Data}.</summary>
        public void OnSearch(string path, Func<JObject, object> handler)
        {
            _searches[path] = handler;
        }

        /// <summary>Answers a call to a path (api/&lt;Method&gt; or a search path): (status, body); the body is null for 404.</summary>
        public (int Status, string Body) CallPath(string path, JToken body)
        {
            path = path.Trim('/');
            if (_searches.TryGetValue(path, out var search))
            {
                object data;
                lock (_gate)
                {
                    data = search(body as JObject ?? new JObject());
                }

                return (200, JsonConvert.SerializeObject(new Shared.Connect.BASearch.HttpResponse<object>
                {
                    ErrorCode = Shared.Connect.BASearch.BAErrorCode.Success,
                    Status = true,
                    RequestId = System.Threading.Interlocked.Increment(ref _requestId),
                    Data = data
                }));
            }

            return path.StartsWith("api/", StringComparison.OrdinalIgnoreCase) ? Call(path.Substring(4), body) : (404, null);
        }

        private (int Status, string Body) Call(string method, JToken body)
        {
            if (!_handlers.TryGetValue(method, out var handler))
            {
                return (404, null);
            }

            if (body is JObject form && form.Count == 1 && form.Property("Param") != null)
            {
                var param = (string)form["Param"];
                var request = param == null ? null : ByteSerializer.DeserializeBytes(TextCipher.Decode(param), handler.RequestType);
                try
                {
                    var result = Run(handler, request);
                    return (200, result == null ? "" : JsonConvert.SerializeObject(result.SerializeToString()));
                }
                catch (Refused e)
                {
                    Log.Write($"{method} refused: {e.Message}");
                    return (200, "");
                }
            }

            var envelope = new HttpResponse<object> { RequestId = System.Threading.Interlocked.Increment(ref _requestId) };
            try
            {
                envelope.Data = Run(handler, (body ?? new JObject()).ToObject(handler.RequestType));
                envelope.ErrorCode = ErrorCode.Ok;
            }
            catch (Refused e)
            {
                Log.Write($"{method} refused: {e.Message}");
                envelope.ErrorCode = e.Code;
                envelope.Message = e.Message;
            }

            return (200, JsonConvert.SerializeObject(envelope));
        }

        private object Run(Handler handler, object request)
        {
            lock (_gate)
            {
                return handler.Run(request ?? Activator.CreateInstance(handler.RequestType));
            }
        }

        /// <summary>A body is JSON; RestSharp sends a JSON string that holds the JSON, which is read again.</summary>
        public static JToken ReadBody(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            var token = JToken.Parse(text);
            return token.Type == JTokenType.String ? ReadBody((string)token) : token;
        }
    }

    /// <summary>The server's log (standard output): what it does, and the SMS codes it would send.</summary>
    public static class Log
    {
        public static event Action<string> Written;

        public static void Write(string line)
        {
            Console.WriteLine($"[server {DateTime.Now:HH:mm:ss}] {line}");
            Written?.Invoke(line);
        }
    }
}
