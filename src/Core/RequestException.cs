using System;

namespace Alderex.Core
{
    /// <summary>
    /// A calendar request that failed, such as on a network error.
    /// </summary>
    public class RequestException : Exception
    {
        public RequestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A calendar request the service refused because the authentication token is not accepted.
    /// </summary>
    public class UnauthorizedRequestException : RequestException
    {
        public UnauthorizedRequestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
