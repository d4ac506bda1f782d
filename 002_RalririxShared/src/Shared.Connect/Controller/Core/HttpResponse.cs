/*
 * Defines the JSON envelope the API actions parse: an ErrorCode, a Message and a RequestId.
 * HttpResponse<T> adds the typed Data payload.
 */
using Newtonsoft.Json;
using Shared.Connect.Http.Core;

namespace Shared.Connect.Controller.Core;

public class HttpResponse<T> : HttpResponseNoData
{
    [ JsonProperty( "Data" ) ]
    public T Data { get; set; }
}

public class HttpResponseNoData
{
    [ JsonProperty( "ErrorCode" ) ]
    public ErrorCode ErrorCode { get; set; }

    [ JsonProperty( "Message" ) ]
    public string Message { get; set; }

    [ JsonProperty( "RequestId" ) ]
    public long RequestId { get; set; }
}
