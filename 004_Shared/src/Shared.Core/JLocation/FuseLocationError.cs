using System;

namespace Shared.Core.JLocation
{
    /// <summary>
    /// Why the location service could not deliver a position.
    /// </summary>
    public class FuseLocationError
    {
        public FuseLocationError(string message, Exception exception = null)
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; }

        public Exception Exception { get; }

        public override string ToString()
        {
            return Exception == null ? Message : $"{Message}: {Exception.Message}";
        }
    }
}
