/*
 * Turns a GData request failure into the application's own exception types; Wrap never returns and
 * always throws.
 */
using System.Net;
using Google.GData.Client;

namespace Alderex.Core.GoogleSpecific
{
    public class GDataExceptionWrapper : IGDataExceptionWrapper
    {
        public RequestException Wrap(GDataRequestException exception)
        {
            if (exception.Response is HttpWebResponse)
            {
                var webResponse = (HttpWebResponse)exception.Response;

                // An HTTP 401 becomes UnauthorizedRequestException, and every other case becomes
                // RequestException.
                if (webResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedRequestException("", exception);
                }
            }

            throw new RequestException("", exception);
        }
    }
}
