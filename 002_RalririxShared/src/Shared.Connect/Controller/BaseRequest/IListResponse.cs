/*
 * Generic contract for responses that expose their results as a Models list.
 */
using System.Collections.Generic;

namespace Shared.Connect.Controller.BaseRequest;

public interface IListResponse<T>
{
    List<T> Models { get; }
}
