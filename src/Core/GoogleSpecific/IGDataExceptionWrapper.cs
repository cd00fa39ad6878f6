/*
 * Converts a GData request exception into the application's own RequestException type.
 */
using Google.GData.Client;

namespace Alderex.Core.GoogleSpecific
{
    public interface IGDataExceptionWrapper
    {
        RequestException Wrap(GDataRequestException exception);
    }
}
