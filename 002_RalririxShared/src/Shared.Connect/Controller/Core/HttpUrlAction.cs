/*
 * Action variant whose method name is empty. Its Get sends a GET through HttpJsonService and
 * returns the deserialized result, or null on any failure.
 */
using Shared.Connect.Http.Core;
using System;
using System.Threading.Tasks;

namespace Shared.Connect.Controller.Core;

public class HttpUrlAction<TRequest, TResult> : HttpAction<TRequest, TResult>
    where TRequest : class, new()
    where TResult : class, new()
{
    public override string GetMethodName( )
    {
        return String.Empty;
    }

    public async Task<TResult> Get( string url )
    {
        var controller = new HttpJsonService( HttpParams );
        return await controller.GetAsync<TResult>( url );
    }
}
